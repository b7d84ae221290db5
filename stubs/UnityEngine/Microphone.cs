// Engine stand-in (not Unity's code): the Microphone of a device that hears only silence. A recording is a
// clip of zeros whose position moves on with real time until its length or End.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Microphone
    {
        static readonly Dictionary<string, KeyValuePair<AudioClip, float>> recordings = new Dictionary<string, KeyValuePair<AudioClip, float>>();

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            recordings[deviceName ?? ""] = new KeyValuePair<AudioClip, float>(clip, Time.realtimeSinceStartup);
            return clip;
        }

        public static void End(string deviceName) { recordings.Remove(deviceName ?? ""); }

        public static bool IsRecording(string deviceName)
        {
            return recordings.ContainsKey(deviceName ?? "") && GetPosition(deviceName) < recordings[deviceName ?? ""].Key.samples;
        }

        public static int GetPosition(string deviceName)
        {
            KeyValuePair<AudioClip, float> rec;
            if (!recordings.TryGetValue(deviceName ?? "", out rec)) return 0;
            return System.Math.Min(rec.Key.samples, (int)((Time.realtimeSinceStartup - rec.Value) * rec.Key.frequency));
        }
    }
}
