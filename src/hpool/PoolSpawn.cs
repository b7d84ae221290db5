/*
 * Pools object instances per prefab name under a PoolSpawn object and loads the originals from
 * "Effects/" through PrefabTool. When poolType is AudioSource, each pooled object is a new
 * GameObject whose AudioSource plays a cached clip; otherwise it is a clone of the loaded prefab.
 * preSpawn reuses an inactive instance or creates one, records it in allSpawns and returns it
 * inactive, and spawn then activates it and takes it off the unload queue. deSpawn and deSpawnAll
 * deactivate instances and queue them with a timestamp. gc destroys queued instances idle for over
 * 20 seconds, while remove and removeAll drop them from the pool.
 */
namespace hpool
{
    using UnityEngine;

    using System;

    using System.Linq;

    using System.Collections;

    using System.Collections.Generic;

    public class PoolSpawn : MonoBehaviour
    {

        /// <summary>
        /// Every instance the pool tracks, active or not, listed under its prefab name.
        /// </summary>
        internal Dictionary<string, List<GameObject>> allSpawns = new Dictionary<string, List<GameObject>>();

        internal Dictionary<string, AudioClip> audioClipCache = new Dictionary<string, AudioClip>();

        /// <summary>
        /// Set by createPool; only the AudioSource case is handled differently.
        /// </summary>
        public Type poolType = typeof(GameObject);

        internal static Vector3 noneVector3 = new Vector3(123456.01f, (- 1.23f), (- 100000f));

        /// <summary>
        /// Flat list of pairs: an object at even index i and the float Time.time it was queued at
        /// i+1. Every removal takes both entries, so the pairing holds.
        /// </summary>
        private ArrayList unloadQueue = new ArrayList();

        /// <summary>
        /// Pose of the loaded prefab, stored the first time a name is instantiated and restored
        /// whenever an instance is reused.
        /// </summary>
        private Dictionary<string, Vector3> posDic = new Dictionary<string, Vector3>();

        private Dictionary<string, Quaternion> rotDic = new Dictionary<string, Quaternion>();

        /// <summary>
        /// Creates a child GameObject under parent carrying the pool; T only sets poolType.
        /// </summary>
        public static PoolSpawn createPool<T>(string name, Transform parent)
        {
            GameObject obj = new GameObject(name);
            obj.transform.parent = parent;
            PoolSpawn poolSpawn = obj.AddComponent<PoolSpawn>();
            poolSpawn.poolType = typeof(T);
            return poolSpawn;
        }

        /// <summary>
        /// Returns the first instance under the name that exists and is inactive, or null.
        /// Destroyed objects compare equal to null through Unity's overloaded ==, so they are
        /// skipped.
        /// </summary>
        private GameObject get(string prefabName)
        {
            GameObject transform = null;
            List<GameObject> gameObjects;
            if (allSpawns.TryGetValue(prefabName, out gameObjects))
            {
                int n = gameObjects.Count;
                for (int i = 0; i < n; i++)
                {
                    transform = gameObjects[i];
                    if (transform != null && !transform.activeSelf)
                    {
                        break;
                    }
                    transform = null;
                }
            }
            return transform;
        }

        public GameObject preSpawn(string prefabName, Vector3 pos, Quaternion rot, float aliveTime = -1f)
        {
            // The pose passed in overrides the stored prefab pose.
            var inst = preSpawn(prefabName, aliveTime);
            inst.transform.position = pos;
            inst.transform.rotation = rot;
            return inst;
        }

