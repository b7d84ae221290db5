/*
 * Holds scene references and shared state for the laundry task in a singleton that the drag
 * scripts read and write. Awake publishes the instance, gathers every child of "Camera-All" into
 * good_Cameras and looks up the house door animator by its path. IsSingleGood and IsOverallGood
 * select how drag scripts handle drops. _index counts filed garments, and the xiyiji/kep fields
 * record the machine objects picked after a basket drop. ScaleZoom highlights a basket and makes
 * its trigger raycast-visible during a drag.
 */
using UnityEngine;

/// <summary>
/// No shown code uses these values as indexes; tint is 3, and 2 is left unassigned.
/// </summary>
public enum LanZiNumber
{
    briefs=0, 
    dark=1, 
    tint=3
}

public class DoTheLaundryTaskInfo : MonoBehaviour {
    
    /// <summary>
    /// Set in Awake; other scripts cache it in their own Awake.
    /// </summary>
    public static DoTheLaundryTaskInfo Instance;
    #region===>脚本方法使用
    [HideInInspector]public bool IsSingleGood;//是否拖拽一次一件衣服的方式准备进入洗衣机
    [HideInInspector]public bool IsOverallGood;//是否拖拽至洗衣机然后进入洗衣机的方式
    /// <summary>
    /// Raised by one each time a dragged garment matches a slot in currentDrawGoods.
    /// </summary>
    [HideInInspector]public int _index;//计数
    [HideInInspector]public Transform parentCameras;
    /// <summary>
    /// Set on a whole-basket drop to an entry from xyj_YiFuGroup[3..5].
    /// </summary>
    [HideInInspector]public GameObject xiyijiDragObj_J;
    /// <summary>
    /// Set on a whole-basket drop to an entry from xyj_YiFuGroup[0..2].
    /// </summary>
    [HideInInspector]public GameObject xiyijiDragObj_Z;
    /// <summary>
    /// Object of the basket animator for the category just dropped into the machine.
    /// </summary>
    [HideInInspector]public GameObject kep;
    [HideInInspector]public GameObject xiyijiTrigger;//洗衣机里所要存放的衣服的触发
    #endregion

    #region===>数据
    [Header("Game Players：")]
    [Space(6)]
    public GameObject figuer_WQMM;
    public GameObject figuer_DTEZ_KT;
    public GameObject figuer_DTEZ_Story;
    public GameObject figuer_DTEZ_YT;

    [Header("Figure All Movement Path Setting：")]
    [Space(6)]
    public SplineInfo path_WQMM, path_DTEZ, path_WQMM_2, path_DTEZ_2;

    [Header("Control Goods Animator：")]
    [Space(6)]
    public Animator ani_roomDoor;//场景门
    public Animator ani_Xiyiji;//洗衣机门
    public Animator ani_XiyijiCloth;//-->洗衣机衣服
    public Animator good_LanZi_nk;//-->内裤
    public Animator good_LanZi_qs;//-->浅色
    public Animator good_LanZi_ss;//-->深色

    [Header("洗衣机内衣服之间对应位置对象信息：")]
    [Space(6)]
    public GameObject[] xyj_YiFuGroup;
    [Header("篮子内的衣服之间对应位置对象信息：")]
    [Space(6)]
    public GameObject[] lz_YiFuGroup;

    [Header("Goods All：")]
    [Space(6)]
    public Transform good_xiyifen;
    public Transform good_xiyifenBox;
    public Transform good_xiyijiButtom;
    public Transform good_xiyiji_Old;
    /// <summary>
    /// Replaced in Awake by the children of "Camera-All", so values set in the Inspector are
    /// discarded.
    /// </summary>
    public Transform[] good_Cameras;
    public Transform good_YTYG;//阳台眼罩
    public Transform good_LYJ;
    [Header("单件衣服操作位置信息：")]
    [Space(6)]
    public GameObject[] currentDrawGoods;

    [Space(10)]
    public GameObject[] targetPointGoods;

    [Header("Deep virtual camera：")]
    [Space(6)]
    public Camera onlyCamera;

    [Header("Trigger All Control：")]
    [Space(6)]
    public GameObject tri_Neiku;//内裤
    public GameObject tri_Shense;
    public GameObject tri_Qianse;//浅色
    public GameObject tri_XIJ;//洗衣机
    public GameObject tri_XYJ_Star, tri_XYJ_Pivot, tri_XYJ_Xyf;
    [Header("Trigger LYJ All Control：")]
    [Space(6)]
    public GameObject[] tri_LYJGroup;

    [Header("Material - ALL：")]
    [Space(6)]
    public Material mat_xyjButtom_an;
    public Material mat_xyjButtom_liang;
    [Header("Point-All：")]
    [Space(6)]
    public Transform[] point_ALL;

    [Header("SpecialEffects-All：")]
    [Space(6)]
    public GameObject eff_xiyifen;//洗衣会在滚动的时候出现特效

    [Header("晾衣架衣服Group：")]
    [Space(6)]
    public GameObject[] LYJ_YF_Group, LYJ_LanZiYF_Group;

    [Header("阳台衣服缩放旋转位置信息：")]
    public Transform[] lyj_Zools;

    [Header("UI")]
    public Transform[] slideTouchs;

    [Space(12)]
    public GameObject yangtai_LanziA, yangtai_LanziB, yangtai_LanziC;

	public SplineInfo wqmm_Path;
	public GameObject viveCamera_A1,viveCamera_B;
	public Transform viveCameraA1_DTEZ;
	public GameObject xiyiji_Water;
    #endregion

    #region===>数据细节优化
    [Header("细节优化添加的内容")] 
    public EventInterface xiYi_supplies;

	public Animator xiYiYe;
	public GameObject eff_xiYiYe;
	public Animator xiyiji_Door, houseDoor;
    public Transform soccer;

    public GameObject bubbleLaundry, awardStart;

    [Header("拖拽开关门")] 
    public GameObject dragLeftLayer;

    public GameObject dragRightLayer;
    [Header("拖拽开关门")] public GameObject touch;

    #endregion
    [HideInInspector] public bool allowDrag=true;

    void Awake()
    {
        Instance = this;
        // GameObject.Find returns null when no active object has this name, in which case reading
        // .transform throws.
        parentCameras = GameObject.Find("Camera-All").transform;
        
        // Sized to the current child count, so cameras added later are not included.
        good_Cameras=new Transform[parentCameras.childCount];
        for (int i = 0; i < parentCameras.childCount; i++)
        {
            good_Cameras[i] = parentCameras.GetChild(i);
        }
    
        houseDoor = GameObject.Find("HomeScene/Keting/Home_Damen01 (1)").GetComponent<Animator>();
    }
    /// <summary>
    /// Plays "LanZi@HuXi" on the category's basket animator and moves its trigger to layer 12; any
    /// other enum value does nothing.
    /// </summary>
    public void ScaleZoom(LanZiNumber lanzi, bool isClip = false)
    {
        switch (lanzi)
        {
            case LanZiNumber.briefs:
                good_LanZi_nk.Play("LanZi@HuXi");
                tri_Neiku.layer = 12;
                break;
            case LanZiNumber.dark:
                good_LanZi_ss.Play("LanZi@HuXi");
                tri_Shense.layer = 12;
                break;
            case LanZiNumber.tint:
                good_LanZi_qs.Play("LanZi@HuXi");
                tri_Qianse.layer = 12;
                break;
        }
    }

    /// <summary>
    /// Destroys only the given AudioSource component, not its GameObject.
    /// </summary>
    public void _OnDestroy(AudioSource obj)
    {
        Destroy(obj);
    }
}
