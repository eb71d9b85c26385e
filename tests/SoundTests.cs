using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
    static List<AudioClip> Clips(int count) =>
        Enumerable.Range(0, count).Select(i => new AudioClip { name = "clip" + i }).ToList();

    [Fact]
    public void ReactionsNeverRepeatBackToBackAndOneClipStays()
    {
        var sound = new DatabaseSound01();
        sound.loboReactionsData.Lobo_positiv = Clips(2);
        sound.loboReactionsData.Lobo_negativ = Clips(3);
        AudioClip lastPositive = null, lastNegative = null;
        for (int i = 0; i < 50; i++) {
            var positive = sound.GetRandomPositiveReaction();
            var negative = sound.GetRandomNegativeReaction();
            Assert.NotSame(lastPositive, positive);
            Assert.NotSame(lastNegative, negative);
            lastPositive = positive;
            lastNegative = negative;
        }

        sound.loboReactionsData.Lobo_positiv = Clips(1);
        Assert.Same(sound.loboReactionsData.Lobo_positiv[0], sound.GetRandomPositiveReaction());
        Assert.Same(sound.loboReactionsData.Lobo_positiv[0], sound.GetRandomPositiveReaction());
    }
}
