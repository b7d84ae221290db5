/*
 * Tap toggle: opening starts a looping water sound and the child particles, and closing stops
 * both. A static Instance lets other code call PlayKaiAnim or PlayGuanAnim, and the enabled field
 * gates clicks only.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KeTingShuiLongTouInterface : KaiGuanInterface
{
    private void Awake()
    {
        // The most recently awakened tap becomes Instance; OnDestroy clears it.
        Instance = this;
    }

    private void OnDestroy()
    {
        // Stops the looping water sound so it does not outlive the tap.
        EffectSound.StopSound(SoundName.visit_shuilongtouliushui);
        Instance = null;
    }

    public static KeTingShuiLongTouInterface Instance = null;

    [HideInInspector]
    public bool enabled = true;

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        // Only clicks are blocked; PlayKaiAnim and PlayGuanAnim still run.
        if (enabled)
        {
            base.OnPointerClickForInternal(gmObj, data);
        }
    }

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
}
