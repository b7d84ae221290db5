/*
 * Sets the DongHua and empty state names in Awake and plays no sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class XiaoXiongInterface : DongHuaInterface {
    private void Awake()
    {
        DongHua = "DongHua";
        Empty = "empty";
    }

    protected override void PlaySound(string name)
    {

    }
}
