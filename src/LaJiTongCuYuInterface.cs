/*
 * Trash bin animation interface: Awake names the animations kai and guan, and when PlaySound gets
 * kai it plays this bin's sound and plays guan 0.3 s later.
 */
using UnityEngine;
using LuaFramework;

public class LaJiTongCuYuInterface : KaiGuanInterface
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
            EffectSound.PlaySound(SoundName.Item_CuYuLaji, false);
            LeanTween.delayedCall(0.3f, () => PlayAnim(GuanAnim));
        }
    }
}
