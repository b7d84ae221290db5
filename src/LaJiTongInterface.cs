/*
 * Bin lid toggle whose state names are capitalized and which plays separate open and close sounds.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LaJiTongInterface : KaiGuanInterface
{
    private void Awake()
    {
        // Set in Awake, so the base Start hashes these capitalized names.
        KaiAnim = "Kai";
        GuanAnim = "Guan";
    }

    protected override void PlaySound(string name)
    {
        if(name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.tasktrashound_Openljtg);
        }
        else
        {
            EffectSound.PlaySound(SoundName.tasktrashound_Closeljtg);
        }
    }
}
