/*
 * Maps five home room types to background music names, filled once by the static constructor.
 * KeTing and ZhuWo share one sound, and CiWo, ShuFang and YuShi share another.
 */
using System.Collections.Generic;

using UnityEngine;



[System.Obsolete]

public static class BackgroundMusic

{

    /// <summary>
    /// Indexing with a room type that is not added below throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<HomeType, string> Home2MusicDict;

    static BackgroundMusic()

    {

        Home2MusicDict = new Dictionary<HomeType, string>();

        Home2MusicDict.Add(HomeType.KeTing, SoundName.livingroommusic);

        Home2MusicDict.Add(HomeType.ZhuWo, SoundName.livingroommusic);

        Home2MusicDict.Add(HomeType.CiWo, SoundName.otherroommusic);

        Home2MusicDict.Add(HomeType.ShuFang, SoundName.otherroommusic);

        Home2MusicDict.Add(HomeType.YuShi, SoundName.otherroommusic);

    }

}
