/*
 * Looks up the project's named layers once, when the class is first used, and keeps each index
 * with its single-bit mask for raycasts and culling. Static fields initialise in text order, so
 * every mask reads an index set just above it. The combined room mask must stay after the five
 * masks it joins. IsInteractLayer tests a layer index against the interact layers.
 */
using UnityEngine;





public static class LayerInfo

{

    /// <summary>
    /// An empty mask: a raycast or cull against it matches no layer.
    /// </summary>
    public static LayerMask NullMask = 0;



    public static int DefaultLayer = LayerMask.NameToLayer("Default");

    /// <summary>
    /// If a layer name is not defined, NameToLayer returns -1, and since C# keeps only the low five
    /// bits of a shift count, this mask becomes 1 &lt;&lt; 31. For a layer at index 8 the mask is
    /// 256.
    /// </summary>
    public static LayerMask DefaultLayerMask = 1 << DefaultLayer;

    public static int Default = DefaultLayer;



    public static int IgnoreRaycastLayer = LayerMask.NameToLayer("Ignore Raycast");

    public static LayerMask IgnoreRaycastLayerMask = 1 << IgnoreRaycastLayer;



    public static int UILayer = LayerMask.NameToLayer("UI");

    public static LayerMask UILayerMask = 1 << UILayer;



    public static int DragLayer = LayerMask.NameToLayer("DragLayer");

    public static LayerMask DragLayerMask = 1 << DragLayer;



    public static int UI3dLayer = LayerMask.NameToLayer("UI3dLayer");

    public static LayerMask UI3dLayerMask = 1 << UI3dLayer;



    public static int ClearUpLayer = LayerMask.NameToLayer("ClearUpLayer");

    public static LayerMask ClearUpLayerMask = 1 << ClearUpLayer;



    public static int InteractLayer = LayerMask.NameToLayer("InteractLayer");

    public static LayerMask InteractLayerMask = 1 << InteractLayer;



    public static int ZhuWoInteractLayer = LayerMask.NameToLayer("ZhuWoInteractLayer");

    public static LayerMask ZhuWoInteractLayerMask = 1 << ZhuWoInteractLayer;



    public static int CiWoInteractLayer = LayerMask.NameToLayer("CiWoInteractLayer");

    public static LayerMask CiWoInteractLayerMask = 1 << CiWoInteractLayer;



    public static int ShuFangInteractLayer = LayerMask.NameToLayer("ShuFangInteractLayer");

    public static LayerMask ShuFangInteractLayerMask = 1 << ShuFangInteractLayer;



    public static int YuShiInteractLayer = LayerMask.NameToLayer("YuShiInteractLayer");

    public static LayerMask YuShiInteractLayerMask = 1 << YuShiInteractLayer;



    public static int KeTingInteractLayer = LayerMask.NameToLayer("KeTingInteractLayer");

    public static LayerMask KeTingInteractLayerMask = 1 << KeTingInteractLayer;





    /// <summary>
    /// Joins only the five room interact layers; the plain InteractLayer and InteractTaskLayer are
    /// not in it.
    /// </summary>
    public static LayerMask XxxInteractLayerMask =

        KeTingInteractLayerMask | YuShiInteractLayerMask | ShuFangInteractLayerMask | CiWoInteractLayerMask | ZhuWoInteractLayerMask;







    public static int InteractTaskLayer = LayerMask.NameToLayer("InteractTaskLayer");

    public static LayerMask InteractTaskLayerMask = 1 << InteractTaskLayer;





    public static int TopCameraLayer = LayerMask.NameToLayer("TopCameraLayer");

    public static LayerMask TopCameraLayerMask = 1 << TopCameraLayer;

    /// <summary>
    /// The layer a task model is moved to while it is being worked on.
    /// </summary>
    public static int TaskModelLayer = LayerMask.NameToLayer("TaskModelLayer");



    /// <summary>
    /// Takes a layer index, such as a GameObject's layer, not a mask. Unlike XxxInteractLayerMask,
    /// it also accepts the plain InteractLayer.
    /// </summary>
    public static bool IsInteractLayer(int layer)

    {

        if (layer == KeTingInteractLayer || layer == YuShiInteractLayer || layer == ShuFangInteractLayer

            || layer == CiWoInteractLayer || layer == ZhuWoInteractLayer || layer == InteractLayer)

        {

            return true;

        }

        else

        {

            return false;

        }

    }

}
