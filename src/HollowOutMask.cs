using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A guide mask that covers the screen except over its target: taps inside the target's rect pass
/// through to what lies below, taps elsewhere are caught by the mask.
/// </summary>
public class HollowOutMask : MaskableGraphic, ICanvasRaycastFilter
{
    private RectTransform target;

    public void SetTarget(RectTransform target)
    {
        this.target = target;
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return target == null || !RectTransformUtility.RectangleContainsScreenPoint(target, sp, eventCamera);
    }
}
