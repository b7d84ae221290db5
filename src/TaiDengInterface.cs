/*
 * Lamp toggle that uses the base open/close behavior with no sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TaiDengInterface : KaiGuanInterface {
    protected override void PlaySound(string name)
    {
        
    }
}
