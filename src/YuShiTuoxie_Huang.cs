/*
 * Slipper toggle that plays the same slipper sound for every animation. A static Instance, set in
 * Awake and cleared in OnDestroy, lets other code call PlayKaiAnim or PlayGuanAnim.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class YuShiTuoxie_Huang : KaiGuanInterface
{
    public static YuShiTuoxie_Huang Instance = null;
    Animator ani;

    private void Awake()
    {
        Instance = this;
        // ani is read from this object alone; PlayAnim uses the base animator found in Start.
        ani = gameObject.GetComponent<Animator>();
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    public void PlayKaiAnim()
    {
        PlayAnim(KaiAnim);
        // Logs 11 on every call.
        Debug.Log(11);
    }

    public void PlayGuanAnim()
    {
        PlayAnim(GuanAnim);
    }

    protected override void PlaySound(string name)
    {
        EffectSound.PlaySound(SoundName.visit_tuoxie);
    }
}
