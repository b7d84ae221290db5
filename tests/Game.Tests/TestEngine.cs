using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Puts the engine stand-in back to a new start of the player, with its saved data in a fresh folder.</summary>
    public static class TestEngine
    {
        public static string Fresh()
        {
            EngineLoop.Reset();
            string dir = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Application.persistentDataPath = dir;
            return dir;
        }

        /// <summary>A new start of the player that keeps the saved data (the PlayerPrefs file).</summary>
        public static void Restart()
        {
            string dir = Application.persistentDataPath;
            EngineLoop.Reset();
            Application.persistentDataPath = dir;
        }

        /// <summary>The scene's camera with its physics raycaster, and the event system that reads Input.</summary>
        public static Camera TapScene()
        {
            var cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.AddComponent<Camera>();
            cam.AddComponent<PhysicsRaycaster>();
            var events = new GameObject("EventSystem");
            events.AddComponent<EventSystem>();
            events.AddComponent<StandaloneInputModule>();
            return cam.GetComponent<Camera>();
        }

        /// <summary>An object with a box collider at the given place, on the given layer: what a tap or a drop hits.</summary>
        public static GameObject Box(string name, Vector3 position, int layer)
        {
            var go = new GameObject(name) { layer = layer };
            go.transform.position = position;
            go.AddComponent<BoxCollider>();
            return go;
        }

        /// <summary>A tap in the middle of the screen: pressed one frame, released the next.</summary>
        public static void Tap() { Drag(0f, 0); }

        /// <summary>A drag from the middle of the screen: pressed, moved sideways by dx a frame for the given frames, released.</summary>
        public static void Drag(float dx, int frames)
        {
            var at = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            Input.SetMousePosition(at);
            Input.SetMouseButton(0, true);
            EngineLoop.Step();
            for (int i = 1; i <= frames; i++)
            {
                Input.SetMousePosition(at + new Vector3(dx * i, 0f, 0f));
                EngineLoop.Step();
            }
            Input.SetMouseButton(0, false);
            EngineLoop.Step();
        }
    }
}
