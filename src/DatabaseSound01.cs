/*
 * Sound asset with Lobo reaction lists, music data and SFX clips; the reaction getters pick a
 * random clip and remember it so the next pick differs.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Database Sound")]
public class DatabaseSound01 : ScriptableObject
{
    public LoboReactionsStruct loboReactionsData;
    public MusicStruct         musicData;
    public List<AudioClip>     sfxSounds = new List<AudioClip>();

    private AudioClip _lastPositiveClip;
    private AudioClip _lastNegativeClip;

    public AudioClip GetRandomClip(List<AudioClip> list)
    {
        // Random.Range with ints excludes the upper bound, so indexes run 0 to Count-1; an empty
        // list throws.
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    public AudioClip GetRandomPositiveReaction()
    {
        AudioClip currentClip = GetRandomClip(loboReactionsData.Lobo_positiv);

        // Re-rolls until the clip differs from the last one; with a single clip the loop is
        // skipped and that clip repeats.
        while (loboReactionsData.Lobo_positiv.Count > 1 && currentClip == _lastPositiveClip) {
            currentClip = GetRandomClip(loboReactionsData.Lobo_positiv);
        }

        _lastPositiveClip = currentClip;

        return currentClip;
    }

    public AudioClip GetRandomNegativeReaction()
    {
        AudioClip currentClip = GetRandomClip(loboReactionsData.Lobo_negativ);

        while (loboReactionsData.Lobo_negativ.Count > 1 && currentClip == _lastNegativeClip) {
            currentClip = GetRandomClip(loboReactionsData.Lobo_negativ);
        }

        _lastNegativeClip = currentClip;

        return currentClip;
    }
}
