/*
 * Speaker toggle that, while open, loops a random one of three tracks and mutes background music,
 * restoring the music on close. There are two entry points. A click goes through the base toggle
 * and PlaySound. The static PlaySound2 drives the Animator directly through PlaySound22, skipping
 * PlayAnim's finished-state check. Awake calls Start early, so the Animator and hashes are ready
 * before any static call.
 */
using UnityEngine;
using LuaFramework;

public class KeTingYinXiangInterface : KaiGuanInterface
{
    /// <summary>
    /// Three tracks; the random index in PlaySound and PlaySound22 picks one of them.
    /// </summary>
    private static string[] soundPathArr = new string[] { SoundName.bbmmtws, SoundName.cmgdxgn, SoundName.rwmdqsj };

    public static KeTingYinXiangInterface Instance = null;

    [HideInInspector]
    public string curSoundName = string.Empty;

    private void Awake()
    {
        Instance = this;
        // Unity still calls Start later, which recomputes the same hashes and Animator.
        Start();
    }

    private void PlaySound22(string name)
    {
        if (name == KaiAnim)
        {
            animator.Play(name, -1, 0f);
            // Stops the previous track, so opening again does not stack two loops.
            if (!string.IsNullOrEmpty(curSoundName))
            {
                EffectSound.StopSound(curSoundName);
            }
            // The int overload of Random.Range excludes the maximum, so the index is 0, 1 or 2.
            curSoundName = soundPathArr[UnityEngine.Random.Range(0, soundPathArr.Length)];
            LuaHelper.GetSoundManager().EnableBackSound(false);
            EffectSound.PlaySound(curSoundName, true);
        }
        else
        {
            // Closes only when kai is the current state; otherwise a close request does nothing.
            if (IsKaiAnim())
            {
                animator.Play(GuanAnim, -1, 0f);
                LuaHelper.GetSoundManager().EnableBackSound(true);
                EffectSound.StopSound(curSoundName);
                curSoundName = string.Empty;
            }
        }
    }
    public static void PlaySound2(string name)
    {
        // Ignored when no speaker is registered or name is null.
        if (Instance != null && name != null)
        {
            Instance.PlaySound22(name);
        }
    }
    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            // Unlike PlaySound22, this path does not stop an earlier curSoundName first.
            curSoundName = soundPathArr[UnityEngine.Random.Range(0, soundPathArr.Length)];
            LuaHelper.GetSoundManager().EnableBackSound(false);
            EffectSound.PlaySound(curSoundName, true);
        }
        else
        {
            // Any non-kai name counts as closing and restores background music.
            LuaHelper.GetSoundManager().EnableBackSound(true);
            EffectSound.StopSound(curSoundName);
            curSoundName = string.Empty;
        }
    }
}
