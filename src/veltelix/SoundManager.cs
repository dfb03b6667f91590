/*
 * Plays background music, one-shot sound effects, button click sounds and full-screen movies
 * through Unity AudioSources, reached as a singleton from Lua. Music uses one looping source,
 * created on first use together with the scene's only AudioListener. PlayMusic loads the clip
 * asynchronously, stops the old track and then fades the new one in. Each effect gets its own
 * GameObject, held in a name-keyed dictionary until its clip length elapses or it is stopped.
 * Clicks share one source and cache their clips, and Clear tears down the music source, the
 * effects and the cached clips.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaFramework;
using LuaInterface;
using GameFramework;

namespace veltelix
{
    public class SoundManager : View, IClear, IInit, IStep
    {

        /// <summary>
        /// Volume added per fade step, so a fade from 0 reaches full volume after 1 / 0.05 = 20
        /// steps.
        /// </summary>
        public const float rate = 0.05f;

        private AudioSource bgsource;               // 背景音乐

        private AudioSource clickSound;             // 点击音效
        /// <summary>
        /// Prefixed path of the most recent click request, read later by playclickeffect when its
        /// timer fires.
        /// </summary>
        private string clickname;
        /// <summary>
        /// Keyed by the unprefixed effect name; while a name is present, new requests for that name
        /// are ignored.
        /// </summary>
        private Dictionary<string, AudioSource> effects = new Dictionary<string, AudioSource>();

        private static SoundManager instance = null;
        /// <summary>
        /// Caches the first non-null result, so a null from LuaHelper makes the next call ask
        /// again.
        /// </summary>
        public static SoundManager GetInstance(){
            if (instance == null)
            {
                instance = LuaHelper.GetSoundManager();
            }
            return instance;
        }

        /// <summary>
        /// Only written to PlayerPrefs here, never read back, so it starts true on every run.
        /// </summary>
        private bool _musicEnable = true;
        public bool effectEable = true;

        public void Init(){
        }
        public void setMusitInfoStart()
        {
        }

        public void Step(){
						
        }
        /// <summary>
        /// The bgsource field still refers to the destroyed source, but Unity's implicit bool
        /// treats it as missing, so PlayMusic creates a new one.
        /// </summary>
        public void Clear(){
            if (bgsource)
            {
                GameObject.Destroy(bgsource.gameObject);
            }

            StopAllEffect();

            // Destroys the cached click clip assets themselves and empties the cache; the click
            // source itself is kept.
            if (clickAudios.Count > 0)
            {
                foreach (KeyValuePair<string, AudioClip> data in clickAudios)
                {
                    GameObject.Destroy(data.Value);
                }
                clickAudios.Clear();
            }
        }
        #region 背景音乐

        // 背景音乐
        public bool musicEable{
            get { return _musicEnable; }
            // Turning music back on replays the current clip from its start, because turning it
            // off used Stop rather than Pause; the value is saved as 1 or 0.
            set {
                if (_musicEnable == value)
                    return;
                _musicEnable = value;
                if (bgsource != null) {
                    if (_musicEnable) {
                        bgsource.Play();
                    } else {
                        bgsource.Stop();
                    }
                }
                PlayerPrefs.SetInt(GameDefine.TEAM_MUSIC, value ? 1 : 0);
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// 播放背景音乐
        /// </summary>
        public void PlayMusic(string name, bool mute, Transform pos = null, string abName = "", int tp = 2)
        {
            // The implicit bool is also false for a source destroyed by Clear, so this rebuilds
            // it.
            if (!bgsource)
            {
                createbgsound();
            }

            AudioClip ac = null;

            // Declared first and assigned afterwards so the delegate can refer to itself when it
            // cancels its own timer.
            Action add = null;
            add = delegate {
                bgsource.volume = bgsource.volume + rate;
                if (bgsource.volume >= 1)
                {
                    bgsource.volume = 1;
                    Timer.cancelInvoke(add);
                }
            };

            Action startplay = null;
            // The clip is set even when music is off, so enabling it later plays this track; the
            // clip is renamed to the requested name so later name checks and currentMusic match
            // it.
            startplay = delegate {
                bgsource.transform.position = pos != null ? pos.position : Vector3.zero;
                bgsource.clip = ac;
                bgsource.clip.name = name;
                if (_musicEnable)
                {
                    bgsource.Play();
                    bgsource.volume = 0;
                    // Waits 3 seconds at volume 0, then starts the 0.01 s timer that runs add
                    // until volume reaches 1.
                    Timer.invoke(delegate { Timer.invoke(add, 0.01f, 0); }, 3f, 1);
                }
            };

            // An empty name means the current track; for example, PlayMusic("", false) while
            // "town" is loaded resumes "town" below.
            if (bgsource.clip != null && string.IsNullOrEmpty(name))
            {
                name = bgsource.clip.name;
            }

            // A request for the track already loaded skips loading and fading and only restarts it
            // if it is stopped; mute is not applied on this path.
            if (bgsource.clip != null && bgsource.clip.name == name)
            {
                if (!bgsource.isPlaying && _musicEnable)
                {
                    bgsource.Play();
                }
                return;
            }

            if (string.IsNullOrEmpty(name)){
                return;
            }

            string realName = "Sounds/" + name;
            // Sets the volume to 1 before the load, which may call back at once; the fade in
            // startplay then sets it back to 0 when the new clip begins.
            SetMusicMute(mute);
            // ac is filled in only inside the callback; startplay reads it and must run only
            // after this point. A null clip leaves the old music playing.
            AssetManager.GetInstance().getMusicAssetAsync<AudioClip>(AssetType.sound, realName, delegate(AudioClip acp)
            {
                ac = acp;
				if(ac==null){
					return;
				}
                // Resolves to the Action overload, which runs its callback whether or not anything
                // was playing, so startplay runs whenever bgsource exists.
                StopMusic(startplay);
            }, abName, tp);



        }
        /// <summary>
        /// 设置背景音乐是否静音
        /// </summary>
        /// <param name="bMute"></param>
        public void SetMusicMute(bool bMute, float fVolume = 1.0f)
        {
            // Has no null check, so it works only after createbgsound; it also overrides any fade
            // in progress.
            bgsource.volume = fVolume;
            bgsource.mute = bMute;
        }
        /// <summary>
        /// 暂停背景音乐
        /// </summary>
        public void PauseMusic()
        {
            if (bgsource == null)
                return;
            // Unlike StopMusic, Pause keeps the playback position.
            bgsource.Pause();
        }
        /// <summary>
        /// 停止背景音乐
		/// </summary>
		public void StopMusic(LuaFunction cbFunc = null)
		{
			// The callback runs both when a track was stopped and when there was nothing to stop,
			// but not when no source exists.
			if (bgsource == null)
				return;
			if (bgsource.clip == null||!_musicEnable)
			{
				if (cbFunc != null)
				{
					cbFunc.Call();
				}
				return;
			}
			bgsource.Stop();
			if (cbFunc != null)
			{
				cbFunc.Call();
			}
        }

        /// <summary>
        /// 停止背景音乐
        /// </summary>
		public void StopMusic(Action stopedCallBack = null)
		{
			if (bgsource == null)
				return;
			if (bgsource.clip == null || !_musicEnable)
			{
				if (stopedCallBack != null)
				{
					stopedCallBack();
				}
				return;
			}
			bgsource.Stop();
			if (stopedCallBack != null)
			{
				stopedCallBack();
			}
		}


		public string currentMusic
        {
            get
            {
                // Returns the name startplay gave the clip, not the asset path.
                return bgsource != null && bgsource.clip != null ? bgsource.clip.name : null;
            }
        }

        #endregion

        #region 音效


        /// <summary>
        /// 播放音效
        /// </summary>
		public void PlayEffectNew(string name, Transform pos = null, float volume = 1f, LuaFunction cbFunc = null, string abName = "", int tp = 2)
        {
            // The duplicate check runs only before loading; this version loads through
            // getMusicAssetAsync with the bundle name and type passed on.
            string realName = "Sounds/" + name;
            if (effects.ContainsKey(name))
            {
                return;
            }

            AssetManager.GetInstance().getMusicAssetAsync<AudioClip>(AssetType.sound, realName, delegate(AudioClip ac)
            {
                // Slashes become underscores in the object name, so "ui/click" gives
                // "_effect_audio_ui_click".
                GameObject obj = new GameObject("_effect_audio_" + name.Replace("/", "_"));
                obj.transform.position = pos != null ? pos.position : Vector3.zero;
                AudioSource source = obj.AddComponent<AudioSource>();
                source.clip = ac;
                source.loop = false;
                source.volume = volume;
                source.Play();
                effects.Add(name, source);
                // After the clip's length in seconds, the Lua callback runs and the effect is
                // destroyed, which frees its name for replay.
                Timer.invoke(delegate
                {
                    if (cbFunc != null)
                    {
                        cbFunc.Call();
                    }
                    StopEffect(name);
				}, ac.length, 1);
            }, abName, tp);
        }

		/// <summary>
		/// Loads through getAssetAsync without bundle arguments and reports the end through a C#
		/// Action.
		/// </summary>
		public void PlayEffect0(string name, Transform pos = null, float volume = 1f, Action endCallBack = null)
		{
			string realName = "Sounds/" + name;
			if (effects.ContainsKey(name))
			{
				return;
			}
			AssetManager.GetInstance().getAssetAsync<AudioClip>(AssetType.sound, realName, delegate (AudioClip ac)
			{
				// Another request for this effect may have landed while this one loaded; it blocks
				// this one as the check above does.
				if (effects.ContainsKey(name))
				{
					return;
				}
				GameObject obj = new GameObject("_effect_audio_" + name.Replace("/", "_"));
				obj.transform.position = pos != null ? pos.position : Vector3.zero;
				AudioSource source = obj.AddComponent<AudioSource>();
				source.clip = ac;
				source.loop = false;
				source.volume = volume;
				source.Play();
				effects.Add(name, source);
				Timer.invoke(delegate
				{
					if (endCallBack != null)
					{
						endCallBack();
					}
					StopEffect(name);
				}, ac.length, 1);
			});
		}

		/// <summary>
		/// 停止音效
		/// </summary>
		public void StopEffect(string name)
        {
            // Destroys the whole effect GameObject; an unknown name does nothing. Stopping early
            // does not cancel the timer set by the play methods, so their end callback still runs
            // later.
            if (effects.ContainsKey(name))
            {
                GameObject.Destroy(effects[name].gameObject);
                effects.Remove(name);
            }

        }
        /// <summary>
        /// 停止所有音效
        /// </summary>
        public void StopAllEffect()
        {
            // Everything is destroyed first and the dictionary cleared once afterwards, because
            // removing entries while enumerating its values would throw.
            var it = effects.Values.GetEnumerator();
            while (it.MoveNext())
            {
                GameObject.Destroy(it.Current.gameObject);
            }
            effects.Clear();

        }

        /// <summary>
        /// Unity expects a single active AudioListener, so every existing one is destroyed and the
        /// new listener sits on the music object, which startplay moves to the given position.
        /// </summary>
        private void createbgsound()
        {

            //删除已创建的
            AudioListener[] listeners = GameObject.FindObjectsOfType<AudioListener>();
            if (listeners != null)
            {
                foreach (AudioListener it in listeners)
                {
                    GameObject.Destroy(it);
                }
            }
            listeners = GameObject.FindObjectsOfType<AudioListener>();
            if (listeners != null)
            {
                foreach (AudioListener it in listeners)
                {
                    GameObject.Destroy(it);
                }
            }

            GameObject obj = new GameObject("_soundManager");
            bgsource = obj.AddComponent<AudioSource>();
            obj.AddComponent<AudioListener>();
            // Only music loops; effect and click sources play once.
            bgsource.loop = true;
        }
        #endregion
        #region 按钮点击音效

		/// <summary>
		/// False while an effect is still loading; true from playback start until it ends or is
		/// stopped.
		/// </summary>
		public bool hasEffect(string name)
		{
			return effects.ContainsKey(name);
		}

        /// <summary>
        /// 播放音效
        /// </summary>
        public void playClickEffect(string name)
        {
            // Calls within 0.01 s collapse into one: each cancels the pending playclickeffect and
            // schedules it again, so two clicks in the same frame play only the second name.
            if (clickSound == null)
            {
                createClickSound();
            }
            clickname = "Sounds/" + name;

            //自己和自己之间不响应
            Timer.cancelInvoke(playclickeffect);
            Timer.invoke(playclickeffect, 0.01f, 1);
        }

        void playclickeffect()
        {
            // Returns if the click source is missing or destroyed.
            if (!clickSound) return;

            // The cache is keyed by the prefixed path, so hits replay without loading.
            if (clickAudios.ContainsKey(clickname))
            {
                clickSound.clip = clickAudios[clickname];
                clickSound.Play();
            }
            else
            {
                // The name is kept for the callback, since a later click changes clickname while
                // the clip loads; a second load of the same name replaces the cached clip.
                string name = clickname;
                AssetManager.GetInstance().getAssetAsync<AudioClip>(AssetType.sound, name, delegate(AudioClip ac)
                {
                    clickSound.clip = ac;
                    clickSound.Play();
                    clickAudios[name] = ac;
                });
            }

        }

        /// <summary>
        /// Loaded click clips by "Sounds/" path; Clear destroys them.
        /// </summary>
        private Dictionary<string, AudioClip> clickAudios = new Dictionary<string, AudioClip>();

        private void createClickSound()
        {

            GameObject obj = new GameObject("_click_sound");
            // One shared source, so a new click cuts off the previous one while music and effects
            // keep playing.
            clickSound = obj.AddComponent<AudioSource>();
            clickSound.transform.position = Vector3.zero;
            clickSound.loop = false;
        }

        #endregion


        #region 播放mp4
        public void playMovie(string name)
        {
            // Appends the extension, so callers pass the name without ".mp4".
            string path = name + ".mp4";
            Logger.Info("playMovie-----------" + path);
            try
            {
                // Plays full screen with hidden controls, fitted to aspect on black; exceptions
                // are logged and not rethrown.
                Handheld.PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }
        #endregion




        #region 模拟器

        public static bool isEmulator()
        {
            try
            {
                // The identifier is read only so that a failure gets logged; the method returns
                // false in every case.
                string uuid = SystemInfo.deviceUniqueIdentifier;
            }catch(Exception e)
            {
                Logger.Error(e);
            }
            return false;
        }

        #endregion
    }
}
