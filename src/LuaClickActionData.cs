/*
 * Serializable LuaKVData carrying a layer mask and click node path.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using LuaInterface;

[System.Serializable]
public class LuaClickActionData : LuaKVData {
    public int layermask;
    public string clickNodePath;
}