        public GameObject preSpawn(string prefabName, float aliveTime = -1f)
        {
            // SpawnAlive is attached only to new instances, so aliveTime takes effect only when an
            // object is created, not when one is reused.
            GameObject gameObject = get(prefabName);
            if (gameObject == null)
            {
                try
                {
                    UnityEngine.Object original = null;
                    if (poolType == typeof(AudioSource))
                    {
                        // An audio clip is loaded once per name and then served from the cache.
                        if (audioClipCache.ContainsKey(prefabName))
                            original = audioClipCache[prefabName];
                        else
                        {
                            original = PrefabTool.get(prefabName, true);
                            audioClipCache.Add(prefabName, original as AudioClip);
                        }
                    }
                    else
                    {
                        original = PrefabTool.get(prefabName, true);
                    }
                    // Unity's bool conversion is false for null or destroyed objects; the load
                    // then fails and nothing is pooled.
                    if (!original)
                    {
                        return null;
                    }
                    if (poolType == typeof(AudioSource))
                    {
                        gameObject = new GameObject(prefabName);
                        AudioClip clip = original as AudioClip;
                        AudioSource source = gameObject.AddComponent<AudioSource>();
                        source.clip = clip;
                    }
                    else
                    {
                        if (!posDic.ContainsKey(prefabName))
                        {
                            posDic.Add(prefabName, (original as GameObject).transform.position);
                            rotDic.Add(prefabName, (original as GameObject).transform.rotation);
                        }
                        gameObject = (GameObject)UnityEngine.Object.Instantiate(original);
                    }
                }
                catch (Exception arg)
                {
                    UnityEngine.Debug.LogError(string.Concat(new object[]
                    {
                        "Load error:",
                        prefabName,
                        ", ",
                        arg
                    }));
                }
                SpawnAlive spawnAlive = gameObject.AddComponent<SpawnAlive>();
                spawnAlive.poolSpawn = this;
                spawnAlive.m_LifeTime = aliveTime;
                gameObject.transform.parent = base.gameObject.transform;
            }
            else if (posDic.ContainsKey(prefabName))
            {
                // A reused instance goes back under the pool object and takes the prefab pose.
                // Audio instances have no stored pose and keep their transform.
                Vector3 pos = posDic[prefabName];
                Quaternion rot = rotDic[prefabName];
                gameObject.transform.parent = base.gameObject.transform;
                gameObject.transform.position = pos;
                gameObject.transform.rotation = rot;
            }
            List<GameObject> list;
            if (!allSpawns.TryGetValue(prefabName, out list))
            {
                list = new List<GameObject>();
                allSpawns.Add(prefabName, list);
            }
            // A reused instance is already listed, so this avoids a second entry.
            if (!list.Contains(gameObject))
            {
                list.Add(gameObject);
            }
            gameObject.SetActive(false);
            return gameObject;
        }

