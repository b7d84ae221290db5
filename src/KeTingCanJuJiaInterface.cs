/*
 * Open/close toggle with its own opening and closing sounds; setting manualPlay turns off click
 * handling so that other code can drive the animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KeTingCanJuJiaInterface : KaiGuanInterface
{
    [HideInInspector]
    public bool manualPlay = false;

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        // When manualPlay is set, the whole click chain is skipped, including the EventInterface
        // base handling.
        if (!manualPlay)
        {
            base.OnPointerClickForInternal(gmObj, data);
        }
    }

    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_opencanjujia);
        }
        else if (name == GuanAnim)
        {
            EffectSound.PlaySound(SoundName.visit_closecanjujia);
        }
    }
}
