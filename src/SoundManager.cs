/*
 * Routes game audio through three AudioSources for voice, sound effects and music, each with an
 * inspector volume from 0 to 1. Init applies those volumes and starts the background music for the
 * model's current category. Every Play method stops its source, swaps the clip and plays it, so
 * each source plays only one clip at a time. Muting zeroes all three volumes, and unmuting
 * restores the configured ones.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour
{
    private bool muted;
    /// <summary>
    /// Unmuting writes the field values back, so any volume set directly on a source elsewhere is
    /// overwritten.
    /// </summary>
    public bool Muted { get { return muted; } set { muted = value; if (value) { voicePlayer.volume = 0; sfxPlayer.volume = 0; musicPlayer.volume = 0; } else { voicePlayer.volume = voicePlayerVolume; sfxPlayer.volume = sfxPlayerVolume; musicPlayer.volume = musicPlayerVolume; } } }

    public AudioSource voicePlayer;
    [Range(0, 1f)]
    public float voicePlayerVolume;
    public AudioSource sfxPlayer;
    [Range(0, 1f)]
    public float sfxPlayerVolume;
    public AudioSource musicPlayer;
    [Range(0, 1f)]
    public float musicPlayerVolume;

    public void Init()
    {
        voicePlayer.volume = voicePlayerVolume;
        sfxPlayer.volume = sfxPlayerVolume;
        musicPlayer.volume = musicPlayerVolume;
        PlayBackgroundMusic(Core.Model.CurrentCategory);
    }

    public void ToggleMute()
    {
        Muted = Muted ? false : true;
    }

    public void PlayVoice(AudioClip clip)
    {
        voicePlayer.Stop();
        voicePlayer.clip = clip;
        voicePlayer.Play();
    }

    public void StopVoice()
    {
        voicePlayer.Stop();
    }

    public void PlaySFX(AudioClip clip)
    {
        sfxPlayer.Stop();
        sfxPlayer.clip = clip;
        sfxPlayer.Play();
    }

    /// <summary>
    /// The index selects from the database's sfxSounds list; index 0 is the clip PlayClickSound
    /// uses.
    /// </summary>
    public void PlaySFX(int index)
    {
        sfxPlayer.Stop();
        PlaySFX(Core.Model.Database.soundData.sfxSounds[index]);
    }

    public void StopSFX()
    {
        sfxPlayer.Stop();
    }

    public void PlayMusic(AudioClip clip)
    {
        StopMusic();
        musicPlayer.clip = clip;
        musicPlayer.Play();
    }

    public void StopMusic()
    {
        musicPlayer.Stop();
    }

    /// <summary>
    /// For AJ3 or any other category PlayMusic is not called, so whatever music is already playing
    /// keeps running.
    /// </summary>
    public void PlayBackgroundMusic(Category category)
    {
        switch (category)
        {
            case Category.AJ1:
                PlayMusic(Core.Model.Database.soundData.musicData.backgroundMuic[0]);
                break;
            case Category.AJ2:
                PlayMusic(Core.Model.Database.soundData.musicData.backgroundMuic[1]);
                break;
            case Category.AJ3:
                break;
            default:
                break;
        }
    }

    public void PlayClickSound()
    {
        PlaySFX(Core.Model.Database.soundData.sfxSounds[0]);
    }

    public void PlayPositiveReaction()
    {
        // PlayVoice stops the current voice clip first, so a new reaction cuts off one still
        // playing.
        PlayVoice(Core.Model.Database.soundData.GetRandomPositiveReaction());
    }

    public void PlayNegativeReaction()
    {
        PlayVoice(Core.Model.Database.soundData.GetRandomNegativeReaction());
    }
}
