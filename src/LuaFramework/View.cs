namespace LuaFramework {
    /// <summary>
    /// Base of the framework's views (ExtractView, UpdateView).
    /// </summary>
    public class View : Base {
    }
}
