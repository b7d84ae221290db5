// Engine stand-in (not Unity's code): Animator and Animation remember the state they were told to play and
// report its progress from the time gone by; clips are holders of a name and a length (missing art: a
// state with no clip of its name lasts one second). Audio sources and clips hold what is set on them; the
// particle system remembers whether it plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Motion : Object { }

    public class AnimationClip : Motion
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public bool isLooping { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float progress;
        internal bool looping;
        internal float clipLength;
        public int shortNameHash { get { return hash; } }
        public int fullPathHash { get { return hash; } }
        public int nameHash { get { return hash; } }
        public float normalizedTime { get { return progress; } }
        public float length { get { return clipLength; } }
        public bool loop { get { return looping; } }
        public float speed { get { return 1f; } }
        public bool IsName(string name) { return Animator.StringToHash(name) == hash; }
        public bool IsTag(string tag) { return false; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public struct AnimatorTransitionInfo
    {
        public bool anyState { get { return false; } }
        public float normalizedTime { get { return 0f; } }
    }

    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

    public class Animator : Behaviour
    {
        sealed class LayerState { public string name; public int hash; public float startTime; }

        readonly Dictionary<int, LayerState> layers = new Dictionary<int, LayerState>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        float playbackTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public int layerCount { get { return Math.Max(1, layers.Keys.DefaultIfEmpty(0).Max() + 1); } }
        public AnimatorCullingMode cullingMode { get; set; }
        public Avatar avatar { get; set; }
        public bool isInitialized { get { return true; } }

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
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { Enter(stateName, StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { Enter(null, stateNameHash, layer, normalizedTime); }

        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { Play(stateName, layer); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration) { Play(stateHashName); }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer) { Play(stateHashName, layer); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { Play(stateName); }

        void Enter(string name, int hash, int layer, float normalizedTime)
        {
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
            if (!layers.TryGetValue(layerIndex, out LayerState state)) return new AnimatorStateInfo { clipLength = 1f, progress = Now };
            AnimationClip clip = ClipOf(state);
            float length = Math.Max(clip.length, 1e-4f);
            return new AnimatorStateInfo { hash = state.hash, progress = (Now - state.startTime) / length, looping = clip.isLooping, clipLength = length };
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (!layers.TryGetValue(layerIndex, out LayerState state)) return new AnimatorClipInfo[0];
            return new[] { new AnimatorClipInfo { clip = ClipOf(state), weight = 1f } };
        }

        public bool IsInTransition(int layerIndex) { return false; }

        /// <summary>Moves the animator's own clock on by deltaTime seconds, as a manual update does in the engine.</summary>
        public void Update(float deltaTime) { playbackTime += deltaTime * speed; }

        public void Rebind() { layers.Clear(); }

        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
        public float GetLayerWeight(int layerIndex) { return layerWeights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1f : 0f; }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetBool(int id, bool value) { parameters[id.ToString()] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
    }

    public class Avatar : Object { }

    public class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float normalizedTime { get; set; }
        public float length { get { return clip != null ? clip.length : 1f; } }
        public WrapMode wrapMode { get; set; }
    }

    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get { return playing != null; } }
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s))
                    states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name } };
                return s;
            }
        }

        public void AddClip(AnimationClip c, string newName) { states[newName] = new AnimationState { name = newName, clip = c }; }
        public bool Play() { playing = clip != null ? clip.name : ""; return true; }
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation) { playing = animation; }
        public void CrossFade(string animation, float fadeLength) { playing = animation; }
        public bool IsPlaying(string name) { return playing == name; }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public System.Collections.IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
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
        public bool LoadAudioData() { return true; }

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
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public float spatialBlend { get; set; }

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
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); startedAt += delay; }
        public void PlayOneShot(AudioClip oneShot) { }
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
        public void Stop() { playingFlag = false; pausedAt = -1f; }
        public void Pause() { if (playingFlag && pausedAt < 0f) pausedAt = Time.time; }
        public void UnPause() { if (pausedAt >= 0f) { startedAt += Time.time - pausedAt; pausedAt = -1f; } }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public bool isPaused { get; private set; }
        public int particleCount { get; private set; }
        public float time { get; set; }
        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            playing = true; isPaused = false;
            if (withChildren) foreach (ParticleSystem c in GetComponentsInChildren<ParticleSystem>(true)) if (c != this) c.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            playing = false;
            if (withChildren) foreach (ParticleSystem c in GetComponentsInChildren<ParticleSystem>(true)) if (c != this) c.Stop(false);
        }
        public void Pause() { isPaused = true; playing = false; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { particleCount = 0; }
        public void Simulate(float t) { time = t; }
        public bool IsAlive() { return playing; }

        public struct MainModule
        {
            readonly ParticleSystem owner;
            internal MainModule(ParticleSystem owner) { this.owner = owner; }
            public float duration { get { return owner.duration; } set { owner.duration = value; } }
            public bool loop { get { return owner.loop; } set { owner.loop = value; } }
            public float simulationSpeed { get; set; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem owner;
            internal EmissionModule(ParticleSystem owner) { this.owner = owner; enabled = true; }
            public bool enabled { get; set; }
        }
    }
}
