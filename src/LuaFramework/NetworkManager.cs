namespace LuaFramework {
    /// <summary>
    /// The framework's socket manager, named for Lua by LuaBinder; the game talks to its server
    /// over HTTP instead, so GameManager does not create it.
    /// </summary>
    public class NetworkManager : Manager {
    }
}
