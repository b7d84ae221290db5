using LuaInterface;

namespace LuaFramework {
    /// <summary>
    /// A panel's behaviour driven by a Lua class; PanelManager hands it the parameters of the panel
    /// being created.
    /// </summary>
    public class LuaBehaviour : View {
        public static LuaTable paramDict = null;
        public static string _luaClsName = string.Empty;
    }
}
