using LuaInterface;

namespace LuaFramework {
    /// <summary>
    /// Finds the Lua files: in DevelopMode in LuaManager's search paths; otherwise in the Lua asset
    /// bundles, whose index lists them under the project paths those search paths stand for.
    /// </summary>
    public class LuaLoader : LuaFileUtils {
        static readonly string[] luaRoots = { "Assets/_LuaFramework/Lua/", "Assets/_LuaFramework/ToLua/Lua/", "Assets/_Scripts/Lua/" };

        public LuaLoader() {
            beZip = !AppConst.DevelopMode;
        }

        public override byte[] ReadFile(string fileName) {
            if (!beZip) {
                return base.ReadFile(fileName);
            }
            BundleResLoad bundles = LuaHelper.GetResManager().bundleResLoad;
            string name = fileName.EndsWith(".lua") ? fileName.Substring(0, fileName.Length - 4) : fileName;
            foreach (string root in luaRoots) {
                if (bundles.IsRealFilePath(root + name)) {
                    return bundles.GetLuaCodeByFilePath(root + name);
                }
            }
            return null;
        }
    }
}
