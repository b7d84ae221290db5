/*
 * Gives a KaiGuanInterface object its sound: the same visit_binxiangkaiguan clip plays for both
 * the open and the close animation, and any other name plays nothing.
 */
using Debugger = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 主卧衣柜开关信息
/// </summary>
public class ZuWoYiGuiInterface : KaiGuanInterface
{
    //播放声音
    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_binxiangkaiguan, false);
        }
        else if (name == GuanAnim)
        {
            EffectSound.PlaySound(SoundName.visit_binxiangkaiguan, false);
        }

    }

}
