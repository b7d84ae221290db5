/*
 * Plays this toy's sound when it is clicked on an interactable layer, after the base click
 * handling, and skips the click while that sound is still playing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class CiWoJingCheInterface : EventInterface {

public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);
        if (LayerInfo.IsInteractLayer(gmObj.layer) && !EffectSound.IsPlaying(SoundName.tasktoysound_qc002))
        {
            EffectSound.PlaySound(SoundName.tasktoysound_qc002);
        }

    }

}
