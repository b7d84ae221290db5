/*
 * Window toggle that plays open and close sounds, adding a bird sound after the window opens.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KeTingChuangHuInterface : KaiGuanInterface
{
    private void Awake()
    {
        
    }
    

    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_openwindow);
            // The bird sound is scheduled two seconds after opening and still plays if the window
            // is closed before then.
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
