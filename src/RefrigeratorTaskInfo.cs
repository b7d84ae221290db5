/*
 * Gathers the scene references that the refrigerator task needs and exposes them through a static
 * Instance. Awake sets Instance. It then fills the five cameras by finding objects named "CameraA"
 * to "CameraE", which overwrites any values set in the Inspector, and adds a new AudioSource to
 * Player_BigHead_Side. RefrigeratorTaskDraw reads Instance and bigHeadAudio in its own Awake, so
 * this Awake must run first.
 */
using UnityEngine;
public class RefrigeratorTaskInfo : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so if more than one instance exists, the last one to wake wins.
    /// </summary>
    public static RefrigeratorTaskInfo Instance;
    /// <summary>
    /// RefrigeratorTaskDraw sets this to true 2.5 after the character's walk-away move begins.
    /// </summary>
    public bool isRemoveLens;
    #region 角色信息
    public AudioSource bigHeadAudio;
    //大头儿子
    [Header("大头儿子 - 集合")]
    public GameObject Player_BigHead_Inside;
    public GameObject Player_BigHead_Inside2;
    public GameObject Player_BigHead_Outside;
    public GameObject Player_BigHead_Side;
    public GameObject Player_BigHead_End;
    public GameObject Player_BigHead_BaBa;
    #endregion
    #region 冷饮物品
    [Header("冷饮物品")]
    public Transform[] coolers;
    #endregion

    #region 冷饮物品原始坐标
    [Header("冷饮物品原始坐标")]
    public Transform[] cooler_Pos;
    #endregion

    #region 控制物件集
    [Header("控制物件集")]
    //冰箱
    public Transform dianBingXiang;
    //门
    public Transform roomDoor;
    //窗
    public Transform window;
    //时钟
    public GameObject horologe;
    #endregion

    #region 摄像机集合
    [Header("仅深度摄像机")]
    public Camera onlyCamera;
    [Header("冰箱抽屉")]
    /// <summary>
    /// 被拉出来的物体---冰箱抽屉
    /// </summary>
    public Transform bX_DChouTi;
    public Transform bX_XChouTi;
    /// <summary>
    /// Slot set 1 is used when the D drawer is placed first, and set 2 when the X drawer is placed
    /// first.
    /// </summary>
    [Header("冰箱抽屉放置位置1")]
    public Transform bX1_DChouTi_Pos1;
    public Transform bX1_XChouTi_Pos2;
    [Header("冰箱抽屉放置位置2")]
    public Transform bX2_DChouTi_Pos1;
    public Transform bX2_XChouTi_Pos2;

    [Header("摄像机集合")]

    public Camera _cameraA;
    public Camera _cameraB;
    public Camera _cameraC;
    public Camera _cameraD;
    public Camera _cameraE;

    #endregion

    #region BigHead 手中冷饮位置
    [Header("BigHead手中冷饮位置")]
    public Transform coor_BGPos;
    public Transform coor_YLPos;
    public Transform coor_BQLPos;
    #endregion

    #region UI显示
    [Header("UI显示")]
    /// <summary>
    /// 大头儿子对话框
    /// </summary>
    public GameObject bubble_B;
   
    /// <summary>
    /// 手势对象
    /// </summary>
    public GameObject handGesture;

    public GameObject bingGun_Inc;
    public GameObject bingQiLin_Inc;
    public GameObject yinLiao_Fll;
    public GameObject yinLiao_Inc;
    public Transform CoorHand;
    
    #endregion

    #region 其他
    [Header("其它")]
    public SplineInfo Path_Point;
    public SplineInfo Path_Point_BX;
    public SplineInfo Path_Point_BX2;
    /// <summary>
    /// 冷饮触发
    /// </summary>
    public GameObject coor_Trigger;

    /// <summary>
    /// 冰箱触发
    /// </summary>
    public GameObject bx_Trigger;

    /// <summary>
    /// 冰箱抽屉触发
    /// </summary>
    public GameObject bxct_01;
    public GameObject bxct_02;
    public GameObject bx_OpenTrigger;
    public Material mat_BingShuang;

    public GameObject shaFa;
    /// <summary>
    /// This starts true and is cleared when a drawer drag begins during the drawer stage.
    /// </summary>
    public bool BX_CHOUTI=true;
    public GameObject bx_ChouTiAni;
    public GameObject chouti_Active;
    #endregion
    void Awake()
    {
        Instance = this;

        // If any camera object is missing, GameObject.Find returns null and GetComponent then
        // throws a NullReferenceException.
        _cameraA = GameObject.Find("CameraA").GetComponent<Camera>();
        _cameraB = GameObject.Find("CameraB").GetComponent<Camera>();
        _cameraC = GameObject.Find("CameraC").GetComponent<Camera>();
        _cameraD = GameObject.Find("CameraD").GetComponent<Camera>();
        _cameraE = GameObject.Find("CameraE").GetComponent<Camera>();
        // This creates the AudioSource at runtime; any value assigned in the Inspector is
        // replaced.
        bigHeadAudio = Player_BigHead_Side.AddComponent<AudioSource>();
    }
}
