/*
 * Holds references to five LookAtInfo components and two angle values; the width angle defaults to
 * 100, and the height angle, hidden from the Inspector, starts at zero.
 */
using Debugger = UnityEngine.Debug;
using UnityEngine;

/// <summary>
/// NPC的微任务查看信息组
/// </summary>
public class LookAtInfos : MonoBehaviour
{
    public LookAtInfo keTingLookAtInfo;
    public LookAtInfo zhuWoLookAtInfo;
    public LookAtInfo ciWoLookAtInfo;
    public LookAtInfo yuShiLookAtInfo;
    public LookAtInfo shuFangLookAtInfo;
    
    [HideInInspector] public float scrHeightAngle = 0f;
    public float scrWidthAngle = 100f;
    
    //----------------------------------------------------------------

    void Start()
    {
    }

}
