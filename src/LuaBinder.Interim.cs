// Interim, until LuaBinder.cs and DelegateFactory.2.cs come into the build (this file goes then): they name
// classes that need LuaManager to compile (LuaXxxAction, ExtractView, UpdateView reach it through
// LuaHelper), so LuaManager comes in first, with these two entry points registering nothing yet.
public static partial class LuaBinder
{
    public static void Bind(LuaInterface.LuaState L)
    {
    }
}

public partial class DelegateFactory
{
    public static void Register()
    {
    }
}
