// Engine stand-in (not Unity's code): the frame loop and the one scene. This class is the stand-in's own
// API (Unity has no such class): play/ and the tests create the first objects and call Step or Run, as the
// engine's player loop would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<KeyValuePair<float, Object>> delayedDestroys = new List<KeyValuePair<float, Object>>();

        /// <summary>Fired at the start of each frame, after Time moves on (tweens and input hook in here).</summary>
        public static event Action FrameStarted;

        /// <summary>Fired by Reset, so that stand-ins with static state (tweens) drop it.</summary>
        public static event Action Resetting;

        public static bool QuitRequested { get; internal set; }

        internal static void Register(GameObject go) { if (!objects.Contains(go)) objects.Add(go); }
        internal static void Unregister(GameObject go) { objects.Remove(go); }
        internal static void Track(MonoBehaviour mb) { if (!behaviours.Contains(mb)) behaviours.Add(mb); }
        internal static void Untrack(MonoBehaviour mb) { behaviours.Remove(mb); }

        internal static IEnumerable<GameObject> AllObjects() { return objects.ToArray(); }

        internal static IEnumerable<GameObject> RootObjects() { return objects.Where(o => o.transform.parent == null).ToArray(); }

        internal static void QueueDestroy(Object obj) { if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj); }

        internal static void DestroyLater(Object obj, float delay) { delayedDestroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj)); }

        /// <summary>Runs one frame of deltaTime seconds (scaled by Time.timeScale).</summary>
        public static void Step(float deltaTime = 1f / 30f)
        {
            Time.Advance(deltaTime);
            FrameStarted?.Invoke();
            Physics.UpdateTriggers();
            Input.SendMouseEvents();
            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour mb in snapshot)
            {
                if (!mb.Runnable || mb.started) continue;
                mb.started = true;
                mb.Call("Start");
            }
            foreach (MonoBehaviour mb in snapshot) if (mb.Runnable && mb.started) mb.Call("Update");
            foreach (MonoBehaviour mb in snapshot) if (mb.Runnable) mb.RunInvokes();
            foreach (MonoBehaviour mb in snapshot) if (mb.Runnable) mb.RunCoroutines(false);
            foreach (MonoBehaviour mb in snapshot) if (mb.Runnable && mb.started) mb.Call("LateUpdate");
            foreach (MonoBehaviour mb in snapshot) if (mb.Runnable) mb.RunCoroutines(true);
            Input.EndFrame();
            foreach (var entry in delayedDestroys.ToArray())
                if (entry.Key <= Time.time) { delayedDestroys.Remove(entry); QueueDestroy(entry.Value); }
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch) o.DestroyNow();
            }
        }

        /// <summary>Runs frames until Application.Quit is called or the given number of frames has run.</summary>
        public static int Run(int frames, float deltaTime = 1f / 30f)
        {
            int ran = 0;
            while (ran < frames && !QuitRequested) { Step(deltaTime); ran++; }
            return ran;
        }

        /// <summary>Empties the scene and sets time, input, the quit flag and the PlayerPrefs cache back, as a new start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) go.DestroyNow();
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            delayedDestroys.Clear();
            Resetting?.Invoke();
            QuitRequested = false;
            Time.ResetClock();
            Input.ResetState();
            PlayerPrefs.Unload();
        }
    }
}
