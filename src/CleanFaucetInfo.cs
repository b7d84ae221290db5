/*
 * Inspector data holder for the washbasin task, exposed through the static instance set in Awake;
 * the last instance to wake replaces any earlier one.
 */
using UnityEngine;

/// <summary>
///  @模块   : 洗手台
///  @注释   : 数据信息
/// </summary>
public class CleanFaucetInfo : MonoBehaviour
{
    public static CleanFaucetInfo instance;

    [Header("Camera")]
    public Transform[] CameraInfo;

    [Header("Character")]
    public Transform[] Character;

    [Header("Goods")]
    public Transform[] Goods;

    [Header("Germ")]
    public Transform[] Germ;
    public Material Germ_Material;

    [Header("Other")]
    public Transform Other;
    [Header("Path")]
    public SplineInfo Path;
    public Transform ToiletButton;

    [Header("effects")]
    public Transform matong_effects;
    public Transform global_effects;
    public GameObject handGesture;


    [Header("BoxPlane")]
    public Transform[] BoxPlane;//0 本来位置   1 放下桶时移动位置

    [Header("Setting")]
    public float WalkSpeed = 0.5f;
    public int CameraMoveTime = 2;
    /// <summary>
    /// These ranges only clamp inspector edits; code can still assign values outside 1 to 100 and 0
    /// to 1.
    /// </summary>
    [Range(1, 100)]
    public int scrubLengthPercent = 5;
    [Range(0, 1f)]
    public float scrubPercent = 0.9f;

    

    void Awake()
    {
        instance = this;
    }

   
}
