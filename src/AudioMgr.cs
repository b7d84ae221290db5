/*
 * Plays a clip from the NewPiano audio folder on the given object's own AudioSource, adding one if
 * needed; the background source is kept so its volume can be changed later.
 */
using System;
using UnityEngine;
using LuaFramework;

/// <summary>
/// 钢琴游戏的声音：在物体自己的声源上播放 "UI/NewPiano/Audio/" 下的声音
/// </summary>
public class AudioMgr
{
    //volume小于0时不改声源的音量；背景声源存到GlobalHelper.backGround（设置界面调它的音量）
    public static void PlayeAudio(GameObject obj, AttTypeDefine.EAudioType type, string name, float volume, bool loop)
    {
        AudioSource source = obj.GetOrAddComponent<AudioSource>();
        // Loads synchronously and takes the first result; the as cast gives null if the loaded
        // object is not an AudioClip.
        source.clip = LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/Audio/" + name }, new Type[] { typeof(AudioClip) })[0] as AudioClip;
        if (volume >= 0f)
        {
            source.volume = volume;
        }
        source.loop = loop;
        source.Play();
        if (type == AttTypeDefine.EAudioType.Audio_Back)
        {
            // A later Audio_Back call replaces the stored source.
            GlobalHelper.backGround = source;
        }
    }
}
