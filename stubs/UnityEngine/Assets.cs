// Engine stand-in (not Unity's code): Resources loading from the player's Resources folder, text assets,
// async operations and the scene manager of a player that has only the scene the start makes.
// Assets by file ending: .txt .json .bytes .xml .csv .lua give a TextAsset; art (Sprite, Texture, AudioClip,
// Material) that is missing is a blank placeholder; a missing prefab or text loads as null, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return System.Text.Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public byte[] bytes { get { return (byte[])data.Clone(); } }
        public override string ToString() { return text; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public event Action<AsyncOperation> completed;
        internal static AsyncOperation Completed() { return new AsyncOperation { isDone = true }; }
        internal void Finish() { isDone = true; completed?.Invoke(this); }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        static readonly string[] textEndings = { ".txt", ".json", ".bytes", ".xml", ".csv", ".lua", ".html", ".htm", ".yaml" };
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The Resources folder of the player (beside the program).</summary>
        public static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

        static string FindFile(string path)
        {
            string full = Path.Combine(Root, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            if (dir == null || !Directory.Exists(dir)) return null;
            string stem = Path.GetFileName(full);
            return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem || Path.GetFileName(f) == stem);
        }

        static bool IsArt(Type type)
        {
            return typeof(Sprite).IsAssignableFrom(type) || typeof(Texture).IsAssignableFrom(type)
                || typeof(AudioClip).IsAssignableFrom(type) || typeof(Material).IsAssignableFrom(type) || typeof(Font).IsAssignableFrom(type);
        }

        static Object Placeholder(Type type, string name)
        {
            Object o = type == typeof(Texture) ? new Texture2D(2, 2) : (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        /// <summary>The asset a file holds, by its ending (also for the files of an asset bundle).</summary>
        internal static Object FromFile(string file, Func<byte[]> read, Type type, string name)
        {
            string ending = Path.GetExtension(file).ToLowerInvariant();
            Object asset = null;
            if (textEndings.Contains(ending) && type.IsAssignableFrom(typeof(TextAsset)))
                asset = new TextAsset(read());
            else if (IsArt(type))
                asset = Placeholder(type, name);
            if (asset != null) asset.name = name;
            return asset;
        }

        /// <summary>The stand-in's own API: a test puts a prefab it built where Load finds it, as if it lay under
        /// Resources (the game's prefabs are not in the repo).</summary>
        public static void AddPrefab(string path, GameObject prefab) { loaded[Key(path, typeof(GameObject))] = prefab; }

        static string Key(string path, Type type) { return type.FullName + ":" + path; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = Key(path, systemTypeInstance);
            if (loaded.TryGetValue(key, out Object cached) && cached) return cached;
            string file = FindFile(path);
            string name = Path.GetFileName(path);
            Object asset = null;
            if (file != null)
            {
                asset = FromFile(file, () => File.ReadAllBytes(file), systemTypeInstance, name);
            }
            else if (IsArt(systemTypeInstance))
            {
                asset = Placeholder(systemTypeInstance, name);
            }
            if (asset != null) loaded[key] = asset;
            return asset;
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest { asset = Load(path, type) };
            request.Finish();
            return request;
        }

        public static Object GetBuiltinResource(Type type, string path) { return Placeholder(type, path); }

        public static AsyncOperation UnloadUnusedAssets() { loaded.Clear(); return AsyncOperation.Completed(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>The player holds one scene, the one the start makes; a scene that isn't in the build can't be
    /// loaded (Unity logs an error and loads nothing).</summary>
    public static class SceneManager
    {
        static string activeName = "MainScene";

        public static Scene GetActiveScene() { return new Scene { name = activeName }; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            LoadScene(sceneName, mode);
            return null;
        }
    }
}
