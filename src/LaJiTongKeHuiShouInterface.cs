using UnityEngine;
using LuaFramework;

/// <summary>
/// Trash bin animation interface: Awake names the animations kai and guan, and when PlaySound gets
/// kai it plays this bin's sound and plays guan 0.3 s later; other names do nothing.
/// </summary>
public class LaJiTongKeHuiShouInterface : KaiGuanInterface
{
    private void Awake()
    {
        KaiAnim = "kai";
        GuanAnim = "guan";
    }

    private void OnDestroy()
    {
    }

    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.Item_KeHuiShouLaJi, false);
            LeanTween.delayedCall(0.3f, () => PlayAnim(GuanAnim));
        }
    }
}
