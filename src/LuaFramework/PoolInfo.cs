/*
 * Serializable settings for one object pool: a name, a prefab, a size and a fixed-size flag.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;

namespace LuaFramework
{
    /// <summary>
    /// 对象池每个实例
    /// </summary>
    [Serializable]
    public class PoolInfo
    {
        public string poolName;
        public GameObject prefab;
        public int poolSize;
        public bool fixedSize;
    }
}
