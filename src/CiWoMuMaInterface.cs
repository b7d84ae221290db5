/*
 * Clicks still play the DongHua animation, but the empty override keeps it silent.
 */
using UnityEngine;

public class CiWoMuMaInterface : DongHuaInterface
{
    protected override void PlaySound(string name)
    {
    }
}
