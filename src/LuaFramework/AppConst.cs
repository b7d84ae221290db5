using UnityEngine;

namespace LuaFramework {
    public class AppConst {
        /// <summary>
        /// true: assets load from the Resources folder; false: from the asset bundles listed in
        /// PersistentDataPath/AssetBundle/abres.bytes.
        /// </summary>
        public static bool DevelopMode = true;

        // Lua debugger host; this machine.
        public const string DebugServerIp = "127.0.0.1";

        // The main package's identifier; other identifiers are its alternate builds.
        public const string PackageNameBaoBaoXueAnQuan = "com.home.game";

        // Where downloaded and extracted data (asset bundles) lie.
        public static string PersistentDataPath {
            get { return Application.persistentDataPath; }
        }
    }
}
