/*
 * Adds three things to a KaiGuanInterface object: a static Instance that points at the object
 * awakened most recently, public calls that play its open and close animations, and the sounds for
 * them.
 */
using Debugger = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.EventSystems;
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// 浴室浴缸开关信息
/// </summary>
public class YuShiYuGangInterface : KaiGuanInterface
{
    public static YuShiYuGangInterface Instance = null;

    //--------------------------------------------------------------
    void Awake()
    {
        Instance = this;
    }
    
    public void PlayKaiAnim()
    {
        PlayAnim(KaiAnim);
    }

    public void PlayGuanAnim()
    {
        PlayAnim(GuanAnim);
    }

    //播放声音
    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            // Opening plays visit_duckyell through PlaySoundNum with a count of 3 and starts the
            // water sound with its loop flag set to true.
            EffectSound.PlaySoundNum(SoundName.visit_duckyell, 3);
            EffectSound.PlaySound(SoundName.visit_linyushuiliusheng, true);
        }
        else
        {
            // Any name other than KaiAnim stops both sounds.
            EffectSound.StopSound(SoundName.visit_duckyell);
            EffectSound.StopSound(SoundName.visit_linyushuiliusheng);
        }
    }

    private void OnDestroy()
    {
        EffectSound.StopSound(SoundName.visit_duckyell);
        EffectSound.StopSound(SoundName.visit_linyushuiliusheng);
        Instance = null;
    }
}
