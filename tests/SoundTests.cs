/*
 * Checks that random reaction clips never repeat back to back and that ratings are chosen by year.
 * It also checks that SoundManager's controls act on the music, effects and voice sources of a
 * started quiz scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
    /// <summary>
    /// Distinct clips, so NotSame compares real references.
    /// </summary>
    static List<AudioClip> Clips(int count) =>
        Enumerable.Range(0, count).Select(i => new AudioClip { name = "clip" + i }).ToList();

    /// <summary>
    /// Fifty draws; the first is compared only with null.
    /// </summary>
    static void NeverTwiceInARow(Func<AudioClip> draw)
    {
        AudioClip last = null;
        for (int i = 0; i < 50; i++) {
            var clip = draw();
            Assert.NotSame(last, clip);
            last = clip;
        }
    }

    [Fact]
    public void ReactionsNeverRepeatBackToBackOneClipStaysAndRatingsGoByYear()
    {
        var sound = new DatabaseSound01();
        sound.loboReactionsData.Lobo_positiv = Clips(2);
        sound.loboReactionsData.Lobo_negativ = Clips(3);
        NeverTwiceInARow(sound.GetRandomPositiveReaction);
        NeverTwiceInARow(sound.GetRandomNegativeReaction);
        // With a single clip, the no-repeat rule gives way and the same clip comes back.
        sound.loboReactionsData.Lobo_positiv = Clips(1);
        Assert.Same(sound.loboReactionsData.Lobo_positiv[0], sound.GetRandomPositiveReaction());
        Assert.Same(sound.loboReactionsData.Lobo_positiv[0], sound.GetRandomPositiveReaction());

        var reactions = new LoboReactionsStruct { Lobo_positiv = Clips(2), Lobo_negativ = Clips(2), AJ02Ratings = Clips(3) };
        NeverTwiceInARow(reactions.getRandomPositiveReaction);
        NeverTwiceInARow(reactions.getRandomNegativeReaction);
        // For AJ2, GetRating indexes AJ02Ratings; an unknown category throws.
        Assert.Same(reactions.AJ02Ratings[1], reactions.GetRating(Category.AJ2, 1));
        Assert.Throws<Exception>(() => reactions.GetRating((Category)7, 0));
    }

    [Fact]
    public void ControlsPlayAndStopTheirSourcesAndMuteRestoresTheSetVolumes()
    {
        QuizTests.Start(Category.AJ3);
        var sound = Core.SoundManager;
        var soundData = Core.Model.Database.soundData;
        var clip = new AudioClip();
        // An AJ3 scene starts without music playing.
        Assert.False(sound.musicPlayer.isPlaying);
        sound.PlayBackgroundMusic(Category.AJ2);
        Assert.Same(soundData.musicData.backgroundMuic[1], sound.musicPlayer.clip);
        Assert.True(sound.musicPlayer.isPlaying);
        sound.StopMusic();
        Assert.False(sound.musicPlayer.isPlaying);
        sound.PlayMusic(clip);
        Assert.Same(clip, sound.musicPlayer.clip);

        sound.PlayClickSound();
        Assert.Same(soundData.sfxSounds[0], sound.sfxPlayer.clip);
        sound.PlaySFX(2);
        Assert.Same(soundData.sfxSounds[2], sound.sfxPlayer.clip);
        sound.PlaySFX(clip);
        Assert.Same(clip, sound.sfxPlayer.clip);
        sound.StopSFX();
        Assert.False(sound.sfxPlayer.isPlaying);

        sound.PlayVoice(clip);
        Assert.Equal((clip, true), (sound.voicePlayer.clip, sound.voicePlayer.isPlaying));
        sound.StopVoice();
        Assert.False(sound.voicePlayer.isPlaying);

        // Muting zeroes all three sources; unmuting brings back 1, 0.8 and 0.5.
        sound.ToggleMute();
        Assert.Equal((0f, 0f, 0f), (sound.voicePlayer.volume, sound.sfxPlayer.volume, sound.musicPlayer.volume));
        sound.ToggleMute();
        Assert.Equal((1f, 0.8f, 0.5f), (sound.voicePlayer.volume, sound.sfxPlayer.volume, sound.musicPlayer.volume));
    }
}
