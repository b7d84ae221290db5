/*
 * Door toggle that plays a sound on opening only; closing is silent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[DisallowMultipleComponent]
public class KeTingDaMenInterface : KaiGuanInterface {
    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_openwooddoor);
        }
    }
}
