using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Placed in the Loading scene: the first one awakened is kept across scenes and a later copy
/// destroys itself. Plays the menu and result sounds and sets the game's sound volume.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource BackgroundLoop;
    public AudioSource SoundEffects;
    public AudioClip ButtonClick;
    public AudioClip Success;
    public AudioClip Failure;
    public AudioMixer Mixer;
    public AudioMixerGroup GameSound;

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// The saved volume is applied here rather than in Awake, as a mixer takes values from Start on.
    /// </summary>
    void Start()
    {
        Mixer.SetFloat(GameUtils.SOUND_VOLUME, PlayerPrefs.GetFloat(GameUtils.SOUND_VOLUME, 0f));
    }

    public void PlayButtonClickSound()
    {
        SoundEffects.PlayOneShot(ButtonClick);
    }

    public void PlaySuccess()
    {
        SoundEffects.PlayOneShot(Success);
    }

    public void PlayFailure()
    {
        SoundEffects.PlayOneShot(Failure);
    }

    /// <summary>
    /// -80 mutes and 0 is full volume; the value is saved for the next start.
    /// </summary>
    public void SetSoundVolume(float volume)
    {
        Mixer.SetFloat(GameUtils.SOUND_VOLUME, volume);
        PlayerPrefs.SetFloat(GameUtils.SOUND_VOLUME, volume);
        PlayerPrefs.Save();
    }
}
