/*
 * Binds UITask2 to Lua as a MonoBehaviour subclass, exposing ReceptionLuaParameter, equality,
 * string conversion and the static isShow flag as a property. Each callback converts values from
 * the Lua stack, calls the C# member and returns how many values it pushed. Exceptions are turned
 * into Lua errors.
 */
using System;
using LuaInterface;

public class UITask2Wrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UITask2), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("ReceptionLuaParameter", ReceptionLuaParameter);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.RegVar("isShow", get_isShow, set_isShow);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ReceptionLuaParameter(IntPtr L)
    {
        try
        {
            // Needs the UITask2 instance at index 1 and the GameObject at index 2, each
            // type-checked before the call.
            ToLua.CheckArgsCount(L, 2);
            UITask2 obj = (UITask2)ToLua.CheckObject<UITask2>(L, 1);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
            obj.ReceptionLuaParameter(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Unity's == operator counts a destroyed object as equal to null.
            bool result = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_isShow(IntPtr L)
    {
        try
        {
            // isShow is static, so the getter does not read an object at index 1.
            LuaDLL.lua_pushboolean(L, UITask2.isShow);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_isShow(IntPtr L)
    {
        try
        {
            // Reads the new value from index 2; luaL_checkboolean raises an error if the value
            // isn't a boolean.
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            UITask2.isShow = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
