using System;
using UnityEngine;

namespace LuaFramework {
    public static class Util {
        /// <summary>
        /// Frees what nothing holds any more: unused assets and the managed heap.
        /// </summary>
        public static void ClearMemory() {
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }
    }
}
