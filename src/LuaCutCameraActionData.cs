/*
 * LuaKVData carrying two camera strings and an integer wait time.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using LuaInterface;

public class LuaCutCameraActionData : LuaKVData {
    public string curCamera;
    public string nextCamera;
    public int waitTime;
}
