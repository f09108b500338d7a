/*
 * Plays BGM, sound effects and voices on fixed pools of AudioSources, one pool per category, and
 * tracks each channel's state from frame to frame. A channel is in use while its kind for its
 * category is anything but Invalid, and playing claims the first free one. Update frees a channel
 * once its source stops, moves fades toward their targets with SmoothDamp, and otherwise holds the
 * volume at category times master. A BGM switch can stop the old track at once or fade it out
 * while a new channel fades in. Clips load from Resources by category and kind name, and SE and
 * voice clips are cached.
 */
using UnityEngine;

using System.Collections.Generic;

namespace BrimeLin
{
    public class SoundManager : BrimeLin.SingletonMonoBehaviour<SoundManager>
    {
        /// <summary>
        /// Master has no pool and only names the master volume. Load refuses it and
        /// GetAvailableChannel returns null for it.
        /// </summary>
        public enum eSoundCategory
        {
            Bgm,
            Se,
            Voice,

            Master = 999
        }

        /// <summary>
        /// Wraps one AudioSource together with the kind it plays and its pause, delay and fade
        /// state. Only the kind field that matches its pool is set, and Invalid in that field means
        /// the channel is free.
        /// </summary>
        [System.Serializable]
        private class AudioChannel
        {
            [SerializeField, ReadOnly]
            private int _id;
            public int Id { get { return _id; } }

            [SerializeField, ReadOnly]
            private AudioSource _source;

            [SerializeField, ReadOnly]
            private eSoundBgmKind _bgmType;
            public eSoundBgmKind BgmType
            {
                get { return _bgmType; }
                set { _bgmType = value; }
            }

            [SerializeField, ReadOnly]
            private eSoundSeKind _seType;
            public eSoundSeKind SeType
            {
                get { return _seType; }
                set { _seType = value; }
            }

            [SerializeField, ReadOnly]
            private eSoundVoiceKind _voiceType;
            public eSoundVoiceKind VoiceType
            {
                get { return _voiceType; }
                set { _voiceType = value; }
            }

            public bool IsPlaying { get { return _source.isPlaying; } }

            [SerializeField, ReadOnly]
            private bool _isPause;
            /// <summary>
            /// A delayed start counts as paused, so Update neither stops nor fades the channel
            /// until the delay ends.
            /// </summary>
            public bool IsPause { get { return _isPause || _isDelay; } }

            [SerializeField, ReadOnly]
            private bool _isDelay;

            /// <summary>
            /// A target of -1 means no fade. Reset and ResetFade put it back there.
            /// </summary>
            public bool IsFade { get { return (_toVolume >= 0.0f); } }

            /// <summary>
            /// A fade counts as done within FADE_SRETHOLD of the target, so Update can snap to the
            /// exact value instead of waiting for SmoothDamp to land on it.
            /// </summary>
            public bool IsFinishFade { get { return (System.Math.Abs(_source.volume - _toVolume) <= FADE_SRETHOLD); } }

            /// <summary>
            /// This is a public field, not a property, because Mathf.SmoothDamp takes it by ref and
            /// keeps the fade's speed in it between frames.
            /// </summary>
            [HideInInspector]
            public float Velocity;

            [SerializeField, ReadOnly]
            private bool _stopOnFinish;
            public bool StopOnFinish { get { return _stopOnFinish; } }

            public float Volume
            {
                get { return _source.volume; }
                set { _source.volume = value; }
            }

            [SerializeField, ReadOnly]
            private float _toVolume;
            public float ToVolume { get { return _toVolume; } }


            public float Pitch
            {
                get { return _source.pitch; }
                set { _source.pitch = value; }
            }


            /// <summary>
            /// Turning off playOnAwake means the source only plays through Play. Reset then marks
            /// the new channel free.
            /// </summary>
            public AudioChannel(int id, AudioSource source)
            {
                _id = id;
                _source = source;
                _source.playOnAwake = false;

                Reset();
            }