        public GameObject spawn(string prefabName, float aliveTime = -1f)
        {
            GameObject gameObject = preSpawn(prefabName, aliveTime);
            if (gameObject)
            {
                gameObject.SetActive(true);
                if (poolType == typeof(AudioSource))
                {
                    AudioSource component = gameObject.GetComponent<AudioSource>();
                    // deSpawn clears the clip, so it is restored here from the cache or reloaded.
                    if (!component.clip)
                    {
                        UnityEngine.Object original = null;
                        if (audioClipCache.ContainsKey(prefabName))
                        {
                            original = audioClipCache[prefabName];
                        }
                        else
                        {
                            original = PrefabTool.get(prefabName, true);
                            audioClipCache.Add(prefabName, original as AudioClip);
                        }
                        component.clip = (original as AudioClip);
                    }
                }
                if (unloadQueue.Contains(gameObject))
                {
                    // Drops the object's pair so gc won't destroy an instance that is back in use;
                    // the second RemoveAt(i) hits the timestamp that shifted into slot i.
                    for (int i = 0; i < unloadQueue.Count; i += 2)
                    {
                        GameObject obj = (GameObject)unloadQueue[i];
                        if (gameObject == obj)
                        {
                            unloadQueue.RemoveAt(i);
                            unloadQueue.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            return gameObject;
        }

        public bool deSpawn(GameObject go)
        {
            foreach (List<GameObject> current in allSpawns.Values)
            {
                if (current.Contains(go))
                {
                    // GetComponentsInChildren includes go itself and only searches active objects,
                    // so this deactivates go and any active nested pooled objects.
                    SpawnAlive[] componentsInChildren = go.GetComponentsInChildren<SpawnAlive>();
                    int num = componentsInChildren.Length;
                    for (int i = 0; i < num; i++)
                    {
                        componentsInChildren[i].gameObject.SetActive(false);
                    }
                    go.SetActive(false);
                    if (poolType == typeof(AudioSource))
                    {
                        AudioSource component = go.GetComponent<AudioSource>();
                        component.clip = null;
                    }
                    // An object already queued keeps its first timestamp.
                    if (!unloadQueue.Contains(go))
                    {
                        unloadQueue.Add(go);
                        unloadQueue.Add(Time.time);
                    }
                    gc();
                    break;
                }
            }
            // The result is false on every path.
            return false;
        }

        /// <summary>
        /// Queues every tracked instance, including ones that were already inactive, each once.
        /// </summary>
        public void deSpawnAll()
        {
            foreach (List<GameObject> current in allSpawns.Values)
            {
                int num = current.Count;
                for (int i = 0; i < num; i++)
                {
                    current[i].SetActive(false);
                    if (poolType == typeof(AudioSource))
                    {
                        AudioSource component = current[i].GetComponent<AudioSource>();
                        component.clip = null;
                    }
                    if (!unloadQueue.Contains(current[i]))
                    {
                        unloadQueue.Add(current[i]);
                        unloadQueue.Add(Time.time);
                    }
                }
            }
            gc();
        }

        /// <summary>
        /// Stops tracking go without destroying it. When its name's list ends up empty, the name
        /// and its cached clip are dropped, while the stored pose stays. The result is false on
        /// every path.
        /// </summary>
        public bool remove(GameObject go)
        {
            List<string> list = null;
            foreach (string current in allSpawns.Keys)
            {
                List<GameObject> list2 = allSpawns[current];
                if (list2.Contains(go))
                {
                    list2.Remove(go);
                    if (list2.Count == 0)
                    {
                        if (list == null)
                        {
                            list = new List<string>();
                        }
                        list.Add(current);
                    }
                    for (int i = 0; i < unloadQueue.Count; i += 2)
                    {
                        GameObject obj = (GameObject)unloadQueue[i];
                        if (go == obj)
                        {
                            unloadQueue.RemoveAt(i);
                            unloadQueue.RemoveAt(i);
                            break;
                        }
                    }
                    // An object is listed under one name only, so the search stops at the first
                    // match.
                    break;
                }
            }
            // Names are removed after the key loop, since changing a Dictionary while enumerating
            // its keys throws InvalidOperationException.
            if (list != null)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    allSpawns.Remove(list[j]);
                    audioClipCache.Remove(list[j]);
                }
            }
            return false;
        }

        public void removeAll()
        {
            foreach (KeyValuePair<string, List<GameObject>> current in allSpawns)
            {
                foreach (GameObject current2 in current.Value)
                {
                    // Object.Destroy takes effect at the end of the frame; the PrefabTool map is
                    // untouched.
                    UnityEngine.Object.Destroy(current2);
                }
            }
            allSpawns.Clear();
            unloadQueue.Clear();
            posDic.Clear();
            rotDic.Clear();
            audioClipCache.Clear();
        }

        public void gc()
        {
            // Runs only with more than five entries, meaning at least three queued objects.
            if (unloadQueue.Count > 5)
            {
                List<GameObject> list;
                for (int i = 0; i < unloadQueue.Count; i += 2)
                {
                    GameObject obj = (GameObject)unloadQueue[i];
                    // The stored value is a boxed float, so it must be unboxed as float.
                    float num = (float)unloadQueue[i + 1];
                    // Entries expire when over 20 seconds old, e.g. one queued at 30 s is
                    // destroyed by a gc at 50.1 s or later. One with a timestamp at or below 1 s
                    // is never destroyed here.
                    if (num > 1f && Time.time - num > 20f)
                    {
                        List<string> list2 = null;
                        foreach (string current in allSpawns.Keys)
                        {
                            if (allSpawns.TryGetValue(current, out list) && list.Contains(obj))
                            {
                                list.Remove(obj);
                                if (list.Count == 0)
                                {
                                    // When the last instance of a name goes, its stored pose goes
                                    // too and the name is dropped after the loop.
                                    posDic.Remove(current);
                                    rotDic.Remove(current);
                                    if (list2 == null)
                                    {
                                        list2 = new List<string>();
                                    }
                                    list2.Add(current);
                                }
                            }
                        }
                        if (list2 != null)
                        {
                            for (int j = 0; j < list2.Count; j++)
                            {
                                allSpawns.Remove(list2[j]);
                            }
                        }
                        unloadQueue.RemoveAt(i);
                        unloadQueue.RemoveAt(i);
                        // Steps back two after removing a pair, so the loop's += 2 lands on the
                        // pair that shifted into place.
                        i -= 2;
                        if (poolType == typeof(AudioSource))
                        {
                            AudioSource component = obj.GetComponent<AudioSource>();
                            // Audio instances are created with the prefab name as their object
                            // name, so the object's name is also the clip cache key.
                            audioClipCache.Remove(obj.name);
                        }
                        UnityEngine.Object.Destroy(obj);
                    }
                }
            }
        }
    }

    public static class PrefabTool
    {

        internal static Dictionary<string, UnityEngine.Object> spawns = new Dictionary<string, UnityEngine.Object>();

        /// <summary>
        /// Builds the path "Effects/" plus the name, e.g. "hit" becomes "Effects/hit", and returns
        /// what ResourceManagerEx loads, which may be null.
        /// </summary>
        public static UnityEngine.Object get(string prefabName, bool cache)
        {
            UnityEngine.Object obj = null;
            string path = "Effects/" + prefabName;
            obj = ResourceManagerEx.Load<UnityEngine.Object>(path);
            return obj;
        }

        /// <summary>
        /// Both removals act on the spawns map only.
        /// </summary>
        public static void remove(string prefabName)
        {
            spawns.Remove(prefabName);
        }

        public static void removeAll()
        {
            spawns.Clear();
        }
    }
}
