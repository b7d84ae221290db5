namespace LuaFramework {
    /// <summary>
    /// Base of the managers that GameManager puts on its object.
    /// </summary>
    public class Manager : Base {
    }
}
