/// <summary>
/// Exposes ModelTo2DMgr to Lua. Lua can build or fetch the manager, start it, shut it down, and
/// read its camera and render texture. Register declares the class under object, adds the Start,
/// OnDestory, GetCamera and GetRT methods, the constructor and tostring, and a read-only Instance
/// property. Start picks its C# overload from the number of Lua arguments. The other methods accept
/// exactly self and push at most one result. All callbacks catch exceptions and report them to Lua
/// through toluaL_exception.
/// </summary>
public class ModelTo2DMgrWrap {
    public static void Register(LuaInterface.LuaState L) {
        L.BeginClass(typeof(ModelTo2DMgr), typeof(object), null);
        L.RegFunction("Start", Start);
        L.RegFunction("OnDestory", OnDestory);
        L.RegFunction("GetCamera", GetCamera);
        L.RegFunction("GetRT", GetRT);
        L.RegFunction("New", _CreateModelTo2DMgr);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        // Passing null as the setter makes Instance read-only from Lua.
        L.RegVar("Instance", get_Instance, null);
        L.EndClass();
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateModelTo2DMgr(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // New() with no arguments builds a fresh ModelTo2DMgr with new. This object is
            // separate from the one the Instance property returns.
            if (count == 0) {
                ModelTo2DMgr obj = new ModelTo2DMgr();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ModelTo2DMgr.New");
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int Start(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // The argument count chooses the overload. With two slots, as in mgr:Start("name"),
            // the one-string Start runs. With three slots, the string plus a GameObject overload
            // runs.
            if (count == 2) {
                ModelTo2DMgr obj = LuaInterface.ToLua.CheckObject<ModelTo2DMgr>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                obj.Start(arg0);
                return 0;
            }
            if (count == 3) {
                ModelTo2DMgr obj = LuaInterface.ToLua.CheckObject<ModelTo2DMgr>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                // CheckObject validates slot 3 as a GameObject before the cast, so a wrong type
                // raises an error instead of calling Start.
                UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
                obj.Start(arg0, arg1);
                return 0;
            }
            // Counts other than 2 or 3 reach this line and raise "invalid arguments to method:
            // ModelTo2DMgr.Start".
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ModelTo2DMgr.Start");
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int OnDestory(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ModelTo2DMgr obj = LuaInterface.ToLua.CheckObject<ModelTo2DMgr>(L, 1);
            // The Lua name OnDestory is registered exactly as spelled here, so Lua scripts must
            // use that spelling.
            obj.OnDestory();
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetCamera(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ModelTo2DMgr obj = LuaInterface.ToLua.CheckObject<ModelTo2DMgr>(L, 1);
            UnityEngine.Camera ret = obj.GetCamera();
            // The Camera is pushed through the PushSealed<Camera> overload.
            LuaInterface.ToLua.PushSealed<UnityEngine.Camera>(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetRT(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ModelTo2DMgr obj = LuaInterface.ToLua.CheckObject<ModelTo2DMgr>(L, 1);
            UnityEngine.RenderTexture ret = obj.GetRT();
            // The RenderTexture is cast to UnityEngine.Object to select Push's Unity overload.
            LuaInterface.ToLua.Push(L, (UnityEngine.Object)ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Instance(System.IntPtr L) {
        try {
            // Instance is static, so no self is read from the stack. Whatever
            // ModelTo2DMgr.Instance holds is pushed as a single result.
            LuaInterface.ToLua.PushObject(L, ModelTo2DMgr.Instance);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
