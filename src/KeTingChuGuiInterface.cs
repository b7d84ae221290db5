/*
 * Open/close toggle that plays the same locker sound for both the opening and the closing
 * animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KeTingChuGuiInterface : KaiGuanInterface
{
    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_openlocker);
        }
        else if (name == GuanAnim)
        {
            // Closing reuses the opening sound.
            EffectSound.PlaySound(SoundName.visit_openlocker);
        }
    }
}
