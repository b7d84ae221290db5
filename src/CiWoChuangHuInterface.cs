/*
 * Window variant of the KaiGuan toggle: opening plays a window sound and, two seconds later, bird
 * sounds, while closing plays its own sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CiWoChuangHuInterface : KaiGuanInterface 
{
    void     Awake()
    {
    }

    protected override void PlaySound(string name)
    {
        if(name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_openwindow);
            LeanTween.delayedCall(2f, () => 
            {
                EffectSound.PlaySound(SoundName.visit_birds);
            });
        }
        else if (name == GuanAnim)
        {
            EffectSound.PlaySound(SoundName.visit_closewindow);
        }
        
    }
}
