/*
 * Acts as the scene-information singleton for the quilt-folding game: Awake publishes the
 * component through the static Instance and looks up the sleeping character and the alarm-clock
 * animator by scene object name. The other fields are inspector references to character states,
 * guide-hand anchors, fold areas and tools that the game reads through Instance. Each of the three
 * CreateGesturePoint methods replaces gesturePoint with a new dictionary holding one start-to-end
 * anchor pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class FoldQuiltClothTaskInfo : MonoBehaviour
{
    [HideInInspector]
    public static FoldQuiltClothTaskInfo Instance;//自身单例
   
    public Animator clockAni;//闹钟

    [Header("Big Head Son 的四种状态")]
    public Transform DTEZ_Sleep;
    public Transform DTEZ_Wake;
    public Transform DTEZ_PaveflatBZ;
    public Transform DTEZ_Tidy;
    public GameObject DTEZ_Wake_2;
    public GameObject DTEZ_Wake_3;

    [Header("场景组件")]

    public GameObject bigHeadSon;//大头儿子

    public CheckGuideTouch checkGuideTouch;

    public GameObject pillowObj;//枕头

    [Header("铺被子指示手势位置坐标")]
    public Transform point01;
    public Transform point02;
    public Transform point03;
    public Transform point04;
    public Transform point05;
    public Transform point06;


    [Header("铺被子指示手势位置坐标")]
    public Transform orderPoint01;
    public Transform orderPoint02;
    public Transform orderPoint03;
    public Transform orderPoint04;


    [Header("被子最终位置")]
    public Transform finalLocation;//被子最终位置

    [HideInInspector]
    public Dictionary<Transform, Transform> gesturePoint;//被子点帮

    public GameObject starPrafab;//成功获得奖励的星星

    [HideInInspector]
    public bool isUp;//折叠方式


    [Header("工具组件")]

    public Transform onlyCanera;//正视摄像机

    public Transform rotatePos;//被子旋转角度位置

    public Transform pillowPos;//枕头旋转角度位置

    public GameObject hand;//手势

    [Header("放置枕头指导手势位置")]
    public Transform P01_pointer;//枕头指导位置
    public Transform P02_pointer;//枕头指导位置

    [Header("被子点击点")]
    public Transform quiltPoint_01;//被子折叠点01
    public Transform quiltPoint_02;//被子折叠点02
    public Transform quiltPoint_03;//被子折叠点03
    public UnityEngine.UI.Image quiltPonitHand;//被子折叠点手势
    public GameObject miniStar;//小星星滑片

    [Header("折叠被子（竖）操作区域")]
    public Transform prentObj;//区域父节点
    public Transform erectArea_01;//区域01
    public Transform erectArea_02;//区域02
    public Transform erectArea_03;//区域03
    public Transform erectArea_04;//区域04

    [Header("折叠被子（横）操作区域")]
    public Transform acrossArea_01;//区域01
    public Transform acrossArea_02;//区域02
    public Transform acrossArea_03;//区域03
    public Transform acrossArea_04;//区域04



    void Awake()
    {
        // Each Awake overwrites Instance, so if several copies exist, the last one to wake is the
        // one used.
        Instance = this;
        // GameObject.Find searches only active objects and returns null when nothing matches, so
        // both named objects must be active in the scene or these lines throw; the found values
        // replace whatever the inspector assigned.
        DTEZ_Sleep = UnityEngine.GameObject.Find("DaTouErZiShuiJiao_ShuiJiao").transform;


        clockAni = UnityEngine.GameObject.Find("NaoZhong (1)").GetComponent<Animator>();
    }

    public void CreateGesturePoint1()
    {
        // A new dictionary on every call drops any earlier pair, so gesturePoint holds exactly one
        // entry, here point01 mapped to point02, just as the other two methods map point03 to
        // point04 and point05 to point06.
        gesturePoint = new Dictionary<Transform, Transform>();
        gesturePoint.Add(point01, point02);
    }

    public void CreateGesturePoint2()
    {
        gesturePoint = new Dictionary<Transform, Transform>();
         gesturePoint.Add(point03, point04);
    }

    public void CreateGesturePoint3()
    {
        gesturePoint = new Dictionary<Transform, Transform>();
        gesturePoint.Add(point05, point06);
    }
}
