/*
 * Open and close animations both play the same wooden-chair sound.
 */
using UnityEngine;

public class DengZiInterface : KaiGuanInterface 
{
    protected override void PlaySound(string name)
    {
        EffectSound.PlaySound(SoundName.visit_woodchair);
	}
}
