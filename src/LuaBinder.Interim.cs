// Interim, until LuaBinder.cs comes into the build (this file goes then): it names classes that need
// LuaManager to compile (LuaXxxAction, ExtractView, UpdateView reach it through LuaHelper), so LuaManager
// came in first, with this entry point registering nothing yet.
public static partial class LuaBinder
{
    public static void Bind(LuaInterface.LuaState L)
    {
    }
}
