/// <summary>
/// Registers the nested LuaKVData.KVPair type with Lua so scripts can create pairs and read or
/// write their key and value strings. Register declares the class with object as its base and hooks
/// up a zero-argument constructor, tostring, and two string properties. Each accessor takes the
/// pair from stack slot 1, and setters take the new string from slot 2. Getters push one string and
/// return 1, and setters return 0. Exceptions inside any callback are converted to Lua errors
/// through toluaL_exception, carrying the field name for the accessors.
/// </summary>
public class LuaKVData_KVPairWrap {
    public static void Register(LuaInterface.LuaState L) {
        // The base type is object, since KVPair is a plain C# class rather than a Unity object.
        L.BeginClass(typeof(LuaKVData.KVPair), typeof(object), null);
        L.RegFunction("New", _CreateLuaKVData_KVPair);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.RegVar("key", get_key, set_key);
        L.RegVar("value", get_value, set_value);
        L.EndClass();
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateLuaKVData_KVPair(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // Only New() with no arguments is supported. Any argument makes the count non-zero and
            // falls to luaL_throw.
            if (count == 0) {
                LuaKVData.KVPair obj = new LuaKVData.KVPair();
                // PushObject is used because KVPair is not a UnityEngine.Object, unlike the
                // ScriptableObject constructor, which pushes through the Unity overload.
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaKVData.KVPair.New");
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_key(System.IntPtr L) {
        // Kept outside the try so the catch still has the object read so far, possibly null, for
        // the error report.
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            // If slot 1 is nil or not a KVPair, this cast throws and the catch reports "attempt to
            // index key on a nil value".
            LuaKVData.KVPair obj = (LuaKVData.KVPair)o;
            string ret = obj.key;
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index key on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_value(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaKVData.KVPair obj = (LuaKVData.KVPair)o;
            string ret = obj.value;
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index value on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_key(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaKVData.KVPair obj = (LuaKVData.KVPair)o;
            // CheckString rejects a non-string in slot 2 by throwing, so key is left unchanged on
            // bad input.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            obj.key = arg0;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index key on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_value(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaKVData.KVPair obj = (LuaKVData.KVPair)o;
            // The value setter follows the same order as set_key: it fetches self, validates slot
            // 2 as a string, then assigns.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            obj.value = arg0;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index value on a nil value");
        }
    }
}
