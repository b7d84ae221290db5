/*
 * Bathroom tap toggle: opening loops a water sound and plays the child particles, and closing
 * stops both. A static Instance lets other code call PlayKaiAnim or PlayGuanAnim.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class YuShiShuiLongTouInterface : KaiGuanInterface
{
    private void Awake()
    {
        Instance = this;
        // Start is called from Awake, so the Animator and hashes are ready for outside calls
        // before the first frame; Unity calls Start again later.
        Start();
    }

    public static YuShiShuiLongTouInterface Instance = null;


    public void PlayKaiAnim()
    {
        PlayAnim(KaiAnim);
    }

    public void PlayGuanAnim()
    {
        PlayAnim(GuanAnim);
    }

    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_shuilongtouliushui, true);
            Utility.PlayParticleSystem(transform, true);
        }
        else
        {
            EffectSound.StopSound(SoundName.visit_shuilongtouliushui);
            Utility.PlayParticleSystem(transform, false);
        }
    }

    private void OnDestroy()
    {
        // Stops the looping water sound and clears Instance when the tap is destroyed.
        EffectSound.StopSound(SoundName.visit_shuilongtouliushui);
        Instance = null;
    }
}
