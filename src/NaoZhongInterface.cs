/*
 * Sets the DongHua and empty state names in Awake and plays a bell sound only for DongHua.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NaoZhongInterface : DongHuaInterface {
    private void Awake()
    {
        DongHua = "DongHua";
        Empty = "empty";
    }

    protected override void PlaySound(string name)
    {
        // Only DongHua makes a sound; every other state is silent.
        if(name == DongHua)
        {
            EffectSound.PlaySound(SoundName.dingding);
        }
        else
        {

        }
    }
}
