/*
 * Holds the electric fan task's scene references, grouped by inspector headers, and publishes
 * itself through a static instance so the class can reach them without a scene lookup.
 */
using UnityEngine;

public class ElectricFanTaskInfo : MonoBehaviour {

    //实例
    public static ElectricFanTaskInfo instance;

    [Header("handGesture")]
    public GameObject handGesture;

    [Header("Human")]
    public Transform[] Human;

    [Header("Goods")]
    public Transform[] Goods;

    [Header("ThePath")]
    public SplineInfo[] ThePath;

    [Header("Effects")]
    public Transform[] Effects;

    [Header("UI")]
    public Transform[] UI;

    [Header("Point")]
    public Transform[] Point;

    [Header("TopCamera")]
    public Transform TopCamera;

    [Header("ZoomCamera")]
    public Transform Zoom_Camera;

    [Header("GetBackCamera")]
    public Transform GetBack_Camera;

    [Header("Other")]
    public Transform[] Other;

    [Header("Stick")]
    public Transform[] Stick;

    [Header("Material")]
    public Material[] anniu;

    public bool left;
    public bool right;
    [Header("拖动触发")]
    public Transform chatou1;
    public Transform chatou2;

    /// <summary>
    /// Sets instance on wake; instance stays null until some copy wakes, and with several copies
    /// the last to wake replaces it.
    /// </summary>
    void Awake()
    {
        //赋值
        instance = this;
    }
}
