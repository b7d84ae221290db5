/*
 * Toilet lid toggle that plays the same lid sound on opening and closing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class YuShiMaTongInterface : KaiGuanInterface
{
    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_toiletlid);
        }
        else if (name == GuanAnim)
        {
            // Closing reuses the opening sound.
            EffectSound.PlaySound(SoundName.visit_toiletlid);
        }
    }
}
