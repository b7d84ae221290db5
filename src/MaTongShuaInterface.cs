/*
 * Lid toggle that plays one sound for every animation it starts. A static instance lets other code
 * call PlayKaiAnim or PlayGuanAnim; it is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MaTongShuaInterface : KaiGuanInterface
{
    public static MaTongShuaInterface instance = null;
    Animator ani;

    private void Awake()
    {
        instance = this;
        // ani comes from this GameObject only, while PlayAnim uses the base animator found in
        // Start.
        ani = gameObject.GetComponent<Animator>();
    }

    private void OnDestroy()
    {
        instance = null;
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
        EffectSound.PlaySound(SoundName.visit_toiletlid);
    }
}
