/*
 * Plays, queries, pauses, resumes and stops effect sounds by name through the Lua framework's
 * sound manager, which identifies each playing sound by an integer ID. Every name is first cut at
 * its last dot. PlaySound and PlaySoundNum store the returned ID under that key. The other calls
 * look the ID up there and do nothing, or report false, for a name that was never played. The
 * on/off switch goes straight to the sound manager.
 */
using System.Collections.Generic;

using UnityEngine;



[System.Obsolete]

public static class EffectSound

{

    /// <summary>
    /// Holds one ID per name. Playing the same name again overwrites the earlier ID, so later
    /// pause, resume, stop and IsPlaying calls reach only the latest instance.
    /// </summary>
    private static Dictionary<string, int> Name2SoundId = new Dictionary<string, int>();



    private static bool enabled = true;



    /// <summary>
    /// Cuts from the last dot onward: "ui/click.wav" gives "ui/click", and a name without a dot is
    /// unchanged. "a.b/c" gives "a", because the last dot need not be in the file part.
    /// </summary>
    private static string _GetNewPath(string path)

    {

        int index = path.LastIndexOf(".");

        if (index != -1)

        {

            path = path.Substring(0, index);

        }

        return path;

    }



    [System.Obsolete]

    public static bool IsPlaying(string name)

    {

        name = _GetNewPath(name);

        int soundId = -1;



        if (Name2SoundId.TryGetValue(name, out soundId))

        {

            return LuaFramework.LuaHelper.GetSoundManager().IsEffectSoundPlaying(soundId);

        }

        else

        {

            return false;

        }

    }



    [System.Obsolete]

	public static AudioClip PlaySound(string name, bool isLoop = false)

	{

        name = _GetNewPath(name);

        int num = 1;

        if (isLoop)

        {

            // Looping is requested as a play count of 9999, not as an endless flag.
            num = 9999;

        }

        int soundId = LuaFramework.LuaHelper.GetSoundManager().PlayEffectSound(name, num);

        Name2SoundId[name] = soundId;

        AudioClip audioClip = LuaFramework.LuaHelper.GetSoundManager().GetEffectSoundClip(soundId);

        return audioClip;

	}



    [System.Obsolete]

    public static AudioClip PlaySoundNum(string name, int num = 1)

    {

        name = _GetNewPath(name);

        num = 1;

        int soundId = LuaFramework.LuaHelper.GetSoundManager().PlayEffectSound(name, num);

        Name2SoundId[name] = soundId;

        AudioClip audioClip = LuaFramework.LuaHelper.GetSoundManager().GetEffectSoundClip(soundId);

        return audioClip;

    }





    [System.Obsolete]

    public static void PauseSound(string name)

    {

        name = _GetNewPath(name);

        int soundId = -1;



        if (Name2SoundId.TryGetValue(name, out soundId))

        {

            LuaFramework.LuaHelper.GetSoundManager().PauseEffectSound(soundId);

        }

    }



    [System.Obsolete]

    public static void ResumeSound(string name)

    {

        name = _GetNewPath(name);

        int soundId = -1;



        if (Name2SoundId.TryGetValue(name, out soundId))

        {

            LuaFramework.LuaHelper.GetSoundManager().ResumeEffectSound(soundId);

        }

    }



    [System.Obsolete]

    public static void StopSound(string name)

    {

        name = _GetNewPath(name);

        int soundId = -1;

        if (Name2SoundId.TryGetValue(name, out soundId))

        {

            LuaFramework.LuaHelper.GetSoundManager().StopEffectSound(soundId);

        }

    }



    [System.Obsolete]

    public static void SetEnable(bool enable)

    {

        LuaFramework.LuaHelper.GetSoundManager().EnableEffectSound(enable);

    }



}
