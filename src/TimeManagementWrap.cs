/*
 * Exposes the TimeManagement component to Lua as a class deriving from MonoBehaviour. The class
 * carries a refreshCoroutines method, an __eq metamethod, the static timeManagerSing slot and six
 * string fields: year, mouth, day, hour, min and sec. Register pairs each field name with a getter
 * and a setter, so reading obj.year in Lua calls get_year and assigning obj.year calls set_year.
 * Getters read the instance from stack slot 1 and push one string, while setters read the instance
 * from slot 1 and the new value from slot 2 and push nothing. Every callback reports exceptions as
 * Lua errors instead of letting them cross into native code.
 */
using System;
using UnityEngine;
using LuaInterface;

public class TimeManagementWrap
{
    public TimeManagementWrap()
    {
    }

    public static void Register(LuaState L)
    {
        // EndClass must follow the last RegFunction or RegVar, because these registrations belong
        // to the class opened here.
        L.BeginClass(typeof (TimeManagement), typeof (MonoBehaviour), null);
        L.RegFunction("refreshCoroutines", new LuaCSFunction(TimeManagementWrap.refreshCoroutines));
        L.RegFunction("__eq", new LuaCSFunction(TimeManagementWrap.op_Equality));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        // Each RegVar takes the getter first and the setter second. The timeManagerSing setter
        // writes a static field, so the change is seen by every Lua and C# user of
        // TimeManagement.timeManagerSing.
        L.RegVar("timeManagerSing", (LuaCSFunction) new LuaCSFunction(TimeManagementWrap.get_timeManagerSing), new LuaCSFunction(TimeManagementWrap.set_timeManagerSing));
        L.RegVar("year", (LuaCSFunction) new LuaCSFunction(TimeManagementWrap.get_year), new LuaCSFunction(TimeManagementWrap.set_year));
        L.RegVar("mouth", (LuaCSFunction) new LuaCSFunction(TimeManagementWrap.get_mouth), new LuaCSFunction(TimeManagementWrap.set_mouth));
        L.RegVar("day", (LuaCSFunction) new LuaCSFunction(TimeManagementWrap.get_day), new LuaCSFunction(TimeManagementWrap.set_day));
        L.RegVar("hour", (LuaCSFunction) new LuaCSFunction(TimeManagementWrap.get_hour), new LuaCSFunction(TimeManagementWrap.set_hour));
        L.RegVar("min", (LuaCSFunction) new LuaCSFunction(TimeManagementWrap.get_min), new LuaCSFunction(TimeManagementWrap.set_min));
        L.RegVar("sec", (LuaCSFunction) new LuaCSFunction(TimeManagementWrap.get_sec), new LuaCSFunction(TimeManagementWrap.set_sec));
        L.EndClass();
    }

