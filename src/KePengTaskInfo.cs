/*
 * Holds the Inspector-assigned scene references for the KePeng story task: cameras, timelines,
 * characters, props, drag layers, shadow pieces and guide hands. The single live component is
 * exposed through a static Instance set in Awake. Awake also fills CAMERAS from the children of
 * the scene object named CAMERA1, in child order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;

public class KePengTaskInfo : MonoBehaviour
{

    /// <summary>
    /// Points at the most recently awakened component, since each Awake overwrites it.
    /// </summary>
    public static KePengTaskInfo Instance;

    [Header("TimeLineStroy:")]
    //摄像机
    public Camera onlyCamera;
    //时间轴
    public PlayableDirector timeLine_02; //第五 第六步
    public PlayableDirector timeLine_03; //第八 第九步
    //空对象
    public Transform gameObjNull;
    //渲染相机
    public Transform DepthCamera;

    [Header("大头儿子")]
    //大头儿子
    public GameObject player_DTEZ;
    public GameObject player_EndDTEZ;
    //路径组件
    [Header("大头儿子旋转角度与最终移动位置点")]
    public Transform pathRotate;
    public Transform pathEndMove;

    [Header("剧情A触发层")]
    //吊头儿子所在层
    public GameObject trigger_Up;
    public GameObject trigger_Down;

    [Header("第一剧情操作物品")]
    //抽屉
    public Animator good_ChouTi;
    public Transform good_Hand01;
    public Transform good_Hand02;
    public GameObject good_CtHand;

    [Header("挂钉的End位置")]
    //挂钉的位置
    public Transform guaDing_EndUp;
    public Transform guaDing_EndDown;
    public GameObject guaDingGroup;
    public GameObject[] dragGuaDings;

    [Header("挂钉拖拽层")]
    //节操拖拽挂钉的层
    public GameObject dragGuaDingLayer;
    public GameObject dragGuaDingUp;
    public GameObject dragGuaDingDown;

    [Header("挂钉虚影")]
    //节操挂钉虚影
    public GameObject xuYing;

    [Header("引导手势")]
    //教学的手势
    public GameObject hand_Up;
    public GameObject hand_Down;

    public GameObject er_FangZhuangDainAll;
    public GameObject er_XuYingZhuoDian;
    public GameObject[] er_TriAll;

    [Header("剧情三大头儿子")]
    //大头儿子
    public GameObject san_DTEZ;

    //三使用物品
    [Header("剧情三使用物品")]
    public GameObject san_SaoBa_01;
    public GameObject san_SaoBa_02;
    public GameObject san_BoJi;
    public GameObject san_BoJiSuiPian;
    public GameObject san_BoJiSuiPian_2;

    //拖拽对象
    [Header("剧情三拖拽层")]
    public GameObject san_DragBegin;
    public GameObject san_DragEnd;
    public GameObject san_DragLayer;

    //### 任务名字
    [Space(20f)]
    public string TaskNameA = "剧情A：抽屉夹手";

    [Header("摄像机组")]
    // 6个摄像机镜头用于 故事
    public Transform[] CAMERAS = new Transform[6];


    private void Awake()
    {
        Instance = this;

        // GameObject.Find returns null when no active object named CAMERA1 exists, so the scene
        // must contain one or reading transform throws.
        Transform fuTr = GameObject.Find("CAMERA1").transform;

        // Entry i becomes child i, so a CAMERA1 with fewer than six children leaves the later
        // entries as they were assigned in the Inspector.
        for (int i = 0; i < fuTr.childCount; i++)
        {
            CAMERAS[i] = fuTr.GetChild(i);
        }

    }
}
