// Engine stand-in (not Unity's code): the Animator remembers the state it was told to play and reports its
// progress from the time gone by; clips are holders of a name and a length (missing art: a state with no clip
// of its name lasts one second). Audio sources and clips hold what is set on them. Animation and the particle
// system take their calls and show nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Motion : Object { }

    public class AnimationClip : Motion
    {
        /// <summary>
        /// Settable here so a test can give a clip its length; in Unity, length and isLooping are
        /// read-only and come from the clip's data.
        /// </summary>
        public float length { get; set; } = 1f;
        public bool isLooping { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float progress;
        internal bool looping;
        public int shortNameHash { get { return hash; } }
        public float normalizedTime { get { return progress; } }
        public bool loop { get { return looping; } }
        public bool IsName(string name) { return Animator.StringToHash(name) == hash; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public struct AnimatorTransitionInfo { }

    public class Animator : Behaviour
    {
        sealed class LayerState { public string name; public int hash; public float startTime; }

        readonly Dictionary<int, LayerState> layers = new Dictionary<int, LayerState>();
        float playbackTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        /// <summary>
        /// Counts only the layers a state has been played on, with a minimum of one, whereas Unity
        /// takes the count from the controller's layers.
        /// </summary>
        public int layerCount { get { return Math.Max(1, layers.Keys.DefaultIfEmpty(0).Max() + 1); } }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        AnimationClip ClipOf(LayerState state)
        {
            AnimationClip clip = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && StringToHash(c.name) == state.hash);
            return clip ?? new AnimationClip { name = state.name ?? "", length = 1f };
        }

        float Now { get { return Time.time * speed + playbackTime; } }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { Enter(stateName, StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { Enter(null, stateNameHash, layer, normalizedTime); }

        /// <summary>
        /// Switches at once and ignores the transition length, whereas Unity blends from the old
        /// state over that fraction of it.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }

        void Enter(string name, int hash, int layer, float normalizedTime)
        {
            // Layer -1 means layer 0 here, whereas Unity plays the first layer that holds a state
            // of that name or hash.
            if (layer < 0) layer = 0;
            var state = new LayerState { name = name, hash = hash };
            float offset = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
            if (layers.TryGetValue(layer, out LayerState current) && current.hash == hash && float.IsNegativeInfinity(normalizedTime))
                return;
            state.startTime = Now - offset * ClipOf(state).length;
            layers[layer] = state;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // No state played yet: the entry state, running since the animator's clock began.
            if (!layers.TryGetValue(layerIndex, out LayerState state)) return new AnimatorStateInfo { progress = Now };
            AnimationClip clip = ClipOf(state);
            float length = Math.Max(clip.length, 1e-4f);
            return new AnimatorStateInfo { hash = state.hash, progress = (Now - state.startTime) / length, looping = clip.isLooping };
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (!layers.TryGetValue(layerIndex, out LayerState state)) return new AnimatorClipInfo[0];
            return new[] { new AnimatorClipInfo { clip = ClipOf(state), weight = 1f } };
        }

        /// <summary>Moves the animator's own clock on by deltaTime seconds, as a manual update does in the engine.</summary>
        public void Update(float deltaTime) { playbackTime += deltaTime * speed; }

        /// <summary>
        /// Layer weights and parameters are dropped, so nothing blends or changes state through
        /// them, unlike Unity's state machine.
        /// </summary>
        public void SetLayerWeight(int layerIndex, float weight) { }

        public void SetBool(string name, bool value) { }
    }

    public class AnimationState { }

    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        public AnimationClip clip { get; set; }

        /// <summary>
        /// Always returns true, whereas Unity returns false when there is no default clip to play.
        /// </summary>
        public bool Play() { return true; }
        public void CrossFade(string animation, float fadeLength) { }
        public System.Collections.IEnumerator GetEnumerator() { return new AnimationState[0].GetEnumerator(); }
    }

    public class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        float[] sampleData = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length { get { return frequency == 0 ? 0f : (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip
            {
                name = name, samples = lengthSamples, channels = channels, frequency = frequency,
                sampleData = new float[lengthSamples * channels]
            };
        }

        public bool GetData(float[] data, int offsetSamples)
        {
            Array.Clear(data, 0, data.Length);
            int start = offsetSamples * channels;
            if (start < sampleData.Length) Array.Copy(sampleData, start, data, 0, Math.Min(data.Length, sampleData.Length - start));
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            if (start + data.Length > sampleData.Length) Array.Resize(ref sampleData, start + data.Length);
            Array.Copy(data, 0, sampleData, start, data.Length);
            samples = Math.Max(samples, sampleData.Length / Math.Max(1, channels));
            return true;
        }
    }

    /// <summary>Plays nothing aloud: it holds its clip and settings, and plays for the clip's length of game time.</summary>
    public class AudioSource : Behaviour
    {
        float startedAt = float.NegativeInfinity, pausedAt = -1f;
        bool playingFlag;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        public bool isPlaying
        {
            get
            {
                if (!playingFlag || pausedAt >= 0f) return false;
                if (loop || clip == null) return clip != null;
                return Time.time - startedAt < clip.length;
            }
        }

        public void Play() { playingFlag = clip != null; startedAt = Time.time; pausedAt = -1f; }
        public void Stop() { playingFlag = false; pausedAt = -1f; }
        public void Pause() { if (playingFlag && pausedAt < 0f) pausedAt = Time.time; }
        public void UnPause() { if (pausedAt >= 0f) { startedAt += Time.time - pausedAt; pausedAt = -1f; } }
        /// <summary>
        /// Plays nothing, whereas Unity makes a temporary object that plays the clip at that point
        /// and then removes itself.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
        public void Clear() { }
    }
}