    /// <summary>
    /// Lua calls this with colon syntax, obj:refreshCoroutines(), which puts the instance in slot 1
    /// as the single required argument. CheckObject raises an error if that slot is not a
    /// TimeManagement.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int refreshCoroutines(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 1);
            TimeManagement timeManagement = (TimeManagement) ToLua.CheckObject<TimeManagement>(L, 1);
            timeManagement.refreshCoroutines();
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    /// <summary>
    /// Compares with UnityEngine.Object's overloaded ==, which also treats a destroyed object as
    /// null. Two destroyed components therefore compare equal, and a value that is not a
    /// UnityEngine.Object fails the cast and is reported as a Lua error.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int op_Equality(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object o = (UnityEngine.Object) ToLua.ToObject(L, 1);
            UnityEngine.Object @object = (UnityEngine.Object) ToLua.ToObject(L, 2);
            bool b = (o == @object);
            LuaDLL.lua_pushboolean(L, b);
            // Returns 1 because exactly one boolean result is pushed.
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    /// <summary>
    /// This is a static getter, so it reads no receiver and pushes the current
    /// TimeManagement.timeManagerSing.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int get_timeManagerSing(IntPtr L)
    {
        int result;
        try
        {
            ToLua.Push(L, TimeManagement.timeManagerSing);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int get_year(IntPtr L)
    {
        // Declared outside the try so the catch can pass whatever ToObject returned, possibly
        // null, to toluaL_exception along with the field-specific nil-index message.
        object luaObject = (object) null;
        int result;
        try
        {
            luaObject = ToLua.ToObject(L, 1);
            // An instance of another type fails this cast with InvalidCastException, which the
            // catch also reports. A nil receiver leaves timeManagement null, so reading year
            // throws NullReferenceException.
            TimeManagement timeManagement = (TimeManagement) luaObject;
            string year = timeManagement.year;
            LuaDLL.lua_pushstring(L, year);
            // Returns 1 so the Lua index expression receives exactly the field's string.
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, luaObject, "attempt to index year on a nil value");
        }
        return result;
    }

    /// <summary>
    /// This getter has the same shape as get_year; only the field read and the error message
    /// change.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int get_mouth(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string mouth = timeManagement.mouth;
            LuaDLL.lua_pushstring(L, mouth);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mouth on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int get_day(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string day = timeManagement.day;
            LuaDLL.lua_pushstring(L, day);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index day on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int get_hour(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string hour = timeManagement.hour;
            LuaDLL.lua_pushstring(L, hour);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index hour on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int get_min(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string min = timeManagement.min;
            LuaDLL.lua_pushstring(L, min);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index min on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int get_sec(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string sec = timeManagement.sec;
            LuaDLL.lua_pushstring(L, sec);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index sec on a nil value");
        }
        return result;
    }

    /// <summary>
    /// This is a static setter, so the receiver slot is ignored and the new instance is taken from
    /// slot 2. A value of another type there raises an error from CheckObject before the field is
    /// touched.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int set_timeManagerSing(IntPtr L)
    {
        int result;
        try
        {
            TimeManagement timeManagerSing = (TimeManagement) ToLua.CheckObject<TimeManagement>(L, 2);
            TimeManagement.timeManagerSing = timeManagerSing;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e);
        }
        return result;
    }

    /// <summary>
    /// A Lua assignment obj.year = v arrives with obj in slot 1 and v in slot 2. CheckString on
    /// slot 2 rejects a value that is not a string before the field changes.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int set_year(IntPtr L)
    {
        object luaObject = (object) null;
        int result;
        try
        {
            luaObject = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) luaObject;
            string year = ToLua.CheckString(L, 2);
            timeManagement.year = year;
            // Returns 0 because a Lua assignment expects no results.
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, luaObject, "attempt to index year on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Mirrors set_year for the mouth field: the instance is cast from slot 1 and the string from
    /// slot 2 replaces the field.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int set_mouth(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string mouth = ToLua.CheckString(L, 2);
            timeManagement.mouth = mouth;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mouth on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int set_day(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string day = ToLua.CheckString(L, 2);
            timeManagement.day = day;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index day on a nil value");
        }
        return result;
    }

    /// <summary>
    /// The hour is stored as text, so Lua may assign any string; nothing here checks that it forms
    /// a valid hour.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int set_hour(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string hour = ToLua.CheckString(L, 2);
            timeManagement.hour = hour;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index hour on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int set_min(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string min = ToLua.CheckString(L, 2);
            timeManagement.min = min;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index min on a nil value");
        }
        return result;
    }

    /// <summary>
    /// This is the last of the six string setters; like the others it pushes nothing and returns 0.
    /// </summary>
    [MonoPInvokeCallback(typeof (LuaCSFunction))]
    private static int set_sec(IntPtr L)
    {
        object o = (object) null;
        int result;
        try
        {
            o = ToLua.ToObject(L, 1);
            TimeManagement timeManagement = (TimeManagement) o;
            string sec = ToLua.CheckString(L, 2);
            timeManagement.sec = sec;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, o, "attempt to index sec on a nil value");
        }
        return result;
    }
}
