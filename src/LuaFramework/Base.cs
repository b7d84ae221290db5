using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// Base of the framework's behaviours: reaches the other managers.
    /// </summary>
    public class Base : MonoBehaviour {
        protected ResourceManager ResManager {
            get { return LuaHelper.GetResManager(); }
        }
    }
}
