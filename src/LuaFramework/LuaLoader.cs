using LuaInterface;

namespace LuaFramework {
    /// <summary>
    /// The Lua file loader LuaManager makes before its state: once made it is LuaFileUtils.Instance, through
    /// which DoFile reads Lua files from the search paths that InitLuaPath adds.
    /// </summary>
    public class LuaLoader : LuaFileUtils {
    }
}
