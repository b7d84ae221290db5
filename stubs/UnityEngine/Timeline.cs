// Engine stand-in (not Unity's code): UnityEngine.Timeline, only the type the binding names.
namespace UnityEngine.Timeline
{
    public class BasicPlayableBehaviour : ScriptableObject { }
}
