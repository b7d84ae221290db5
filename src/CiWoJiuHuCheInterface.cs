/*
 * After the base click handling, plays this vehicle's sound on a click on an interactable layer,
 * unless the same sound is already playing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CiWoJiuHuCheInterface : EventInterface
{
    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);
        if (LayerInfo.IsInteractLayer(gmObj.layer) && !EffectSound.IsPlaying(SoundName.tasktoysound_qc003))
        {
            EffectSound.PlaySound(SoundName.tasktoysound_qc003);
        }
    }
}
