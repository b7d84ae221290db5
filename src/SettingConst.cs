/*
 * Stores user settings in PlayerPrefs through static getters and setters. The study interval is
 * kept in seconds but shown to the UI as an index from 0 to 4. The sleep window start and end are
 * kept as seconds since midnight, and the music and sound-effect switches as 1 or 0. Each getter
 * supplies a default when its key is missing, so callers never need to write anything first.
 */
using UnityEngine;

public class SettingConst
{
    /// <summary>
    /// PlayerPrefs key holding the chosen study interval, in seconds or the no-limit marker below.
    /// </summary>
    public const string STUDYINTERVAL = "SLEEPINTERVAL";
    /// <summary>
    /// Marker for no limit, mapped to UI index 0; it is negative so it can never clash with a real
    /// number of seconds.
    /// </summary>
    public const int STUDYINTERVAL_UNRESTRICK = -1;
    /// <summary>
    /// Intervals are stored in seconds, e.g. 60 * 20 = 1200 for twenty minutes.
    /// </summary>
    public const int STUDYINTERVAL_20_MIN = (60 * 20);
    public const int STUDYINTERVAL_30_MIN = (60 * 30);
    public const int STUDYINTERVAL_40_MIN = (60 * 40);
    public const int STUDYINTERVAL_60_MIN = (60 * 60);

    public const int REST_TIME = 2 * 60; // 初始休息时间(120s)

    /// <summary>
    /// Both sleep keys hold seconds since midnight.
    /// </summary>
    public const string SLEEP_TIME_START = "SLEEP_TIME_START";
    public const string SLEEP_TIME_END = "SLEEP_TIME_END";

    public const string MUSIC_SWITCH = "MUSIC_SWITCH"; // 音乐开关
    public const string AUDIO_SWITCH = "AUDIO_SWITCH"; // 音效开关

    /// <summary>
    /// Maps a UI index to stored seconds, e.g. 2 stores 1800; an index outside 0 to 4 leaves the
    /// stored value unchanged.
    /// </summary>
    public static void SetStudyInterval(int index)
    {
        switch (index)
        {
            case 0:
                PlayerPrefs.SetInt(STUDYINTERVAL, STUDYINTERVAL_UNRESTRICK);
                break;
            case 1:
                PlayerPrefs.SetInt(STUDYINTERVAL, STUDYINTERVAL_20_MIN);
                break;
            case 2:
                PlayerPrefs.SetInt(STUDYINTERVAL, STUDYINTERVAL_30_MIN);
                break;
            case 3:
                PlayerPrefs.SetInt(STUDYINTERVAL, STUDYINTERVAL_40_MIN);
                break;
            case 4:
                PlayerPrefs.SetInt(STUDYINTERVAL, STUDYINTERVAL_60_MIN);
                break;
        }
    }

    public static int GetStudyIntervalIndex()
    {
        // Any stored value that matches none of the five constants falls back to index 1.
        int idx = 1;
        // With no key saved the default is 1800 seconds, which the switch maps to index 2.
        int val = PlayerPrefs.GetInt(STUDYINTERVAL, SettingConst.STUDYINTERVAL_30_MIN);
        switch (val)
        {
            case STUDYINTERVAL_UNRESTRICK:
                idx = 0;
                break;
            case STUDYINTERVAL_20_MIN:
                idx = 1;
                break;
            case STUDYINTERVAL_30_MIN:
                idx = 2;
                break;
            case STUDYINTERVAL_40_MIN:
                idx = 3;
                break;
            case STUDYINTERVAL_60_MIN:
                idx = 4;
                break;
        }
        return idx;
    }

    public static int GetSleepTimeStartSeconds()
    {
        // The default start is 23:00, i.e. 82800 seconds; with the 06:00 default end, the window
        // runs past midnight.
        System.TimeSpan ts = new System.TimeSpan(23,0,0);
        int seconds = PlayerPrefs.GetInt(SLEEP_TIME_START, (int)ts.TotalSeconds);
        return seconds;
    }
    public static void SetSleepTimeStartSeconds(int seconds)
    {
        PlayerPrefs.SetInt(SLEEP_TIME_START, seconds);
    }

    public static int GetSleepTimeEndSeconds()
    {
        // The default end is 06:00, i.e. 21600 seconds.
        System.TimeSpan ts = new System.TimeSpan(6, 0, 0);
        int seconds = PlayerPrefs.GetInt(SLEEP_TIME_END, (int)ts.TotalSeconds);
        return seconds;
    }
    public static void SetSleepTimeEndSeconds(int seconds)
    {
        PlayerPrefs.SetInt(SLEEP_TIME_END, seconds);
    }
    
    public static void SetMusicSwitch(bool enable)
    {
        // PlayerPrefs has no bool type, so the switch is saved as 1 or 0.
        int val = enable ? 1 : 0;
        PlayerPrefs.SetInt(SettingConst.MUSIC_SWITCH, val);
    }

    // 默认开启
    public static bool GetMusicSwitch()
    {
        int val = PlayerPrefs.GetInt(SettingConst.MUSIC_SWITCH, 1);
        // Only an exact 1 reads as on; any other stored value counts as off.
        return val == 1 ? true : false;
    }

    public static void SetAudioSwitch(bool enable)
    {
        int val = enable ? 1 : 0;
        PlayerPrefs.SetInt(SettingConst.AUDIO_SWITCH, val);
    }

    // 默认开启
    public static bool GetAudioSwitch()
    {
        int val = PlayerPrefs.GetInt(SettingConst.AUDIO_SWITCH, 1);
        return val == 1 ? true : false;
    }
}