            /// <summary>
            /// Returns the channel to free: every kind Invalid, no clip, no loop, full volume, no
            /// fade, no pause and no delay. Mute and pitch are left as they are.
            /// </summary>
            private void Reset()
            {
                _bgmType = eSoundBgmKind.Invalid;
                _seType = eSoundSeKind.Invalid;
                _voiceType = eSoundVoiceKind.Invalid;
                _source.clip = null;
                _source.loop = false;
                _source.volume = 1.0f;
                _stopOnFinish = false;
                _toVolume = -1.0f;
                _isPause = false;
                _isDelay = false;
            }

            public void Play(eSoundBgmKind bgm, AudioClip clip, bool loop, float volume, float delay = 0.0f)
            {
                BgmType = bgm;

                Play(clip, loop, volume, delay);
            }

            public void Play(eSoundSeKind se, AudioClip clip, bool loop, float volume, float delay = 0.0f)
            {
                SeType = se;

                Play(clip, loop, volume, delay);
            }

            public void Play(eSoundVoiceKind voice, AudioClip clip, bool loop, float volume, float delay = 0.0f)
            {
                VoiceType = voice;

                Play(clip, loop, volume, delay);
            }

            private void Play(AudioClip clip, bool loop, float volume, float delay)
            {
                SetClip(clip, loop, volume);

                // A delay of exactly 0 starts at once, and any other value goes through
                // PlayDelayed.
                if (delay == 0.0f)
                {
                    _source.Play();
                    return;
                }

                // Counts as paused during the delay. The source is not playing yet, and without
                // this flag Update would see it as finished and stop it. A Pause in the delay
                // keeps its own flag, so the end of the delay does not clear it.
                _isDelay = true;
                // The channel is a plain serializable class, not a component, so the manager
                // instance runs its wait.
                Instance.StartCoroutine(CrDelayResume(delay));
                _source.PlayDelayed(delay);
            }

            private System.Collections.IEnumerator CrDelayResume(float delay)
            {
                yield return new WaitForSeconds(delay);
                _isDelay = false;
            }

            private void SetClip(AudioClip clip, bool loop, float volume)
            {
                _source.clip = clip;
                _source.loop = loop;
                _source.volume = volume;
            }

            public void StopChannel()
            {
                _source.Stop();
                Reset();
            }

            public void Pause()
            {
                _source.Pause();
                _isPause = true;
            }

            public void Resume()
            {
                _source.UnPause();
                _isPause = false;
            }

            /// <summary>
            /// Writes the start volume at once, and Update then moves it toward the target. With
            /// stopOnFinish set, the channel is stopped and freed when it reaches 0.
            /// </summary>
            public void SetFade(float from, float to, bool stopOnFinish)
            {
                if (this.Volume != from)
                    this.Volume = from;

                _toVolume = to;
                _stopOnFinish = stopOnFinish;
            }

            public void ResetFade()
            {
                _toVolume = -1.0f;
                _stopOnFinish = false;
            }

            public void SetMute(bool mute)
            {
                _source.mute = mute;
            }
        }

        [SerializeField]
        private List<AudioChannel> _bgmChannelList;

        [SerializeField]
        private List<AudioChannel> _seChannelList;

        [SerializeField]
        private List<AudioChannel> _voiceChannelList;

        /// <summary>
        /// The channel holding the track BGM_Play last started. Channels it has faded away from are
        /// no longer referenced here but are still updated until freed.
        /// </summary>
        private AudioChannel _currentBgmChannel;

        /// <summary>
        /// For example, a volume of 0.995 with a target of 1 counts as done and is set to 1.
        /// </summary>
        public const float FADE_SRETHOLD = 0.01f;

        protected override void OnCreate()
        {
            MakeChannels();
        }

        /// <summary>
        /// Only channels in use are processed. Each gets its category volume times master as the
        /// level to hold when it is not fading.
        /// </summary>
        private void Update()
        {
            foreach (var channel in _bgmChannelList.FindAll(x => { return (x.BgmType != eSoundBgmKind.Invalid); }))
            {
                ProcUpdateChannel(channel, _volumeBGM * _volumeMaster);
            }

            foreach (var channel in _seChannelList.FindAll(x => { return (x.SeType != eSoundSeKind.Invalid); }))
            {
                ProcUpdateChannel(channel, _volumeSE * _volumeMaster);
            }

            foreach (var channel in _voiceChannelList.FindAll(x => { return (x.VoiceType != eSoundVoiceKind.Invalid); }))
            {
                ProcUpdateChannel(channel, _volumeVoice * _volumeMaster);
            }
        }

