/*
 * Holds scene references for a task as one shared component: characters, four spline paths with
 * their start and end points, UI images, props, effects, materials, and progress flags. Awake
 * publishes the component through the static Instance and rebinds DaTou by searching the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class RanQiHuoZaiTaskInfo : MonoBehaviour
{
    [HideInInspector]
    public static RanQiHuoZaiTaskInfo Instance;
    public Transform Xiaoming;
    public Transform DaTouTalk;
    /// <summary>
    /// Any value set in the Inspector is replaced in Awake by the scene object named "Datou".
    /// </summary>
    public Transform DaTou;
    //大头头上的帽子
    public Transform DaTouCap;
    public Transform DaToubruise;
    public Transform DaTouRun;
    public Transform Xiaotoubaba;

    [Header("行走轨迹")]
    public SplineInfo splineInfo;
    public Transform startPoint;
    public Transform endPoint;

    public SplineInfo splineInfoBx;
    public Transform startPointBx;
    public Transform endPointBx;

    public SplineInfo xm_splineInfo;
    public Transform xm_startPoint;
    public Transform xm_endPoint;

    public SplineInfo dt_splineInfo;
    public Transform dt_statrPoint;
    public Transform dt_endPoint;

    [Header("UI层")]
    public Image Cookikon;//煮菜状态
    public Image Hand;//手
    public Image Watch;//秒表
    public Image SaveOneself;

    [Header("场景物品")]
    public Transform gate;
    public Transform oilcan;//油瓶
    public Transform targetTran;
    public Transform ranqizaoButton;//打开按钮
    public Transform ranqizaoButton2;//打开按钮
    public Transform zhongbiao;
    public Transform zhongbiaoTarget;
    public Transform youTran;
    [Header("公共变量")]
    public bool islocal;//是否自行到达
    public bool cookOver;//是否完成操作
    public bool taskComplete;//是否完成任务
    public bool isScene1;//是否加载了第一个场景
    public bool isDragEnd;

    [Header("救火场景")] 
    public Transform scene1;
    public Transform scene2;
    public Transform scene3;
    

    [Header("Ui摄像机")]
    public Transform topCamera;
    [Header("位置点")]
    public Transform daoyouPoint;
    public Transform mouthPoint;
    public Transform shibuPoint;
    [Header("锅的特效")]
    public Transform PotEffect;
    public Transform waterEffect;
    public Transform fireEffect;

    public GameObject wallpaper;
    public Material wallpaper_mat;

    public Material  datouerzi_Material;
    public Material  datouerzi_Material_Cook;


    void Awake()
    {
        Instance = this;
        // GameObject.Find only matches active objects; if none is named "Datou", it returns null
        // and reading .transform throws.
        DaTou=GameObject.Find("Datou").transform;
    }

}
