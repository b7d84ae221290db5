/*
 * LuaKVData carrying operation and trigger node strings plus a layer number.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using LuaInterface;

public class LuaDragActionData : LuaKVData {
    public string operationNode;
    public string triggerNode;
    public int layer;
}