        private void MakeChannels()
        {
            // The lists are only built when null or empty (as the engine deserializes them), so
            // channels that already exist are kept and no extra AudioSources are added.
            if (_bgmChannelList == null || _bgmChannelList.Count == 0)
            {
                _bgmChannelList = new List<AudioChannel>();

                for (int i = 0; i < SoundDefine.CHANNEL_NUM_BGM; ++i)
                {
                    // Ids start at 1 within each pool, and every channel owns a separate
                    // AudioSource on the manager's GameObject.
                    var channel = new AudioChannel(i + 1, gameObject.AddComponent<AudioSource>());
                    _bgmChannelList.Add(channel);
                }
            }

            if (_seChannelList == null || _seChannelList.Count == 0)
            {
                _seChannelList = new List<AudioChannel>();

                for (int i = 0; i < SoundDefine.CHANNEL_NUM_SE; ++i)
                {
                    var channel = new AudioChannel(i + 1, gameObject.AddComponent<AudioSource>());
                    _seChannelList.Add(channel);
                }
            }

            if (_voiceChannelList == null || _voiceChannelList.Count == 0)
            {
                _voiceChannelList = new List<AudioChannel>();

                for (int i = 0; i < SoundDefine.CHANNEL_NUM_VOICE; ++i)
                {
                    var channel = new AudioChannel(i + 1, gameObject.AddComponent<AudioSource>());
                    _voiceChannelList.Add(channel);
                }
            }
        }

        /// <summary>
        /// Order matters here. Paused and delayed channels are skipped first, because a paused
        /// AudioSource reports isPlaying as false and would otherwise be stopped and freed.
        /// </summary>
        private void ProcUpdateChannel(AudioChannel channel, float volume)
        {
            if (channel.IsPause)
                return;

            // A non-looping clip that has ended lands here, and StopChannel frees the channel for
            // reuse.
            if (!channel.IsPlaying)
            {
                channel.StopChannel();
                return;
            }

            if (channel.IsFade)
            {
                // BGM_FADE_SMOOTHTIME sets the pace of fades in every category, not only BGM.
                channel.Volume = Mathf.SmoothDamp(channel.Volume, channel.ToVolume, ref channel.Velocity, SoundDefine.BGM_FADE_SMOOTHTIME);
                if (channel.IsFinishFade)
                {
                    // Snaps to the exact target. Only a fade to 0 that asked for it stops the
                    // channel. Any other fade just ends, and from then on the lower branch holds
                    // the category volume.
                    channel.Volume = channel.ToVolume;
                    if (channel.StopOnFinish && channel.Volume == 0.0f)
                    {
                        channel.StopChannel();
                    }
                    else
                    {
                        channel.ResetFade();
                    }
                }
            }
            else if (channel.Volume != volume)
            {
                // With no fade, changes to the category or master volume reach playing channels
                // here on the next frame. A channel mid-fade keeps its old target until the fade
                // ends.
                channel.Volume = volume;
            }
        }

        /// <summary>
        /// Returns the first free channel in the pool, or null when every channel is busy or the
        /// category is Master.
        /// </summary>
        private AudioChannel GetAvailableChannel(eSoundCategory category)
        {
            switch (category)
            {
                case eSoundCategory.Bgm:
                    return _bgmChannelList.Find(x => x.BgmType == eSoundBgmKind.Invalid);

                case eSoundCategory.Se:
                    return _seChannelList.Find(x => x.SeType == eSoundSeKind.Invalid);

                case eSoundCategory.Voice:
                    return _voiceChannelList.Find(x => x.VoiceType == eSoundVoiceKind.Invalid);
            }

            return null;
        }

        public enum eBgmSwitchType
        {
            Stop,
            Fade,
            CrossFade,
        }

