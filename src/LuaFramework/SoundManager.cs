/*
 * Plays background music and sound effects on a child GameObject named SoundObj, which
 * SoundManager creates in Awake and shares between one BackSound and one EffectSound. Most public
 * SoundManager methods just forward to these two, so Awake must have run before any of them is
 * called. BackSound owns a single looping AudioSource and loads clips asynchronously, dropping
 * loads that finish after another request. EffectSound adds a new AudioSource for each play and
 * keys it by a rising id. SoundManager.Update calls EffectSound.Update every frame, and that call
 * replays finished sources until their play count runs out and then destroys them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LuaFramework
{
    /// <summary>
    /// 背景音乐
    /// </summary>
    class BackSound
    {
        AudioSource _audioSrc = null;
        // 当前音频路径
        public string _clipPath = string.Empty;
        // 背景音乐 当前是否起用
        private bool _enabled = false;

        public BackSound(GameObject soundObj)
        {
            // The source is added to the shared object, so EffectSound's sources sit on the same
            // GameObject.
            _audioSrc = soundObj.AddComponent<AudioSource>();
            _audioSrc.loop = true;
            this._enabled = true;
        }

        public void Play(string clipPath)
        {
            // If the same path is requested again, nothing happens, so the current track is not
            // restarted.
            if(_clipPath != clipPath)
            {
                _audioSrc.Stop();
                // The path is recorded before loading starts, so a later Play or Stop overwrites
                // it while this load is still pending.
                _clipPath = clipPath;
                LuaHelper.GetResManager().LoadAssetAsync(new string[1] { clipPath }, new System.Type[] { typeof(AudioClip) }, (System.Action < UnityEngine.Object[] >)((Object[] objArr) =>
                {
                    // If Play("a") is followed by Play("b") before "a" loads, the callback for "a"
                    // sees "b" here and returns without touching the source.
                    if (_clipPath != clipPath)
                        return;
                    AudioClip audioClip = objArr[0] as AudioClip;
                    if (audioClip)
                    {
                        _audioSrc.clip = audioClip;
                        _audioSrc.Play();
                        // The clip is set and started even when music is disabled, then paused at
                        // once, so a later Enable(true) resumes it through UnPause.
                        if (_enabled == false)
                            _audioSrc.Pause();
                    }
                    else
                    {
                        Debug.LogFormat("*********文件 {0} 不存在", clipPath);
                    }
                    Util.ClearMemory();
                }));
            }
        }

        public void Stop()
        {
            _audioSrc.Stop();
            _audioSrc.clip = null;
            // Clearing the path makes pending load callbacks return early, and lets a later Play
            // of the same path load it again.
            _clipPath = string.Empty;
            Util.ClearMemory();
        }

        public void Enable(bool enable)
        {
            _enabled = enable;
            if (_enabled)
                _audioSrc.UnPause();
            else
                _audioSrc.Pause();
        }

    }

    /// <summary>
    /// 特效音乐
    /// </summary>
    class EffectSound
    {
        /// <summary>
        /// num is the number of plays still owed, counting the one in progress.
        /// </summary>
        private class AudioInfo
        {
            public AudioSource audioSrc;
            public int num;
            public string clipPath;    
        }
        GameObject soundObj;
        /// <summary>
        /// Ids start at 1 and are never reused; Play returns -1 when there is no clip.
        /// </summary>
        private int _id = 0;
        Dictionary<int, AudioInfo> clipSrcDict = new Dictionary<int, AudioInfo>();
        // 特效声 当前是否起用
        private bool _enabled = true;

        public EffectSound(GameObject gmObj)
        {
            this.soundObj = gmObj;     
        }

        public int Play(string clipPath, int num)
        {
            // A clip already held by any active entry with the same path is reused; only otherwise
            // is it loaded synchronously.
            AudioClip audioClip = _FindAudioClip(clipPath);
            if (audioClip == null)
                audioClip = LuaHelper.GetResManager().LoadAssetSync(new string[1] { clipPath }, new System.Type[] { typeof(AudioClip) })[0] as AudioClip;
            
            int ret = -1;
            if (audioClip)
            {
                _id++;
                ret = _id;
                // Each play gets its own AudioSource component, so several effects can overlap.
                AudioSource audioSrc = soundObj.AddComponent<AudioSource>();
                audioSrc.clip = audioClip;
                audioSrc.Play();
                AudioInfo audioInfo = new AudioInfo();
                audioInfo.audioSrc = audioSrc;
                audioInfo.num = num;
                audioInfo.clipPath = clipPath;
                clipSrcDict.Add(_id, audioInfo);
                // A disabled effect still plays, only at volume 0, so it keeps counting down in
                // Update.
                if (_enabled)
                    audioSrc.volume = 1;
                else
                    audioSrc.volume = 0;
            }
            else
            {
                Debug.LogFormat("********* 文件 {0} 不存在", clipPath);
            }
            return ret;
        }

        public int Play(AudioClip clip, int num)
        {
            AudioClip audioClip = clip;
            int ret = -1;
            if (audioClip)
            {
                _id++;
                ret = _id;
                AudioSource audioSrc = soundObj.AddComponent<AudioSource>();
                audioSrc.clip = audioClip;
                audioSrc.Play();
                AudioInfo audioInfo = new AudioInfo();
                audioInfo.audioSrc = audioSrc;
                audioInfo.num = num;
                // clipPath stays null here, so _FindAudioClip never returns this clip for a path
                // lookup.
                clipSrcDict.Add(_id, audioInfo);
                if (_enabled)
                    audioSrc.volume = 1;
                else
                    audioSrc.volume = 0;
            }
            else
            {
                Debug.LogFormat("********* 文件 {0} 不存在", clip);
            }
            return ret;
        }

        public void Stop(int id)
        {
            AudioInfo audioInfo = null;
            // An unknown or already removed id is ignored.
            if (clipSrcDict.TryGetValue(id, out audioInfo))
            {
                clipSrcDict.Remove(id);           
                audioInfo.audioSrc.Stop();
                // DestroyImmediate removes only the AudioSource component, not the shared
                // GameObject.
                Object.DestroyImmediate(audioInfo.audioSrc);
                Util.ClearMemory();
            }
        }

        public void StopAll()
        {
            foreach (var item in clipSrcDict)
            {
                AudioInfo audioInfo = item.Value;
                audioInfo.audioSrc.Stop();
                UnityEngine.Object.DestroyImmediate(audioInfo.audioSrc);
            }
            clipSrcDict.Clear();
            Util.ClearMemory();
        }

        public void Update()
        {
            // Keys are gathered first because removing entries from the dictionary while the
            // foreach runs over it would throw.
            List<int> removeList = new List<int>();
            foreach (var item in clipSrcDict)
            {
                AudioInfo audioInfo = item.Value;   
                if (!audioInfo.audioSrc.isPlaying)
                {
                    // With num 3 the clip plays, then num becomes 2 and it replays, then 1 and it
                    // replays, then 0 and the entry is removed, so num is the total number of
                    // plays; num 0 or less still plays once.
                    --audioInfo.num;   
                    if (audioInfo.num > 0)
                    {                
                        audioInfo.audioSrc.Play();
                    }
                    else
                    {
                        removeList.Add(item.Key);
                    }             
                }
            }

            foreach (int key in removeList)
            {
                Stop(key);
            }
        }

        public AudioClip GetAudioClip(int id)
        {
            AudioInfo audioInfo = null;
            if (clipSrcDict.TryGetValue(id, out audioInfo))
            {
                return audioInfo.audioSrc.clip;
            }
            return null;
        }

        AudioClip _FindAudioClip(string clipPath)
        {
            foreach (var item in clipSrcDict)
            {
                AudioInfo audioInfo = item.Value;
                if (audioInfo.clipPath == clipPath)
                {
                    return audioInfo.audioSrc.clip;
                }
            }
            return null;
        }

        public void Enable(bool enable)
        {
            _enabled = enable;
            foreach (var item in clipSrcDict)
            {
                AudioInfo audioInfo = item.Value;
                if (_enabled)
                    audioInfo.audioSrc.volume = 1;
                else
                    audioInfo.audioSrc.volume = 0;
            }
        }

        /// <summary>
        /// Pausing only mutes the source: it keeps playing and counting down, and resuming sets
        /// volume 1 without checking _enabled.
        /// </summary>
        public void PauseEffectSound(int id)
        {
            AudioInfo audioInfo = null;
            if (clipSrcDict.TryGetValue(id, out audioInfo))
            {
                audioInfo.audioSrc.volume = 0f;
            }
        }

        public void ResumeEffectSound(int id)
        {
            AudioInfo audioInfo = null;
            if (clipSrcDict.TryGetValue(id, out audioInfo))
            {
                audioInfo.audioSrc.volume = 1f;
            }
        }

        /// <summary>
        /// Returns false for ids that were never issued or were already removed after their last
        /// play.
        /// </summary>
        public bool IsPlaying(int id)
        {
            AudioInfo audioInfo = null;
            if (clipSrcDict.TryGetValue(id, out audioInfo))
            {
                return audioInfo.audioSrc.isPlaying;
            }
            return false;
        }
    }

    /// <summary>
    /// 声音管理类
    /// </summary>
    public class SoundManager : Manager
    {
        BackSound backSound;
        EffectSound effectSound;

        public SoundManager()
        {
        }

        void Awake()
        {
            // One child object holds all AudioSources, so they are parented under this manager's
            // transform.
            GameObject soundObj = new GameObject("SoundObj");
            soundObj.transform.SetParent(transform);

            backSound = new BackSound(soundObj);
            effectSound = new EffectSound(soundObj);
        }

        void Start () {}

        void OnDestroy()
        {
        }

        // 背景音乐是否开启
        public void EnableBackSound(bool enable)
        {
            backSound.Enable(enable);     
        }

        // 播放背景音, 单曲循环
        public void PlayBackSound(string clipPath)
        {
            backSound.Play(clipPath);
        }

        // 停止播放背景音
        public void StopBackSound()
        {
            backSound.Stop();
        }

        // 音效是否开启
        public bool IsEffectSoundPlaying(int id)
        {
            return effectSound.IsPlaying(id);
        }

        public void EnableEffectSound(bool enable)
        {
            effectSound.Enable(enable);
        }

        // 播放特效音
        public int PlayEffectSound(string clipPath)
        {
            // A count of 1 plays the clip once; the entry is removed after it finishes.
            return effectSound.Play(clipPath, 1);
        }

        public int PlayEffectSound(string clipPath, int num)
        {
            return effectSound.Play(clipPath, num);
        }

        public int PlayEffectSound(AudioClip clip)
        {
            return effectSound.Play(clip, 1);
        }

        // 得到某一特效AudioClip
        public AudioClip GetEffectSoundClip(int id)
        {
            return effectSound.GetAudioClip(id);
        }

        // 暂停某一特效
        public void PauseEffectSound(int id)
        {
            effectSound.PauseEffectSound(id);
        }

        // 重播特效
        public void ResumeEffectSound(int id)
        {
            effectSound.ResumeEffectSound(id);
        }

        // 停止某一特效播放
        public void StopEffectSound(int id)
        {
            effectSound.Stop(id);
        }

        // 停止所有特效声音
        public void StopAllEffectSound()
        {
            effectSound.StopAll();
        }

        void Update()
        {
            // Without this per-frame call, repeats never happen and finished sources are never
            // destroyed.
            effectSound.Update();
        }
    }
}
