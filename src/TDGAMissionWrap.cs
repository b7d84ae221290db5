/*
 * Makes TDGAMission's static begin, completed and failed reporting calls and a parameterless
 * constructor callable from Lua. Register opens a class table for TDGAMission with object as its
 * base, adds each callback under its Lua name plus a __tostring metamethod, and closes it with
 * EndClass. Each reporting callback checks the exact argument count, converts the Lua values,
 * calls TDGAMission and returns 0 because nothing is pushed back. Any exception is turned into a
 * Lua error by toluaL_exception.
 */
using System;
using LuaInterface;

public class TDGAMissionWrap
{
    public TDGAMissionWrap()
    {
    }

    public static void Register(LuaState L)
    {
        L.BeginClass(typeof (TDGAMission), typeof (object), null);
        L.RegFunction("OnBegin", new LuaCSFunction(TDGAMissionWrap.OnBegin));
        L.RegFunction("OnCompleted", new LuaCSFunction(TDGAMissionWrap.OnCompleted));
        L.RegFunction("OnFailed", new LuaCSFunction(TDGAMissionWrap.OnFailed));
        L.RegFunction("New", new LuaCSFunction(TDGAMissionWrap._CreateTDGAMission));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        L.EndClass();
    }

    /// <summary>
    /// Passing any argument at all makes New raise an error, so only TDGAMission.New() yields an
    /// object.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int _CreateTDGAMission(IntPtr L)
    {
        int result;
        try
        {
            if (LuaDLL.lua_gettop(L) == 0)
            {
                TDGAMission o = new TDGAMission();
                ToLua.PushObject(L, o);
                result = 1;
            }
            else
            {
                result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TDGAMission.New");
            }
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    /// <summary>
    /// The MonoPInvokeCallback attribute lets native Lua code call this static method under
    /// ahead-of-time compilation.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int OnBegin(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 1);
            string missionId = ToLua.CheckString(L, 1);
            TDGAMission.OnBegin(missionId);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int OnCompleted(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 1);
            string missionId = ToLua.CheckString(L, 1);
            TDGAMission.OnCompleted(missionId);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int OnFailed(IntPtr L)
    {
        int result;
        try
        {
            // OnFailed takes two strings, the mission id in slot 1 and the cause in slot 2, so Lua
            // must pass them in that order.
            ToLua.CheckArgsCount(L, 2);
            string missionId = ToLua.CheckString(L, 1);
            string cause = ToLua.CheckString(L, 2);
            TDGAMission.OnFailed(missionId, cause);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }
}
