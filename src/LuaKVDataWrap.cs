/// <summary>
/// Exposes the LuaKVData ScriptableObject to Lua through tolua. Register creates a Lua class for it
/// and attaches the callbacks below: a constructor, GetValue, equality, tostring, and getter/setter
/// pairs for typeData and kvList. Each callback reads its arguments from the Lua stack, with self
/// at index 1. It calls into the C# object, pushes any result, and returns how many values it
/// pushed. Any C# exception is caught and handed to toluaL_exception instead of escaping into
/// native Lua code.
/// </summary>
public class LuaKVDataWrap {
    public static void Register(LuaInterface.LuaState L) {
        // The second argument names ScriptableObject as the base type. Every RegFunction/RegVar
        // call between BeginClass and EndClass attaches to this class, so EndClass must come last.
        L.BeginClass(typeof(LuaKVData), typeof(UnityEngine.ScriptableObject), null);
        L.RegFunction("GetValue", GetValue);
        L.RegFunction("New", _CreateLuaKVData);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        // Each RegVar pairs a getter and setter callback under one Lua field name, so obj.typeData
        // in Lua routes to get_typeData or set_typeData.
        L.RegVar("typeData", get_typeData, set_typeData);
        L.RegVar("kvList", get_kvList, set_kvList);
        L.EndClass();
    }
    /// <summary>
    /// The attribute marks the method as a LuaCSFunction callback invoked from native Lua. It
    /// receives only the raw lua_State pointer.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateLuaKVData(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // Only a call with zero arguments is accepted. The instance is made with
            // CreateInstance, because Unity requires ScriptableObjects to be created that way
            // rather than with new.
            if (count == 0) {
                LuaKVData obj = UnityEngine.ScriptableObject.CreateInstance<LuaKVData>();
                // The cast selects the UnityEngine.Object overload of Push.
                LuaInterface.ToLua.Push(L, (UnityEngine.Object)obj);
                return 1;
            }
            // Any argument count other than zero reaches this line, and luaL_throw raises a Lua
            // error naming the constructor.
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaKVData.New");
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetValue(System.IntPtr L) {
        try {
            // Exactly three stack slots are required: self, then the two strings forwarded to
            // LuaKVData.GetValue in order. A call like kv:GetValue("a", "b") fills slots 1 to 3.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            LuaKVData obj = LuaInterface.ToLua.CheckObject<LuaKVData>(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            string arg1 = LuaInterface.ToLua.CheckString(L, 3);
            string ret = obj.GetValue(arg0, arg1);
            // One string is pushed, so the return value is 1.
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int op_Equality(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // Both operands are cast to UnityEngine.Object, so a non-Unity value throws
            // InvalidCastException, which the catch below turns into a Lua error.
            UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // Because both variables are typed UnityEngine.Object, this == uses Unity's overloaded
            // operator rather than plain reference comparison.
            bool ret = arg0 == arg1;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_typeData(System.IntPtr L) {
        // o is declared before the try so the catch can pass whatever was read, possibly still
        // null, to toluaL_exception with the nil-index message.
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            // A failed cast or a null object throws inside the try, and the catch reports it using
            // o and the field name.
            LuaKVData obj = (LuaKVData)o;
            string ret = obj.typeData;
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index typeData on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_kvList(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaKVData obj = (LuaKVData)o;
            System.Collections.Generic.List<LuaKVData.KVPair> ret = obj.kvList;
            // The live List object is pushed, not a copy made here.
            LuaInterface.ToLua.PushSealed<System.Collections.Generic.List<LuaKVData.KVPair>>(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index kvList on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_typeData(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaKVData obj = (LuaKVData)o;
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            obj.typeData = arg0;
            // Setters push nothing, so they return 0 results.
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index typeData on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_kvList(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaKVData obj = (LuaKVData)o;
            // CheckObject validates slot 2 against the List<KVPair> type before the cast, so a
            // value of the wrong type raises an error instead of being assigned.
            System.Collections.Generic.List<LuaKVData.KVPair> arg0 = (System.Collections.Generic.List<LuaKVData.KVPair>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<LuaKVData.KVPair>));
            obj.kvList = arg0;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index kvList on a nil value");
        }
    }
}
