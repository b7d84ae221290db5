/*
 * Holds the scene references for the fridge food-sorting game and exposes them through a static
 * Instance set in Awake, which the drag handler reads in its Start. Besides the inspector slots,
 * it defines the FoodKind enum and name constants for the cart layers, fridge layers and cart item
 * nodes.
 */
using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// Feature:整理食物 - 冰箱面板交互(信息记录类)
/// </summary>

public class FoodFinishingInfo : MonoBehaviour
{
    //播放动画的随机数
    [HideInInspector]
    public static int indexRandom;
    [HeaderAttribute("人物")]
    public Animator DTEZ_C;


    [HeaderAttribute("剧情片段")]
    public PlayableDirector stroy_01;
    public PlayableDirector stroy_02;
    public PlayableDirector stroy_03;

    /// <summary>
    /// A missed drop picks one of the first three entries at random, so at least three are needed.
    /// </summary>
    [HeaderAttribute("食品回归原始点")]
    public Transform[] birthPoints;


    [HeaderAttribute("剧情摄像机")]
    public GameObject onlyCamera;

    [HeaderAttribute("仅深度摄像机")]
    public GameObject depthCamera;
 
    
    //分类游戏物体集合
    [HeaderAttribute("小推车里的食品分类集合")]
    public GameObject[] _ShuiGuos;
    public GameObject[] _LengCangs;
    public GameObject[] _TiaoLiaos;
    public GameObject[] _ShuCais;

    //冰箱里的分类集合
    [HeaderAttribute("冰箱里的食品分类集合")]
    public GameObject[] _BxShuiGuos;
    /// <summary>
    /// Each fridge group must hold an object named like every cart item of its kind, since a
    /// successful drop shows the same-named entry.
    /// </summary>
    public GameObject[] _BxLengCangs;
    public GameObject[] _BxTiaoLiaos;
    public GameObject[] _BxShuCais;
    [HeaderAttribute("镜头C交互物品")]
    public GameObject viveCCamera;

    //拖拽时物体变亮的层
    [HeaderAttribute("拖拽层集合")]
    public GameObject[] layerDrag;
    /// <summary>
    /// Each group's animator plays "hx" while an item is dragged and "Default" after; the chilled
    /// group uses the last three, one per sub-kind.
    /// </summary>
    [HeaderAttribute("食物提示呼吸动画")]
    //食物提示呼吸动画
    public Animator ani_ShuiGuo;
    public Animator ani_TiaoLiao;
    public Animator ani_ShuCai;
    public Animator ani_XingChang;
    public Animator ani_Niunai;
    public Animator ani_JiDan;
   
    [HeaderAttribute("其他")]
    //食品集合父物体
    public Transform foodGather;
    public GameObject dolly;//小推车
    public Animator refrigerator;//冰箱Animator
    /// <summary>
    /// Plays "chugui@kai" when a seasoning drag begins and "chugui@guan" after every drop.
    /// </summary>
    public Animator cabinet;//小推车Animator
    public GameObject startEff;//开始特效
    public GameObject shiwuOK;//收纳物品的完成特效
    public GameObject dragLayer;
    public static FoodFinishingInfo Instance=null;

    //小推车层 命名
    public const string n_ShuiGuoLayer = "ShuiGuoLayer";
    /// <summary>
    /// The drag handler compares the dragged layer's name against this literal to choose its
    /// three-child path.
    /// </summary>
    public const string n_LengCangLayer = "LengCangLayer";
    public const string n_TiaoLiaoLayer = "TiaoLiaoLayer";
    public const string n_ShuCaiLayer = "ShuCaiLayer";
    //冰箱层 命名
    public const string n_LengCangGui_1Layer = "LengCangGui-1Layer";
    public const string n_LengCangGui_2Layer = "LengCangGui-2Layer";
    
    //小推车物品节点 命名
    public const string n_Shuiguo = "Shuiguo";
    public const string n_LengCang = "Lengcang";
    /// <summary>
    /// n_ShuCai holds "Tiaoliao" and n_TiaoLiao holds "Shucai"; the drag handler's kind mapping
    /// pairs them the same way.
    /// </summary>
    public const string n_ShuCai = "Tiaoliao";
    public const string n_TiaoLiao = "Shucai";
    void Awake()
    {
        Instance = this;
    }

    public enum FoodKind
    {
        /// <summary>
        /// As the first member, e_NullKind has the value 0 and is the default of an unset FoodKind
        /// field.
        /// </summary>
        e_NullKind,
        e_ShuiGuo,
        e_LengCang,
        e_TiaoLiao,
        e_ShuCai,

    }



}
