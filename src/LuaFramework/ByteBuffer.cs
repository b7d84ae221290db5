namespace LuaFramework {
    /// <summary>
    /// The framework's message buffer, named for Lua by LuaBinder; no C# file reads or writes one.
    /// </summary>
    public class ByteBuffer {
    }
}
