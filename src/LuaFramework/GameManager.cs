using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// The first scene's bootstrap object: creates the managers, makes the resources ready, then
    /// starts Lua and the game's own C# side (GameMain).
    /// </summary>
    public class GameManager : Manager {
        public static GameManager Instance = null;

        void Awake() {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            gameObject.AddComponent<ResourceManager>();
            gameObject.AddComponent<SoundManager>();
            gameObject.AddComponent<PanelManager>();
            gameObject.AddComponent<LuaManager>();
            ResManager.InitBundle(OnResourceInited);
        }

        void OnResourceInited() {
            LuaHelper.GetLuaManager().InitStart();
            GameMain.Init();
        }

        void OnDestroy() {
            if (Instance == this) Instance = null;
        }
    }
}
