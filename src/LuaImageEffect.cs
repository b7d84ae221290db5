/// <summary>
/// Missing from the repository: LuaBinder registers it for Lua (a preloaded type), and no code calls a
/// member of it, so it holds none.
/// </summary>
public class LuaImageEffect
{
}