        /// <summary>
        /// Asking for the kind already on the current channel does nothing, so the track is not
        /// restarted. The free channel is looked up before the current one is touched, so the
        /// current channel is only picked if it was already free.
        /// </summary>
        public void BGM_Play(eSoundBgmKind bgm, bool loop, eBgmSwitchType switchType)
        {
            if (_currentBgmChannel != null && _currentBgmChannel.BgmType == bgm)
                return;

            var clip = BGM_Load(bgm);
            if (clip == null)
                return;

            var useChannel = GetAvailableChannel(eSoundCategory.Bgm);

            switch (switchType)
            {
                case eBgmSwitchType.Stop:
                    if (_currentBgmChannel != null)
                        _currentBgmChannel.StopChannel();

                    // With no free channel, the stopped current channel is reused.
                    _currentBgmChannel = useChannel ?? _currentBgmChannel;
                    _currentBgmChannel.Play(bgm, clip, loop, _volumeMaster * _volumeBGM);
                    break;

                case eBgmSwitchType.Fade:
                    if (useChannel != null)
                    {
                        // The old channel fades from its present volume to 0 and is stopped, and
                        // so freed, when it gets there.
                        if (_currentBgmChannel != null)
                            _currentBgmChannel.SetFade(_currentBgmChannel.Volume, 0.0f, true);

                        _currentBgmChannel = useChannel;
                        // The start is delayed by BGM_FADE_DURATION, and Update skips a delayed
                        // channel. The old track therefore fades for that long before the new one
                        // starts and begins its fade-in.
                        _currentBgmChannel.Play(bgm, clip, loop, _volumeMaster * _volumeBGM, SoundDefine.BGM_FADE_DURATION);
                        // This must follow Play, which writes full volume. It drops the volume to
                        // 0 as the fade's start.
                        _currentBgmChannel.SetFade(0.0f, _volumeMaster * _volumeBGM, false);
                        break;
                    }
                    else
                    {
                        // Without a free channel, the new clip replaces the current one at full
                        // volume, with no fade.
                        _currentBgmChannel.Play(bgm, clip, loop, _volumeMaster * _volumeBGM);
                    }

                    break;

                case eBgmSwitchType.CrossFade:
                    if (useChannel != null)
                    {
                        if (_currentBgmChannel != null)
                            _currentBgmChannel.SetFade(_currentBgmChannel.Volume, 0.0f, true);

                        _currentBgmChannel = useChannel;
                        // There is no delay here, so the old track fades out while the new one
                        // fades in.
                        _currentBgmChannel.Play(bgm, clip, loop, _volumeMaster * _volumeBGM);
                        _currentBgmChannel.SetFade(0.0f, _volumeMaster * _volumeBGM, false);
                        break;
                    }
                    else
                    {
                        _currentBgmChannel.Play(bgm, clip, loop, _volumeMaster * _volumeBGM);
                    }

                    break;
            }
        }

        public void BGM_Stop()
        {
            // The channel stays referenced but its kind becomes Invalid, so a later BGM_Play of
            // the same track is not skipped.
            _currentBgmChannel?.StopChannel();
        }

        public void BGM_Pause()
        {
            // Update skips a paused channel, so any fade on it waits until Resume.
            _currentBgmChannel?.Pause();
        }

        public void BGM_Resume()
        {
            _currentBgmChannel?.Resume();
        }

        /// <summary>
        /// Sets the BGM volume and fades the current channel to it times master. The target equals
        /// the level Update holds afterwards, so nothing jumps when the fade ends.
        /// </summary>
        public void BGM_Fade(float value)
        {
            _volumeBGM = value;
            _currentBgmChannel?.SetFade(_currentBgmChannel.Volume, _volumeMaster * _volumeBGM, false);
        }

        public void BGM_Mute()
        {
            // Mute is set on every channel, free ones too, and Reset leaves it alone, so tracks
            // started later stay muted until BGM_UnMute.
            foreach (var channel in _bgmChannelList)
            {
                channel.SetMute(true);
            }
        }

        public void BGM_UnMute()
        {
            foreach (var channel in _bgmChannelList)
            {
                channel.SetMute(false);
            }
        }

