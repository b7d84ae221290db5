/*
 * Sets the DongHua state name in Awake and plays a clock sound for every animation started.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MaoTouYinInterface : DongHuaInterface {
    private void Awake()
    {
        DongHua = "DongHua";
    }
    protected override void PlaySound(string name)
    {
        EffectSound.PlaySound(SoundName.visit_clockvoice);
    }
}
