using System;
using UnityEngine;

namespace LuaFramework {
    public static class Util {
        /// <summary>
        /// Calls the Lua function module.func; null when Lua is not running or has no such function.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args) {
            LuaManager luaMgr = LuaHelper.GetLuaManager();
            if (luaMgr == null) return null;
            return luaMgr.CallFunction(module + "." + func, args);
        }

        /// <summary>
        /// Frees what nothing holds any more: unused assets, the managed heap and Lua's garbage.
        /// </summary>
        public static void ClearMemory() {
            Resources.UnloadUnusedAssets();
            GC.Collect();
            LuaManager luaMgr = LuaHelper.GetLuaManager();
            if (luaMgr != null) luaMgr.LuaGC();
        }
    }
}
