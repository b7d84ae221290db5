namespace LuaFramework {
    /// <summary>
    /// Gives C# and Lua the managers that GameManager created (null before it has started).
    /// </summary>
    public static class LuaHelper {
        static T GetManager<T>() where T : Manager {
            return GameManager.Instance == null ? null : GameManager.Instance.GetComponent<T>();
        }

        public static LuaManager GetLuaManager() {
            return GetManager<LuaManager>();
        }

        public static ResourceManager GetResManager() {
            return GetManager<ResourceManager>();
        }

        public static PanelManager GetPanelManager() {
            return GetManager<PanelManager>();
        }

        public static SoundManager GetSoundManager() {
            return GetManager<SoundManager>();
        }
    }
}
