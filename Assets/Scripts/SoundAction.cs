/*
 * Plays background music through one shared AudioSource on the UIRoot object, and one-shot effects
 * through temporary objects made from Data.soundPerfab. Each effect object is destroyed after its
 * clip length. Clips load asynchronously through LoadRes, so playback starts in a callback after
 * the call returns. PlayerPrefs switches default to 1 (on) and gate music and effects. StopMusic
 * only mutes, and RePlayMusic restarts the last requested track if nothing is playing.
 */
using UnityEngine;

/// <summary>
/// 音频播放管理器
/// </summary>
public class SoundAction : MonoBehaviour
{
    /// <summary>
    /// 背景音乐播放器
    /// </summary>
    public static AudioSource musicPlayer;
    /// <summary>
    /// Set before the music switch is checked, so a track requested while music is off can still be
    /// started later by RePlayMusic.
    /// </summary>
    private static string nowMusicName;
    private void Awake()
    {
        musicPlayer = GameObject.Find("UIRoot").GetComponent<AudioSource>();
    }

    /// <summary>
    /// 静音
    /// </summary>
    public static void StopMusic()
    {
        musicPlayer.mute = true;
    }

    //音乐开启
    public static void RePlayMusic()
    {
        musicPlayer.mute = false;
        if(!musicPlayer.isPlaying)
        {
            PlayMusic(nowMusicName);
        }
    }

    public static void PlayMusic(string musicName)
    {
        nowMusicName = musicName;
        // Looked up again here so a call made before Awake still finds the player.
        if (musicPlayer == null)
        {
            musicPlayer = GameObject.Find("UIRoot").GetComponent<AudioSource>();
        }
        if (PlayerPrefs.GetInt(PrefsName.MusicSwitch, 1) == 0)
        {
            return;

        }
        LoadRes.Instance.loadSoundAysn(musicName, delegate(AudioClip ac)
        {
            musicPlayer.clip = ac;

            if (musicPlayer.clip != null)
            {
                musicPlayer.Play();

            }
        });
    }


    /// <summary>
    /// Empty names and a sound switch of 0 return before loading; any exception in the load
    /// callback is caught and only the sound name is logged.
    /// </summary>
    public static void PlayUISound(string __soundName)
    {
        if (PlayerPrefs.GetInt(PrefsName.SoundSwitch, 1) == 0||string.IsNullOrEmpty(__soundName))
        {
            return;

        }


        LoadRes.Instance.loadSoundAysn(__soundName, delegate(AudioClip ac)
        {
            try
            {
                GameObject o = NGUITools.AddChild(Main.Instance.gameObject, Data.soundPerfab);
              AudioSource   _audioSource = o.GetComponent<AudioSource>();
                _audioSource.clip = ac;
               
                     _audioSource.Play();
                     Destroy(_audioSource.gameObject, ac.length);
           }
            catch
           {
               Debug.Log(__soundName);
           }

        });

    }


    public static void PlayAudio(string soundName, Transform point)
    {
        if (PlayerPrefs.GetInt(PrefsName.SoundSwitch, 1) == 0 || string.IsNullOrEmpty(soundName))
        {
            return;

        }
        if(point.Find(soundName)!=null)
        {
            Destroy(point.Find(soundName));
        }

        LoadRes.Instance.loadSoundAysn(soundName, delegate(AudioClip ac)
        {
            try
            {
                // Checked inside the callback because the clip arrives later, by which time point
                // may be destroyed or inactive; Unity's bool test also catches destroyed objects.
                if (point != null && point && point.gameObject.activeInHierarchy)
                {
                    GameObject o = NGUITools.AddChild(point.gameObject, Data.soundPerfab);
                    AudioSource _audioSource = o.GetComponent<AudioSource>();
                    _audioSource.clip = ac;

                    _audioSource.Play();
                    Destroy(_audioSource.gameObject, ac.length);
                }
            }
            catch
            {
                Debug.Log(soundName);
            }

        });


    }

}
