/// <summary>
/// Binds LuaXxxAction, a BehaviorDesigner Action task, to Lua. Lua can create one, call its
/// OnLateUpdate, and get or set its actionData, which is a LuaKVData. Register declares the class
/// under BehaviorDesigner's Action type and adds the constructor, method, tostring, and the
/// actionData property. Every callback validates the stack before touching the object and converts
/// exceptions to Lua errors.
/// </summary>
public class LuaXxxActionWrap {
    public static void Register(LuaInterface.LuaState L) {
        // Declaring Action as the base type ties this Lua class to Action's registration.
        L.BeginClass(typeof(LuaXxxAction), typeof(BehaviorDesigner.Runtime.Tasks.Action), null);
        L.RegFunction("OnLateUpdate", OnLateUpdate);
        L.RegFunction("New", _CreateLuaXxxAction);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.RegVar("actionData", get_actionData, set_actionData);
        L.EndClass();
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateLuaXxxAction(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // New takes no arguments and uses a plain new, since Action is an ordinary class. The
            // object is pushed with PushObject.
            if (count == 0) {
                LuaXxxAction obj = new LuaXxxAction();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaXxxAction.New");
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int OnLateUpdate(System.IntPtr L) {
        try {
            // Only self is expected. Any extra or missing argument makes CheckArgsCount raise an
            // error before OnLateUpdate runs.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            LuaXxxAction obj = LuaInterface.ToLua.CheckObject<LuaXxxAction>(L, 1);
            ((BehaviorDesigner.Runtime.Tasks.Task)obj).OnLateUpdate();
            // OnLateUpdate returns nothing to Lua, so the result count is 0.
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_actionData(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaXxxAction obj = (LuaXxxAction)o;
            LuaKVData ret = obj.actionData;
            // actionData is a ScriptableObject, so it is pushed through the UnityEngine.Object
            // overload, the same way LuaKVData's constructor pushes new instances.
            LuaInterface.ToLua.Push(L, (UnityEngine.Object)ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index actionData on a nil value");
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int set_actionData(System.IntPtr L) {
        object o = null;
        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LuaXxxAction obj = (LuaXxxAction)o;
            // CheckObject<LuaKVData> rejects slot-2 values that are not a LuaKVData by throwing,
            // so only a correctly typed value is assigned.
            LuaKVData arg0 = LuaInterface.ToLua.CheckObject<LuaKVData>(L, 2);
            obj.actionData = arg0;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index actionData on a nil value");
        }
    }
}
