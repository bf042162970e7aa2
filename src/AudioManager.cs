/*
 * Plays short interface effects on one shared AudioSource, and mutes or unmutes both the music and
 * effects sources according to the static GameManager.Sound flag, which FileManager loads from the
 * settings file. Other scripts reach it through the static instance set in Awake and call PlayClip
 * with a fixed string key.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    [Header("Audio Sources")]
    public AudioSource BgSoundAudioSource;
    public AudioSource EffectsAudioSource;

    [Header("Audio Sounds")]
    public AudioClip LSsound;
    public AudioClip ButoaneCategoriiSound;
    public AudioClip ParticuleSound;
    public AudioClip SnapShotSound;
    public AudioClip SlideSound;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        ManageSoundVolume();
    }

    /// <summary>
    /// Volume is only set here, so this must be called again after GameManager.Sound changes; Start
    /// calls it once.
    /// </summary>
    public void ManageSoundVolume()
    {
        if (GameManager.Sound)//Activeaza sunetul
        {
            BgSoundAudioSource.volume = 1;
            EffectsAudioSource.volume = 1;
        }
        else//deactiveaza
        {
            BgSoundAudioSource.volume = 0;
            EffectsAudioSource.volume = 0;
        }
    }

    /// <summary>
    /// Every key shares EffectsAudioSource, so a new effect replaces one still playing. A key that
    /// matches none of the exact lowercase strings below does nothing.
    /// </summary>
    public void PlayClip(string clipName)
    {
        if (!GameManager.Sound)//if sound is off
        {
            return;
        }


        if (clipName == "selectlevel")
        {
            EffectsAudioSource.clip = LSsound;
            EffectsAudioSource.Play();
        }
        else if (clipName == "particule")
        {
            EffectsAudioSource.clip = ParticuleSound;
            EffectsAudioSource.Play();
        }
        else if (clipName == "categorii")
        {
            EffectsAudioSource.clip = ButoaneCategoriiSound;
            EffectsAudioSource.Play();
        }
        else if (clipName == "snapshoot")
        {
            EffectsAudioSource.clip = SnapShotSound;
            EffectsAudioSource.Play();
        }
        else if (clipName == "slide")
        {
            EffectsAudioSource.clip = SlideSound;
            EffectsAudioSource.Play();
        }
    }
}
