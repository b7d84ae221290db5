/*
 * Exposes UIStars02 to Lua through ToLua. Register declares the class with MonoBehaviour as its
 * base and binds the refresh method, equality, string conversion and the textStars property. Each
 * callback reads its arguments from the Lua stack, calls the C# member, pushes any result and
 * returns the count of values pushed. Exceptions are handed to toluaL_exception, which turns them
 * into Lua errors.
 */
using System;
using LuaInterface;

public class UIStars02Wrap
{
    public static void Register(LuaState L)
    {
        // The registrations sit between BeginClass and EndClass, which open and close this class's
        // binding.
        L.BeginClass(typeof(UIStars02), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("RefreshStars", RefreshStars);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.RegVar("textStars", get_textStars, set_textStars);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RefreshStars(IntPtr L)
    {
        try
        {
            // Expects the instance as the only argument, so Lua calls it with colon syntax.
            ToLua.CheckArgsCount(L, 1);
            UIStars02 obj = (UIStars02)ToLua.CheckObject<UIStars02>(L, 1);
            obj.RefreshStars();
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
            // Uses UnityEngine.Object's == operator, so a destroyed object compares equal to null.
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
    static int get_textStars(IntPtr L)
    {
        // Declared outside the try so the handler can tell whether the instance was nil and report
        // the index message.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStars02 obj = (UIStars02)o;
            UnityEngine.UI.Text ret = obj.textStars;
            ToLua.Push(L, (UnityEngine.Object)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index textStars on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_textStars(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStars02 obj = (UIStars02)o;
            UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
            obj.textStars = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index textStars on a nil value");
        }
    }
}
