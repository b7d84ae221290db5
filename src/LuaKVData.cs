/*
 * Stores string key/value pairs in a serializable list on a ScriptableObject asset and searches
 * the list linearly by exact key. GetValue returns the first match or the caller's default.
 * SetValue overwrites the first match or appends a new pair.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LuaInterface;

[Serializable]
public class LuaKVData: ScriptableObject
{
    public string typeData = string.Empty;
    public List<KVPair> kvList = new List<KVPair>();

    public string GetValue(string key, string def)
    {
        string ret = def;
        foreach(KVPair pair in kvList)
        {
            if (pair.key.Equals(key))
            {
                ret = pair.value;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Excluded from the Lua binding, so Lua code can read values through GetValue but cannot
    /// change them.
    /// </summary>
    [NoToLua]
    public void SetValue(string key, string value)
    {
        KVPair target = null;
        foreach (KVPair pair in kvList)
        {
            if (pair.key.Equals(key))
            {
                target = pair;
                break;
            }
        }
        // A found pair is updated in place. A new pair is appended only when no key matches, so
        // this method never creates a duplicate key.
        if (target != null)
        {
            target.value = value;
        }
        else
        {
            target = new KVPair();
            target.key = key;
            target.value = value;
            kvList.Add(target);
        }
    }

    [Serializable]
    public class KVPair
    {
        public string key = string.Empty;
        public string value = string.Empty;
    }
}
