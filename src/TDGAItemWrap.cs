/*
 * Exposes TDGAItem's static purchase and use reporting calls, plus a parameterless constructor, to
 * Lua through tolua. Register opens a class table for TDGAItem with object as its base and binds
 * each Lua name to one of the private callbacks below. Each callback reads its arguments from
 * fixed Lua stack slots, forwards them to TDGAItem, and returns the number of values it pushed
 * back. Any exception becomes a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;

public class TDGAItemWrap
{
    public TDGAItemWrap()
    {
    }

    public static void Register(LuaState L)
    {
        L.BeginClass(typeof (TDGAItem), typeof (object), null);
        L.RegFunction("OnPurchase", new LuaCSFunction(TDGAItemWrap.OnPurchase));
        L.RegFunction("OnUse", new LuaCSFunction(TDGAItemWrap.OnUse));
        L.RegFunction("New", new LuaCSFunction(TDGAItemWrap._CreateTDGAItem));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        L.EndClass();
    }

    /// <summary>
    /// New succeeds only on an empty stack. TDGAItem.New() pushes one fresh instance and returns 1,
    /// while TDGAItem.New(x) raises the invalid-arguments error instead.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int _CreateTDGAItem(IntPtr L)
    {
        int result;
        try
        {
            if (LuaDLL.lua_gettop(L) == 0)
            {
                TDGAItem o = new TDGAItem();
                ToLua.PushObject(L, o);
                result = 1;
            }
            else
            {
                result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TDGAItem.New");
            }
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int OnPurchase(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            string str = ToLua.CheckString(L, 1);
            // The cast truncates the count toward zero, so a Lua value of 2.9 reaches OnPurchase
            // as 2, while the price on the next line keeps its fraction.
            int amount = (int) LuaDLL.luaL_checknumber(L, 2);
            double price = LuaDLL.luaL_checknumber(L, 3);
            TDGAItem.OnPurchase(str, amount, price);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int OnUse(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            string str = ToLua.CheckString(L, 1);
            int amount = (int) LuaDLL.luaL_checknumber(L, 2);
            TDGAItem.OnUse(str, amount);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }
}
