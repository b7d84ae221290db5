/*
 * Holds the scene references the washing-machine task uses: characters, items with their target
 * poses, virtual camera points, paths, UI, trigger objects and materials. It also holds flags that
 * the drag and click scripts change. Awake publishes the component through the static Instance,
 * and the trigger scripts read that field in their own Awake, so this Awake must run first. Awake
 * also overwrites the nine camera fields with children of the object named "Camera All", picked by
 * child index, and adds a new AudioSource that the drag script uses for a voice clip.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
#region 洗衣机内容
public class WashingMachineTaskInfo : MonoBehaviour
{
    public static WashingMachineTaskInfo Instance;

    [Header("Additional items :")]
    [Space(6f)]
    [SerializeField]
    private string Introduce = "额外附加的物品";

    public bool OpenOrCloseDoor = false;
    #region Figures

    [Header("Game Figuers :")]
    [Space(6f)]
    public GameObject figure_DTEZ_v1;
    public GameObject figure_DTEZ_v2;
    public GameObject figure_DTEZ_v3;
    public GameObject figure_DTEZ_end;

    public GameObject figure_WQMM_v1;
    public GameObject figure_WQMM_end;
    public GameObject figuer_Dog;
    #endregion

    #region  Items
    [Header("The four items(xiyiji) :")]
    [Space(6f)]
    public GameObject xiyiji;
    /// <summary>
    /// Items still waiting are children of this object; the click script checks whether exactly two
    /// remain.
    /// </summary>
    public GameObject AllItemStartParent;
    /// <summary>
    /// Dropped items are reparented under this object when they land in the washer.
    /// </summary>
    public GameObject AllItemEndParent;
    [Space(6f)]
    public GameObject xiyiji_Hand;
    public Transform xiyiji_Hand_Pos1;
    public Transform xiyiji_Hand_Pos2;
    #endregion

    #region  Items Move To Target

    [Header("Task Items :")]
    [Space(6f)]
    public GameObject item_yifu_O1;
    /// <summary>
    /// Each *_Pos transform gives the position, rotation and scale that the matching item tweens to
    /// when it is dropped into the washer.
    /// </summary>
    public Transform item_yifu_O1_Pos;

    public GameObject item_yifu_O2;
    public Transform item_yifu_O2_Pos;

    public GameObject item_yifu_O3;
    public Transform item_yifu_O3_Pos;

    public GameObject item_yifu_O4;
    public Transform item_yifu_O4_Pos;

    public GameObject item_wazi;
    public Transform item_wazi_Pos;

    public GameObject item_zuqiu;
    public Transform item_zuqiu_Pos;

    public GameObject item_wanjuche;
    public Transform item_wanjuche_Pos;

    [Space(10f)]
    public GameObject treat_Hand;
    public Transform treat_Hand_Pos;
    public GameObject treat_Ganze;
    public Transform treat_Ganze_Pos;
    public GameObject treat_JJP;
    public Transform treat_JJP_Pos;
    public Transform treat_sbAndjjp_pos;
    public Transform treat_ShabuEnd;
    public Transform treat_JiujingpingEnd;
    public Transform treat_MuBan;

    #endregion

    #region  Virtual Cameras
    [Header("Nine virtual camera position coordinates :")]
    [Space(6f)]
    public Transform camera_Parent;
    public Transform camera_A0;
    public Transform camera_A1;
    public Transform camera_A;
    public Transform camera_B;
    public Transform camera_C;
    public Transform camera_C1;
    public Transform camera_C2;
    public Transform camera_D;
    public Transform camera_E;
    [Header("Deep virtual camera :")]
    [Space(6f)]
    public Transform onlyCamera;

    /// <summary>
    /// Set to true by the click script when it is clicked with exactly two items left to load.
    /// </summary>
    public bool isActiveAni ;
    #endregion

    #region  Path

    [Header("Path All :")]
    [Space(6f)]
    public SplineInfo path_DTEZ_woShi;
    public SplineInfo path_DTEZ_keTing;
    public SplineInfo path_Dog;
    #endregion

    #region UI

    [Header("UI All :")]
    [Space(6f)]
    public Image _Bubble;


    #endregion

    #region  Triggers

    [Header("Trigger Layer :")]
    [Space(6f)]
    public GameObject trigger_XiYiJiTong;
    public GameObject trigger_YaoPing;
    public GameObject trigger_ShaBu;
    public GameObject trigger_xiyijiBtn;
    #endregion

    #region Materials
    [Header("Materials :")]
    [Space(6f)]
    public Material mat_xiyiji_Liang;
    public Material mat_Hand_bruise;
    public Material mat_Hand_normal;
    #endregion

    public GameObject xiyiji_Buttom;
    public GameObject xiyiji_Buttom_bright;
    public Animator ani_woshiDoor;
    public GameObject item_Lanzi;
    public GameObject eff_maoyan;
    public GameObject eff_chudian;
    public Transform hand_Hide;
    public Transform position_WQMM;
    public Transform xiyiji_WanJu;
    public Animator ani_JingChe;
    public Animator ani_ZuQiu;

    /// <summary>
    /// Cleared as soon as the toy car or the ball starts being dragged.
    /// </summary>
    public bool ISqcORjc = true;

    /// <summary>
    /// Hidden the first time any item starts being dragged.
    /// </summary>
    public GameObject guideTouch;
    public GameObject xiyijiTong_Det;

    public AudioSource audioSource;



    private void Awake()
    {

        Instance = this;
        // The children of "Camera All" must be ordered A0, A1, A, B, C, C1, C2, D, E, because each
        // field is assigned by index; a missing object or too few children throws here.
        camera_Parent = GameObject.Find("Camera All").transform;
        camera_A0 = camera_Parent.GetChild(0);
        camera_A1 = camera_Parent.GetChild(1);
        camera_A = camera_Parent.GetChild(2);
        camera_B = camera_Parent.GetChild(3);
        camera_C = camera_Parent.GetChild(4);
        camera_C1 = camera_Parent.GetChild(5);
        camera_C2 = camera_Parent.GetChild(6);
        camera_D = camera_Parent.GetChild(7);
        camera_E = camera_Parent.GetChild(8);

        // A new source is added on every Awake, and it replaces any AudioSource assigned in the
        // Inspector.
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Cleared when the player starts dragging an item.
    /// </summary>
    public bool isActiveTouch = true;

    [Header("拖拽打开洗衣机门")]
    public GameObject dargLeftLayer;
    public GameObject dargRightLayer;
    public GameObject UIHAND;

    public void RemoveComponent(UnityEngine.Object obj)
    {
        // Unity's Destroy takes effect at the end of the current frame, not immediately.
        UnityEngine.Object.Destroy(obj);
    }
}
#endregion
