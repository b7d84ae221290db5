/*
 * Scene singleton holding the inspector references shared by the candle-fire drag scripts.
 * Instance is set in Awake, so scripts that read it in their own Awake, such as
 * CandleFiresTaskDrag, need this object to wake first. Awake also overrides the camera points from
 * the object tagged CameraPoints, which must exist and have at least six children.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

/// <summary>
/// 任务数据存储类
/// </summary>
public class CandleFiresTaskInfo : MonoBehaviour
{
    #region 单列模式 通过平行空间获取
    public static CandleFiresTaskInfo Instance;
    #endregion
    /// <summary>
    /// Set true by the drag handlers whenever a tool is applied; nothing here resets it.
    /// </summary>
    [HideInInspector]
    public bool isPutOk = false;
    /// <summary>
    /// Set true once the mask reaches _fangyanLayer.
    /// </summary>
    public bool isClodeEff = false;
    [Header("Game-Player：")]
    public GameObject DATOU_CIWO;
    public GameObject DATOU_END;
    public GameObject DATOU_BABA;

    public GameObject DATOU_HUO;
    public GameObject DATOU_HUO_RUN;
    public GameObject DATOU_PAZHE;
    [Header("警车物品")]
    public GameObject jingChe_Luan;
    public GameObject jingChe;
    [Header("灭火工具：")]
    public Transform _ShuiTong;
    public Transform _MieHuoQi;
    public Transform _FangYanMianJu;
    [Header("Game-Tool：")]
    public GameObject _laZhu;
    public GameObject _daHuoJi;

    [Header("Special-Effects：")]

    public GameObject _lazhuEff;
    public GameObject _dahuojiEff;
    public GameObject _changEff;
    public GameObject _chuangBian_Eff;
    public GameObject _fangDingNongYan_Eff;
    public GameObject shuitong_Eff;
    public GameObject miehuoqi_Eff;
    public GameObject heiYan_Eff;

    [Header("固定Point：")]
    public Transform lazhu_fixedPoint;
    public Transform lazhu_EndFixe;
    public Transform dahuoji_fixedPoint;
    public Transform dahuojiEnd_fixedPoint;
    public Transform dahuojiEnd_dianHuo;
    public Transform shuitong_fixedPoint;
    public Transform miehuoqi_fixedPoint;
    public Transform fangyanmianju_fixedPoint;

    [Header("摄像机位置：")]
    public Transform camera_A;
    public Transform camera_B;
    public Transform camera_B1;
    public Transform camera_B2;
    public Transform camera_C;
    public Transform camera_D;
    public Transform onlyCamera;
    [Header("Toolbar-UI")]
    public RectTransform toolUI;
    public RectTransform startPoint;
    public RectTransform endPoint;

    public Transform[] putTool;

    [Header("Toolbar-ButtomOption")]
    public Button tool_shuitong;
    public Button tool_miehuoqi;
    public Button tool_fangyanmianju;

    /// <summary>
    /// Targets _OnSetDrag tweens the bucket and extinguisher to while their effect plays.
    /// </summary>
    [Header("灭火工具停留点")]
    public Transform tool_STPos;
    public Transform tool_MSQPos;
    public Transform tool_FYMJPos;


    [Header("材质")]
    public Material beiZiMaterial;
    public Material jingCheMaterial;
    public Material jingCheMaterial_liang;

    public Material diMianMaterial_an;
    public Material qiangMian_an;
    public Material chuangTouGui_an;

    public Material diMianMaterial_liang;
    public Material qiangMian_liang;
    public Material chuangTouGui_liang;
    public GameObject beiZiObj;
    public GameObject jingCheObj;
    public GameObject diMian;
    public GameObject qiangMian;
    public Transform chuangTouGui;
    public GameObject _bubbleUI;
    public GameObject _dianLaZhuChuFa;

    public GameObject _laZhuDraw;
    public GameObject _laZhuDraw_2;
    public GameObject _laZhuDraw_3;
    /// <summary>
    /// Both are matched by name against raycast hits, and the drag scripts switch their layers.
    /// </summary>
    public GameObject _toolStayLayer;
    public GameObject _fangyanLayer;
    public GameObject _shui;
    /// <summary>
    /// Children 0 and 2 of spline_Path1 are the start and end of DATOU_HUO's walk; child 2 of
    /// spline_Path2 is where DATOU_HUO_RUN goes.
    /// </summary>
    public SplineInfo spline_Path1;
    public SplineInfo spline_Path2;
    public GameObject obj_DTEZ_Ha;
    public GameObject obj_DTEZ;
    public GameObject guideTouch;

    /// <summary>
    /// Where each tool is placed when a drag begins, for Item1, Item2 and Item3 in that order.
    /// </summary>
    [Header("拖拽点")]
    public GameObject darg_STPoint;
    public GameObject darg_MHQPoint;
    public GameObject darg_FYMJPoint;

    /// <summary>
    /// Scene tools moved by the drags; _OnSetLayer reaches only two levels beneath each.
    /// </summary>
    public Transform drag_ST;
    public Transform drag_MHQ;
    public Transform drag_FYMJ;

    [Header("ELSE：")]
    public string ELSE = "其它选项";

    void Awake()
    {
        #region 单列模式赋值
        Instance = this;
        #endregion
        // Child order is fixed: 0 to 5 become A, B, B1, B2, C and D, replacing inspector values.
        Transform camera_points = GameObject.FindWithTag("CameraPoints").transform;
        camera_A = camera_points.GetChild(0);
        camera_B = camera_points.GetChild(1);
        camera_B1 = camera_points.GetChild(2);
        camera_B2 = camera_points.GetChild(3);
        camera_C = camera_points.GetChild(4);
        camera_D = camera_points.GetChild(5);
    }

}
