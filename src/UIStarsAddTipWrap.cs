/*
 * Binds UIStarsAddTip to Lua with UIBase as its base class. It exposes the static FinishAllTask,
 * OpenUI and CloseUI, the instance OnPointerClick, equality, string conversion, and properties for
 * six instance fields and the three static star clones. Instance callbacks take the object at
 * stack index 1, while static ones do not read it. Each callback converts its arguments, calls the
 * C# member, pushes any result and returns the number of values pushed. Any exception is handed to
 * toluaL_exception, which raises it as a Lua error.
 */
using System;
using LuaInterface;

public class UIStarsAddTipWrap
{
    public static void Register(LuaState L)
    {
        // Declares UIBase as the base so Lua sees this class as derived from it.
        L.BeginClass(typeof(UIStarsAddTip), typeof(UIBase), null);
        L.RegFunction("FinishAllTask", FinishAllTask);
        L.RegFunction("OpenUI", OpenUI);
        L.RegFunction("CloseUI", CloseUI);
        L.RegFunction("OnPointerClick", OnPointerClick);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Each RegVar pairs a getter and a setter callback under the field's name.
        L.RegVar("textStars", get_textStars, set_textStars);
        L.RegVar("transTargetStar", get_transTargetStar, set_transTargetStar);
        L.RegVar("objRewardStar", get_objRewardStar, set_objRewardStar);
        L.RegVar("convergePivot", get_convergePivot, set_convergePivot);
        L.RegVar("timeElapse", get_timeElapse, set_timeElapse);
        L.RegVar("timeDelay", get_timeDelay, set_timeDelay);
        // The three clone properties wrap static fields, so their callbacks never read an
        // instance.
        L.RegVar("cloneStar_01", get_cloneStar_01, set_cloneStar_01);
        L.RegVar("cloneStar_02", get_cloneStar_02, set_cloneStar_02);
        L.RegVar("cloneStar_03", get_cloneStar_03, set_cloneStar_03);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int FinishAllTask(IntPtr L)
    {
        try
        {
            // Takes no arguments; as a static call, Lua invokes it with a dot rather than a colon.
            ToLua.CheckArgsCount(L, 0);
            UIStarsAddTip.FinishAllTask();
            return 0;
        }
        catch (Exception e)
        {
            // toluaL_exception converts the exception into a Lua error; its return value is
            // returned to satisfy the callback signature.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int OpenUI(IntPtr L)
    {
        try
        {
            // Lua passes the window parameters as one argument at index 1, which CheckObjectArray
            // turns into the object array handed to the params parameter.
            ToLua.CheckArgsCount(L, 1);
            object[] arg0 = ToLua.CheckObjectArray(L, 1);
            UIStarsAddTip ret = UIStarsAddTip.OpenUI(arg0);
            // The cast selects the UnityEngine.Object overload of Push; when the opened window
            // isn't a UIStarsAddTip, the as cast in OpenUI yields null and that is what gets
            // pushed.
            ToLua.Push(L, (UnityEngine.Object)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CloseUI(IntPtr L)
    {
        try
        {
            // Takes no arguments and closes the window through the UI manager.
            ToLua.CheckArgsCount(L, 0);
            UIStarsAddTip.CloseUI();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int OnPointerClick(IntPtr L)
    {
        try
        {
            // Two arguments: the window instance and the pointer event data, each type-checked
            // before the call.
            ToLua.CheckArgsCount(L, 2);
            UIStarsAddTip obj = (UIStarsAddTip)ToLua.CheckObject<UIStarsAddTip>(L, 1);
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
            // OnPointerClick reads pointerPress from the event data, so a Lua caller must supply
            // event data with that object set.
            obj.OnPointerClick(arg0);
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
            // ToObject does no type check, so these casts throw for values that aren't Unity
            // objects, and the catch turns that into a Lua error.
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            bool result = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, result);
            // Returns 1 because the boolean is the only value pushed.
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
        // Declared before the try so the catch can pass the possibly nil instance to
        // toluaL_exception along with the index message.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            // A nil Lua value casts to null and the field read then throws; a value of another
            // type fails the cast; both end in the catch.
            UIStarsAddTip obj = (UIStarsAddTip)o;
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
    static int get_transTargetStar(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            UnityEngine.Transform ret = obj.transTargetStar;
            ToLua.Push(L, (UnityEngine.Object)ret);
            return 1;
        }
        catch (Exception e)
        {
            // The message names the field, so a Lua error on a nil object points at this property.
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index transTargetStar on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_objRewardStar(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            UnityEngine.GameObject ret = obj.objRewardStar;
            // PushSealed is used for GameObject, a sealed type, while Text and Transform go
            // through the UnityEngine.Object overload.
            ToLua.PushSealed<UnityEngine.GameObject>(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index objRewardStar on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_convergePivot(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            UnityEngine.RectTransform ret = obj.convergePivot;
            // RectTransform is sealed as well, so PushSealed applies.
            ToLua.PushSealed<UnityEngine.RectTransform>(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index convergePivot on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_timeElapse(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            float ret = obj.timeElapse;
            // The float widens to a Lua number without rounding.
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index timeElapse on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_timeDelay(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            float ret = obj.timeDelay;
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index timeDelay on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_cloneStar_01(IntPtr L)
    {
        try
        {
            // Reads a static field, so no instance is needed. cloneStar_01 is created lazily by
            // RefreshStars, so this pushes null until the first refresh outside help mode, unless
            // the setter has filled it.
            ToLua.PushSealed<UnityEngine.GameObject>(L, UIStarsAddTip.cloneStar_01);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_cloneStar_02(IntPtr L)
    {
        try
        {
            ToLua.PushSealed<UnityEngine.GameObject>(L, UIStarsAddTip.cloneStar_02);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_cloneStar_03(IntPtr L)
    {
        try
        {
            ToLua.PushSealed<UnityEngine.GameObject>(L, UIStarsAddTip.cloneStar_03);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_textStars(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            // CheckObject raises a Lua error when the value at index 2 isn't a Text, before the
            // field is touched.
            UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
            obj.textStars = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index textStars on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_transTargetStar(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
            obj.transTargetStar = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index transTargetStar on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_objRewardStar(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            // Checks the value at index 2 against GameObject by its Type before assigning.
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
            obj.objRewardStar = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index objRewardStar on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_convergePivot(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectTransform));
            obj.convergePivot = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index convergePivot on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_timeElapse(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            // luaL_checknumber errors on a value that isn't a number; the double is narrowed to
            // float, so precision beyond a float's is lost.
            float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
            obj.timeElapse = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index timeElapse on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_timeDelay(IntPtr L)
    {
        object o = null;

        try
        {
            // Like timeElapse, the Lua number is checked and narrowed to float before it is
            // stored.
            o = ToLua.ToObject(L, 1);
            UIStarsAddTip obj = (UIStarsAddTip)o;
            float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
            obj.timeDelay = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index timeDelay on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_cloneStar_01(IntPtr L)
    {
        try
        {
            // A static setter reads only index 2, the new value; index 1 is not read.
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
            // Replacing cloneStar_01 changes the object RefreshStars reuses for every window,
            // because RefreshStars only instantiates when the field is null.
            UIStarsAddTip.cloneStar_01 = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_cloneStar_02(IntPtr L)
    {
        try
        {
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
            UIStarsAddTip.cloneStar_02 = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_cloneStar_03(IntPtr L)
    {
        try
        {
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
            UIStarsAddTip.cloneStar_03 = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
