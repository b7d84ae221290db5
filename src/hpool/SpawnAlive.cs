/*
 * Hands its pooled object back to poolSpawn once it has been enabled longer than m_LifeTime
 * seconds, and removes it from the pool when it is destroyed. A lifetime of zero or less keeps the
 * object active.
 */
using UnityEngine;
namespace hpool
{
    public class SpawnAlive : MonoBehaviour
    {
        public PoolSpawn poolSpawn;
        public float m_LifeTime = 1;
        float m_tempTime;
        bool IgnoreTimeScale;
        private void OnEnable()
        {
            // The count restarts each time the pool enables the object again.
            m_tempTime = 0;
        }
        private void Update()
        {
            if (m_LifeTime > 0)
            {
                // With a lifetime of 1, the object is despawned on the first frame after more than
                // 1 s has built up.
                m_tempTime += IgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                if (m_tempTime > m_LifeTime)
                {
                    poolSpawn.deSpawn(gameObject);
                    m_tempTime = 0;
                }
            }
        }

        void OnDestroy()
        {
            poolSpawn.remove(this.gameObject);
        }
    }
}
