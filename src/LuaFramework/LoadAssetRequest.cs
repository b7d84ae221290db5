using System;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaFramework {
    /// <summary>
    /// One queued asynchronous load: the assets asked for and who gets them.
    /// </summary>
    public class LoadAssetRequest {
        public string[] assetNames;
        public Type[] assetTypes;
        public LuaFunction luaFunc;
        public Action<Object[]> sharpFunc;
    }
}
