/*
 * Holds inspector-assigned scene references (item, person, point and effect transforms, spline
 * paths, camera, UI and materials) for a boiled-water scald task, and exposes the component
 * through a static Instance.
 */
using UnityEngine;

public class BoiledWaterScaldTaskInfo : MonoBehaviour {
    /// <summary>
    /// Null until Awake runs; if several copies exist, the last one to wake replaces the earlier
    /// value.
    /// </summary>
    public static BoiledWaterScaldTaskInfo Instance;

    public Transform[] CameraPoint;
    [Header("Goods")]
    public Transform[] diminish_inflammation;
    public Transform[] boil_water;
    public Transform[] the_thermometer;
    public Transform[] the_container;
    public Transform[] other_items;
    public Transform[] fetch_water;
    [Header("Human")]
    public Transform[] human;

    [Header("Point")]
    public Transform[] point;

    [Header("Rule")]
    public SplineInfo[] walk_the_rule;


    [Header("effects")]
    public Transform[] effects;

    [Header("TopCamera")]
    public Transform topcamera;
    [Header("UI")]
    public Transform background;
    public Transform Diminish;
    public Transform boxplane;
    public Transform ranqizao_Button;

    [Header("Material")]
    public Material[] hand_Material;
    public Material[] dianshuihui_mat;
    void Awake() {
        // Assigned in Awake, so other scripts should read it in Start or later.
        Instance = this;
    }
}
