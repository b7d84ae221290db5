/*
 * Clickable piano: a click on an interact layer calls StartLogin.Inited, opens the PianoGame UI
 * and turns off background music.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using LuaFramework;

public class KeTingGangQinShiInterface : EventInterface
{
    private void Start()
    {
        // Adds a plain EventInterface component next to this one when the object starts.
        gameObject.AddComponent<EventInterface>();
    }

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);
        if (LayerInfo.IsInteractLayer(gmObj.layer))
        {
            StartLogin.Inited();
            PianoGame.OpenUI();
            LeanTween.delayedCall(1f, () =>
            {

            });
            // Background music is turned off here, and nothing in this class turns it back on.
            LuaHelper.GetSoundManager().EnableBackSound(false);
        }
    }
}
