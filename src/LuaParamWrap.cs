/// <summary>
/// Gives Lua access to LuaParam, a MonoBehaviour, through an objInfo string and an objArr array of
/// Unity objects. Register declares the class under MonoBehaviour and adds equality, tostring, and
/// the two property pairs. No New is registered, so Lua cannot construct a LuaParam through this
/// class and works only with instances it is handed. Each accessor reads self from slot 1, and
/// setters read the new value from slot 2. Exceptions are turned into Lua errors.
/// </summary>
public class LuaParamWrap {
    public static void Register(LuaInterface.LuaState L) {
        L.BeginClass(typeof(LuaParam), typeof(UnityEngine.MonoBehaviour), null);
        // __eq makes Lua's == operator on two LuaParam values call op_Equality below.
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.RegVar("objInfo", get_objInfo, set_objInfo);
        L.RegVar("objArr", get_objArr, set_objArr);
        L.EndClass();
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int op_Equality(System.IntPtr L) {
        try {
            // Lua passes both operands of == as the two stack slots, so exactly two are required.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // Both sides are typed UnityEngine.Object, so Unity's overloaded == decides the
            // result.
            bool ret = arg0 == arg1;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_objInfo(System.IntPtr L) {
        object o = null;
        try {
            // Slot 1 holds self for property access. Casting a nil value or a wrong type throws,
            // and the catch reports it with the objInfo field name.
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaParam obj = (LuaParam)o;
            string ret = obj.objInfo;
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index objInfo on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_objArr(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaParam obj = (LuaParam)o;
            UnityEngine.Object[] ret = obj.objArr;
            // The array is pushed through the System.Array overload.
            LuaInterface.ToLua.Push(L, (System.Array)ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index objArr on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_objInfo(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaParam obj = (LuaParam)o;
            // A non-string in slot 2 throws before assignment, so objInfo keeps its previous
            // value.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            obj.objInfo = arg0;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index objInfo on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_objArr(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaParam obj = (LuaParam)o;
            // CheckObjectArray<UnityEngine.Object> reads slot 2 as an array of Unity objects. The
            // result replaces objArr outright rather than being merged into the old array.
            UnityEngine.Object[] arg0 = LuaInterface.ToLua.CheckObjectArray<UnityEngine.Object>(L, 2);
            obj.objArr = arg0;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index objArr on a nil value");
        }
    }
}
