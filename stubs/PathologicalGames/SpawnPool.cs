// PathologicalGames (PoolManager) stand-in (not its code): SpawnPool as a plain pool. Spawn takes a
// despawned copy of the prefab if one waits in the pool, else instantiates one under the pool; Despawn
// deactivates an instance and keeps it for the next Spawn of the same prefab.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        readonly List<Transform> despawned = new List<Transform>();

        public Transform Spawn(Transform prefab, Vector3 scale, Vector3 pos, Quaternion rot)
        {
            Transform inst = despawned.Find(t => t != null && prefabOf[t] == prefab);
            if (inst != null) despawned.Remove(inst);
            else
            {
                inst = Instantiate(prefab, transform);
                prefabOf[inst] = prefab;
            }
            inst.position = pos;
            inst.rotation = rot;
            inst.localScale = scale;
            inst.gameObject.SetActive(true);
            return inst;
        }

        public void Despawn(Transform instance)
        {
            if (!prefabOf.ContainsKey(instance) || despawned.Contains(instance)) return;
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
        }
    }
}