        public AudioClip BGM_Load(eSoundBgmKind bgm)
        {
            // BGM clips are loaded on every call, with no cache like the ones SE and voice use.
            return Load(eSoundCategory.Bgm, bgm.ToString());
        }

        /// <summary>
        /// The volume argument scales the SE times master level at the start. Pitch is set on the
        /// channel after Play and stays with that channel until it is set again.
        /// </summary>
        public void SE_Play(eSoundSeKind se, bool loop, float pitch = 1.0f, float volume = 1.0f)
        {
            var clip = SE_Load(se);
            if (clip == null)
                return;

            var useChannel = GetAvailableChannel(eSoundCategory.Se);
            // When every SE channel is busy, the sound is dropped with a warning and no playing
            // channel is cut off.
            if (useChannel == null)
            {
                Debug.LogWarning(string.Format("SoundManager:SE再生上限({0})", se));
                return;
            }

            useChannel.Play(se, clip, loop, _volumeMaster * _volumeSE * volume);
            useChannel.Pitch = pitch;
        }

        public void SE_Stop(eSoundSeKind se)
        {
            // Stops every channel playing this kind, since the same effect can run on several
            // channels at once.
            var channels = _seChannelList.FindAll(x => x.SeType == se);
            foreach (var channel in channels)
            {
                channel.StopChannel();
            }
        }

        /// <summary>
        /// Caches clips per SE kind. Failed loads are not stored, so a missing clip is retried, and
        /// logged, on every call.
        /// </summary>
        private Dictionary<eSoundSeKind, AudioClip> _seBufferDic = new Dictionary<eSoundSeKind, AudioClip>();

        public AudioClip SE_Load(eSoundSeKind se)
        {
            if (_seBufferDic.ContainsKey(se) == true)
                return _seBufferDic[se];

            var clip = Load(eSoundCategory.Se, se.ToString());

            if (clip != null)
                _seBufferDic.Add(se, clip);

            return clip;
        }

        public void SE_Mute()
        {
            foreach (var channel in _seChannelList)
            {
                channel.SetMute(true);
            }
        }

        public void SE_UnMute()
        {
            foreach (var channel in _seChannelList)
            {
                channel.SetMute(false);
            }
        }

        /// <summary>
        /// Works like SE_Play but takes no volume or pitch arguments. When every voice channel is
        /// busy, the voice is dropped with a warning.
        /// </summary>
        public void Voice_Play(eSoundVoiceKind voice, bool loop)
        {
            var clip = Voice_Load(voice);
            if(clip == null)
            {
                return;
            }

            var useChannel = GetAvailableChannel(eSoundCategory.Voice);
            if(useChannel == null)
            {
                Debug.LogWarning($"SoundManager:Voice再生上限({voice})");
                return;
            }

            useChannel.Play(voice, clip, loop, _volumeMaster * _volumeVoice);
        }

        public void Voice_Stop(eSoundVoiceKind voice)
        {
            var channels = _voiceChannelList.FindAll(x => x.VoiceType == voice);
            foreach (var channel in channels)
            {
                channel.StopChannel();
            }
        }

        private Dictionary<eSoundVoiceKind, AudioClip> _voiceBufferDic = new Dictionary<eSoundVoiceKind, AudioClip>();

        public AudioClip Voice_Load(eSoundVoiceKind voice)
        {
            if (_voiceBufferDic.ContainsKey(voice) == true)
                return _voiceBufferDic[voice];

            var clip = Load(eSoundCategory.Voice, voice.ToString());

            if (clip != null)
                _voiceBufferDic.Add(voice, clip);

            return clip;
        }

        public void MuteVoice()
        {
            foreach (var channel in _voiceChannelList)
            {
                channel.SetMute(true);
            }
        }

        public void UnMuteVoice()
        {
            foreach (var channel in _voiceChannelList)
            {
                channel.SetMute(false);
            }
        }

        /// <summary>
        /// Stops only the channels in use in each category, through the singleton instance.
        /// </summary>
        public static void Sound_StopAll()
        {
            Instance.Sound_StopCategory(eSoundCategory.Bgm);
            Instance.Sound_StopCategory(eSoundCategory.Se);
            Instance.Sound_StopCategory(eSoundCategory.Voice);
        }

