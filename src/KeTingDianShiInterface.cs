/*
 * Clickable television: after the base handling, a click on an interact layer opens UITelevision.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KeTingDianShiInterface : EventInterface
{
    private void Start()
    {
        
    }

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);
        if (LayerInfo.IsInteractLayer(gmObj.layer))
        {
            UITelevision.OpenUI();
        }
    }
}
