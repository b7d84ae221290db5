/*
 * Holds the scene references shared by the electric-iron task and publishes them through the
 * static Instance, which the drag components read. Most fields are wired in the Inspector. Awake
 * overwrites a few by looking up scene objects by tag and name, and fills the seven camera
 * positions from the CameraPoints children by index. SetToolLayer puts every transform under the
 * fire-fighting tools' parent on layer 11, and RecoverToolLayer moves them back to Default.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElectricIronTaskInfo : MonoBehaviour
{
    /// <summary>
    /// 计时器判断放置工具完毕
    /// </summary>
    public bool putToolGoOk=false;
    /// <summary>
    /// Assigned in Awake. ElectricIronTaskToolDrag reads this static and sets putToolGoOk on it
    /// when a tool reaches the fire collider.
    /// </summary>
    public static ElectricIronTaskInfo Instance;
    public bool isMarch = false;

    public Transform cameraBase;
    public SplineInfo movePositions;
    //运行中的道具物体
    public Transform currentTool;
    //道具的层级
    public Transform[] toolLayers;

    /// <summary>
    /// 触发按钮
    /// </summary>
    public Button mieHuoTanTrigger;
    public Button mieHuoQiTrigger;
    public Button shuiTongTrigger;

    /// <summary>
    /// 人物
    /// </summary>
    [Header("人物预制件")]
    public GameObject DATOU_KTTING;
    public GameObject DATOU_WOSHI;
    public GameObject XIAOMING_KTTING;
    public GameObject DATOU_TANGYIBAN;
    public GameObject DATOU_END;
    public GameObject DATOUBABA_END;

    /// <summary>
    /// 工具组件
    /// </summary>
    [Header("灭火工具3种")]
    public GameObject MIEHUOTAN;
    public GameObject MIEHUOQI;
    public GameObject SHUITONG;

    /// <summary>
    /// 任务物品
    /// </summary>
    [Header("物品:1.气泡 2.电熨斗 3.褶皱的衣服 4.电熨斗插头")]
    public Image bubbleIamge;
    public GameObject electricIron;
    public GameObject drapeClothe;
    public GameObject plug;
    public Transform plugPos;
    /// <summary>
    /// 电熨斗功能组件
    /// </summary>
    [Header("电熨斗功能组件")]
    public GameObject electricIronLamp;
    public Material electricIronMaterial;



    /// <summary>
    /// 摄像机汇总构件
    /// </summary>
    [Header("摄像机集合")]
    public Transform cameraPos_A;
    public Transform cameraPos_B;
    public Transform cameraPos_B1;
    public Transform cameraPos_C;
    public Transform cameraPos_D;
    public Transform cameraPos_E;
    public Transform cameraPos_F;
    public Transform miniCamera;


    /// <summary>
    /// 拖拽灭火工具
    /// </summary>
    [Header("拖拽层(点)")]
    public GameObject drawLayerBase;
    public GameObject yunDouLayer;
    public GameObject clickPointBase;
    public RectTransform uiUitl;
    public RectTransform uiUitlStart;
    public RectTransform uiUitlEnd;
    [Header("3种灭火工具坐标（灭火毯、灭火器、水桶）")]
    public Transform MIEHUOTAN_POINT;
    public Transform MIEHUOQI_POINT;
    public Transform SHUITONG_POINT;

    [Header("手势指示")]
    public RectTransform checkGuideTouch;

    [Header("灭火工具动画播放的坐标")]
    public Transform miehuotan_1Pos;
    public Transform miehuoqi_2Pos;
    public Transform shuitong_3Pos;
    public Transform TRACOLLIDER;

    /// <summary>
    /// 电熨斗特效
    /// </summary>
    [Header("电熨斗特效1、2")]
    public GameObject yunDouEff_01;
    public GameObject yunDouEff_02;

    /// <summary>
    /// 灭火器特效
    /// </summary>
    [Header("灭火器特效")]
    //灭火器效果
    public GameObject mieHuoQiEff;

    /// <summary>
    /// 水桶特效
    /// </summary>
    [Header("水桶特效")]
    public GameObject shuiTongEff;

    /// <summary>
    /// 浓烟特效
    /// </summary>    
    //电熨斗这边的
    [HideInInspector]
    public GameObject baiYanEff;
    //溜光层的
    public GameObject baiYan_keTingEff;

    /// <summary>
    /// 床（还原用）
    /// </summary>
    [HideInInspector]
    public GameObject bed;

    /// <summary>
    /// 触发衣服的几个点
    /// </summary>
    [Header("衣服触发点")]
    public GameObject yiFuPos01;
    public GameObject yiFuPos02;
    public GameObject yiFuPos03;
    [Header("其他")]
    public Texture zhuWo_zang;
    public MeshRenderer zhuWo;

    public GameObject shiZhong;
    
    /// <summary>
    /// 水，最后提起电熨斗关闭，不然会挡住视线
    /// </summary>
    public GameObject shui;
    /// <summary>
    /// 拖拽音效
    /// </summary>
    public AudioSource audioDrag;

    /// <summary>
    /// ElectricIronTaskToolDrag uses ghosts 0, 1 and 2 for buttons Item1, Item2 and Item3, and
    /// reads only entry 0 of the position array.
    /// </summary>
    [Header("拖拽灭火工具")]
    public Transform[] toolDragGhost;//灭火工具实体
    public Transform[] toolDragGhostPos;//灭火工具坐标

    void Awake()
    {
        Instance = this;

        putToolGoOk = false;

        // FindWithTag returns null when no object carries the tag, and .transform would then
        // throw; the camera lookups below depend on this object.
        cameraBase = GameObject.FindWithTag("CameraPoints").transform;

        //备用
        baiYanEff = GameObject.Find("TangYiBan").transform.GetChild(0).gameObject;
        // The lookup is by name, so renaming the bed in the scene leaves this null.
        bed = GameObject.Find("Home_Dachuang01");

        #region 摄像机获取
        // Child order under CameraPoints sets the mapping: children 0 to 6 become A, B, B1, C, D,
        // E and F. Reordering the hierarchy changes which transform each name holds.
        cameraPos_A = cameraBase.GetChild(0);
        cameraPos_B = cameraBase.GetChild(1);
        cameraPos_B1 = cameraBase.GetChild(2);
        cameraPos_C = cameraBase.GetChild(3);
        cameraPos_D = cameraBase.GetChild(4);
        cameraPos_E = cameraBase.GetChild(5);
        cameraPos_F = cameraBase.GetChild(6);
        #endregion

        //拖拽手势指示
        
        checkGuideTouch.pivot = new Vector2(2.16f, 1.44f);

        // Replaces any Inspector value of zhuWo with the MeshRenderer of the object named
        // Home_Qiang_Zhuwo. Find returns null when no active object has that name, and
        // GetComponent would then throw.
        zhuWo = GameObject.Find("Home_Qiang_Zhuwo").GetComponent<MeshRenderer>();
    }
    /// <summary>
    /// 设置灭火工具层
    /// </summary>
    public void SetToolLayer()
    {
        //设置灭火工具层级
        toolLayers = MIEHUOTAN.transform.parent.GetComponentsInChildren<Transform>();
        // GetComponentsInChildren includes the parent itself and inactive children are skipped, so
        // toolLayers is rebuilt on each call with the parent and its active descendants.
        for (int i = 0; i < toolLayers.Length; i++)
        {
            // Layer 11 is a fixed index; ElectricIronTaskToolDrag passes the same number when a
            // drag begins.
            toolLayers[i].gameObject.layer= 11;
        }
    }
    /// <summary>
    /// 恢复灭火工具层
    /// </summary>
    public void RecoverToolLayer()
    {
        toolLayers = MIEHUOTAN.transform.parent.GetComponentsInChildren<Transform>();
        for (int i = 0; i < toolLayers.Length; i++)
        {
            // NameToLayer("Default") gives 0, the same layer ElectricIronTaskToolDrag uses when a
            // drag ends.
            toolLayers[i].gameObject.layer = LayerMask.NameToLayer("Default");
        }
    }
}
