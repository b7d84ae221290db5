/*
 * Gives a KaiGuanInterface object its opening and closing sounds and leaves the animation handling
 * to the base class.
 */
using Debugger = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 主卧窗户开关信息
/// </summary>
public class ZhuWoChuangHuInterface : KaiGuanInterface
{
    //--------------------------------------------------------------
    void Awake()
    {
    }
    

    //播放声音
    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_openwindow, false);
            // The birds sound is scheduled 2 seconds after the open sound, and nothing here
            // cancels it if the window is closed before then.
            LeanTween.delayedCall
                (
                    2.0f, 
                    delegate()
                    {
                        EffectSound.PlaySound(SoundName.visit_birds, false);
                    }
                );
        }
        else if (name == GuanAnim)
        {
            EffectSound.PlaySound(SoundName.visit_closewindow, false);
        }

    }
}