        public void Sound_StopCategory(eSoundCategory category)
        {
            switch (category)
            {
                case eSoundCategory.Bgm:
                    var bgmList = _bgmChannelList.FindAll(x => { return (x.BgmType != eSoundBgmKind.Invalid); });
                    foreach (var channel in bgmList)
                    {
                        channel.StopChannel();
                    }
                    break;

                case eSoundCategory.Se:
                    var seList = _seChannelList.FindAll(x => { return (x.SeType != eSoundSeKind.Invalid); });
                    foreach (var channel in seList)
                    {
                        channel.StopChannel();
                    }
                    break;

                case eSoundCategory.Voice:
                    var voiceList = _voiceChannelList.FindAll(x => { return (x.VoiceType != eSoundVoiceKind.Invalid); });
                    foreach (var channel in voiceList)
                    {
                        channel.StopChannel();
                    }
                    break;
            }
        }


        /// <summary>
        /// Builds a Resources path from the category name in upper case and the kind name with each
        /// underscore turned into a folder separator. For example, kind A_B in category Se loads
        /// Sounds/SE/A/B. Master or an empty name is refused and logged.
        /// </summary>
        private AudioClip Load(eSoundCategory category, string cripName)
        {
            string categoryName = category.ToString().ToUpper();

            if (category == eSoundCategory.Master || string.IsNullOrEmpty(cripName))
            {
                Debug.LogError("SoundHelper:" + categoryName + "ロード失敗(" + cripName + ")");
                return null;
            }

            var clip = Resources.Load<AudioClip>("Sounds/" + categoryName + "/" + cripName.Replace("_", "/"));

            if(clip == null)
            {
                Debug.LogError("SoundHelper:" + categoryName + "ロード失敗 (" + cripName + "->Resources/Sounds/" + categoryName + "/" + cripName.Replace("_", "/") + ")");
                return null;
            }
            
            return clip;
        }
        /// <summary>
        /// The caches are cleared first so they no longer hold clips. UnloadUnusedAssets can then
        /// free clips that no AudioSource still references.
        /// </summary>
        public void Sound_UnLoadAll()
        {
            _seBufferDic.Clear();
            _voiceBufferDic.Clear();
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Category volumes start at 1. A channel's held level is its category value times master,
        /// so BGM 0.5 with master 0.8 gives 0.4.
        /// </summary>
        private float _volumeMaster = 1.0f;
        private float _volumeBGM = 1.0f;
        private float _volumeSE = 1.0f;
        private float _volumeVoice = 1.0f;

        public float Volume_Get(eSoundCategory category)
        {
            switch (category)
            {
                case eSoundCategory.Bgm: return _volumeBGM;
                case eSoundCategory.Se: return _volumeSE;
                case eSoundCategory.Voice: return _volumeVoice;
                case eSoundCategory.Master: return _volumeMaster;
            }

            return 0.0f;
        }

        public void Volume_Set(eSoundCategory category, float value)
        {
            switch (category)
            {
                // Clamped, so 1.5 is stored as 1 and -0.2 as 0.
                case eSoundCategory.Bgm: _volumeBGM = Mathf.Clamp01(value); break;
                case eSoundCategory.Se: _volumeSE = Mathf.Clamp01(value); break;
                case eSoundCategory.Voice: _volumeVoice = Mathf.Clamp01(value); break;
                case eSoundCategory.Master: _volumeMaster = Mathf.Clamp01(value); break;
            }
        }

        /// <summary>
        /// Mutes every channel's source but leaves the stored volumes unchanged, so unmuting
        /// restores the same levels.
        /// </summary>
        public static void Sound_MuteMaster()
        {
            Instance.BGM_Mute();
            Instance.SE_Mute();
            Instance.MuteVoice();
        }

        public static void Sound_UnMuteMaster()
        {
            Instance.BGM_UnMute();
            Instance.SE_UnMute();
            Instance.UnMuteVoice();
        }
    }
}
