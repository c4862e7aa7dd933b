/*
 * Plays background music and pooled positional sound effects through one AudioMixer. Start
 * registers each AAudioSource in NewaudioSources under its clip, hooks the GameSave sound and
 * music switches, and applies the saved values at once. PlaySound throttles each clip, reuses an
 * idle source for it or clones the first one, then plays at a world position. Music picks a random
 * clip from musicClip, and Update starts another one when the current track ends while play is
 * still wanted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

/// 一个看起来舒服的音频管理器
public class Manager_Sound : MonoBehaviour
{

    #region --字段--

    static Manager_Sound _instance;
    [SerializeField]
    AudioMixer mixer;
    [SerializeField]
    AudioClip[] musicClip;
    /// <summary>
    /// The wanted music state, as opposed to the IsMusicSoundPlay getter, which reports whether the
    /// source is actually playing.
    /// </summary>
    bool isMusicSoundPlay; // 期望播放状态
    #endregion
    #region --事件--
    #endregion

    #region --语言文字--
    #endregion
    #region --属性--
    #endregion
    #region --事件函数--
    #endregion


    #region --属性--

    public AAudioSource[] NewaudioSources;
    float musicVolume;
    float sFXVolume;

    private Dictionary<AudioClip, List<AAudioSource>> dictionary_New = new Dictionary<AudioClip, List<AAudioSource>>();
    private Dictionary<AudioClip, float> dictionary_time = new Dictionary<AudioClip, float>();

    public static Manager_Sound Instance { get { return _instance; } }

    #endregion
    #region --事件函数--
    void Awake()
    {
        // Unlike the other managers, every Awake overwrites the instance, so the last awakened one
        // wins.
        _instance = this;
    }

    /// <summary>
    /// 当前运行状态
    /// </summary>
    bool IsMusicSoundPlay
    {
        get { return GetMusicSource.isPlaying; }
        set
        {
            isMusicSoundPlay = value;
            if (value)
            {
                // musicClip must hold at least one clip, or indexing fails.
                AudioClip ac = musicClip[UnityEngine.Random.Range(0, musicClip.Length)];
                // Re-rolls until the clip differs from the current one; with a single clip, that
                // clip is reused.
                while (musicClip.Length > 1 && ac == GetMusicSource.clip)//如果与上一次相同
                {
                    ac = musicClip[UnityEngine.Random.Range(0, musicClip.Length)];
                }
                GetMusicSource.clip = ac;
                GetMusicSource.Play();
            }
            else
            {
                GetMusicSource.Stop();
            }
        }
    }

    AudioSource GetMusicSource
    {
        // Looks up the AudioSource on every access, so it must be on the same GameObject.
        get { return GetComponent<AudioSource>(); }
    }

    #endregion

    #region --函数--

    public void PlaySound(AudioClip audioClip, Vector3 worldPosition)
    {
        // Drops the call if this clip played more recently than the first source's Frequency_Max.
        // For example, with Frequency_Max 0.1 and the last play at 5.00, a call at 5.05 does
        // nothing. An unregistered clip makes this lookup throw.
        if (Time.time - dictionary_time[audioClip] < dictionary_New[audioClip][0].Frequency_Max)
        {
            return;
        }
        AAudioSource first = null;
        foreach (AAudioSource child in dictionary_New[audioClip])
        {
            if (!child.Source.isPlaying)
            {
                first = child;
                break;
            }
        }
        // Every source is busy, so a clone of the first source is added and kept in the list for
        // reuse.
        if (first == null)
        {
            GameObject g = Instantiate(dictionary_New[audioClip][0].gameObject, transform);
            first = g.GetComponent<AAudioSource>();
            dictionary_New[audioClip].Add(first);
        }
        first.transform.position = worldPosition;
        first.Source.Play();
        dictionary_time[audioClip] = Time.time;
    }

    /// Start this instance.
    void Start()
    {

        foreach (AAudioSource item in NewaudioSources)
        {
            // Each source must carry a distinct clip, because a repeated clip makes Add throw.
            dictionary_New.Add(item.Source.clip, new List<AAudioSource>());
            dictionary_time.Add(item.Source.clip, 0);
            dictionary_New[item.Source.clip].Add(item);
        }

        GameSave.Instance().OnSoundChange = Switch_Sound_CallBack;
        GameSave.Instance().OnMusiChange = Switch_Music_CallBack;

        // Applies the saved settings now, in addition to on later changes.
        Switch_Sound_CallBack(GameSave.Instance().SoundVolume);
        Switch_Music_CallBack(GameSave.Instance().MusiVolume);
    }

    /// Update this instance.
    void Update()
    {
        // Starts a new random clip when the track has ended but music is still wanted.
        if (isMusicSoundPlay && !IsMusicSoundPlay)
        {

            IsMusicSoundPlay = true;
        }
    }

    /// <summary>
    /// Plaies the music sound.
    /// </summary>
    /// <param name="isplay">播放状态</param>
    public void PlayMusicSound(bool isplay)
    {
        IsMusicSoundPlay = isplay;
    }


    /// <summary>
    /// Switch_s the sound_ call back.
    /// </summary>
    /// <param name="switch_Sound">Switch_ sound.</param>
    void Switch_Sound_CallBack(bool switch_Sound)
    {
        // Sets the exposed SFXVolume to 0 when on and to -80 when off.
        if (switch_Sound)
            mixer.SetFloat("SFXVolume", 0);
        else
        {
            mixer.SetFloat("SFXVolume", -80);
        }
    }
    /// <summary>
    /// Switch_s the music_ call back.
    /// </summary>
    /// <param name="switch_Music">Switch_ music.</param>
    void Switch_Music_CallBack(bool switch_Music)
    {
        if (switch_Music)
            mixer.SetFloat("MusicVolume", 0);
        else
        {
            mixer.SetFloat("MusicVolume", -80);
        }
    }

    /// <summary>
    /// 音乐声音大小
    /// </summary>
    float Music_Volume
    {
        set
        {
            // Only values strictly between -80 and 0 are stored; -80, 0 and anything outside that
            // range are ignored.
            if (value > -80 && value < 0)
            {
                musicVolume = value;
                mixer.SetFloat("MusicVolume", musicVolume);
            }
        }
        get
        {
            // Reads the current value back from the mixer rather than the cached field.
            mixer.GetFloat("MusicVolume", out musicVolume);
            return musicVolume;
        }
    }
    /// <summary>
    /// sfx声音
    /// </summary>
    float SFX_Volume
    {
        set
        {
            if (value > -80 && value < 0)
            {
                sFXVolume = value;
                mixer.SetFloat("SFXVolume", sFXVolume);
            }
        }
        get
        {
            mixer.GetFloat("SFXVolume", out sFXVolume);
            return sFXVolume;
        }
    }
    #endregion
}
