// Engine stand-in (not Unity's code): engine types that only LuaBinder names (each is registered for Lua;
// no member of theirs is called).
namespace UnityEngine
{
    public class Event { }

    public struct SortingLayer { }
}

namespace UnityEngine.Playables
{
    public enum DirectorWrapMode { Hold, Loop, None }

    public struct FrameData { }

    public struct Playable { }
}
