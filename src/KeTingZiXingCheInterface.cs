/*
 * Sets the DongHuaInterface state names in Awake and plays no sound.
 */
using UnityEngine;

public class KeTingZiXingCheInterface : DongHuaInterface {
    private void Awake()
    {
        DongHua = "DongHua";
        Empty = "Empty";
    }

    protected override void PlaySound(string name)
    {
        
    }
}
