/*
 * Drawer toggle that plays the same locker sound on opening and closing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OneChouTiInterface : KaiGuanInterface {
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
