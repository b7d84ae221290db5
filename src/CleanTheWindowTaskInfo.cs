/*
 * Holds Inspector-assigned scene references (transforms, spline paths, a prefab, a camera and a
 * few flags) and exposes the most recently awakened component through the static instance field.
 */
using UnityEngine;
using LuaFramework;

public class CleanTheWindowTaskInfo : MonoBehaviour {

    [HideInInspector]
    public static CleanTheWindowTaskInfo instance;

    public Animator DaTouAni;
    public Transform woniu;

    [Header("点位")]
    public Transform startPoint;
    public Transform endPoint;

    public Transform woniustart;
    public Transform woniuend;
    public GameObject starPrafab;
    [Header("工具组件")]
    [Header("大头儿子")]
    public Transform daTou;
    public Transform zhuanshen;

    public Transform mianxiangshexiangji;
    public Transform mianxiangshexiangji2;
    [Header("行走轨迹")]
    public SplineInfo splineinfo1;
    public SplineInfo splineinfo2;
    [Header("任务物品")]
    public Transform[] mopHeadTranArr;
    public Transform[] stainArr;
    public Transform dirtyArea;
    public Transform Hand;
    public Transform mopTran;
    [Header("物品的位置")]
    public Transform penhuposition;
    public Transform maojinpositon;
    public Transform penhupenshuiposition;
    public Transform penhuOut;
    [Header("相机")]
    public Camera topCamera;
    public Transform wuziquyu;
    public Transform wuziquyu1;
    public bool islocal = false;
    public Vector3 shuihuTrs;
    public bool penhuover;
    void Awake()
    {
        // Any later component that awakes overwrites instance, so only one of these should be live
        // in a scene.
        instance = this;
        // This replaces whatever daTou was set to in the Inspector, so the scene must hold an
        // active object named DaTou when this component awakes.
        daTou = GameObject.Find("DaTou").transform;
    }

}
