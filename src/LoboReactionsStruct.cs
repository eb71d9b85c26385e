/*
 * Serializable struct of Lobo clips: intro, outro, per-category rating lists and positive and
 * negative reactions. Its getters pick randomly and avoid repeating the previous reaction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct LoboReactionsStruct
{
    public List<AudioClip> Intros;
    public List<AudioClip> Outros;
    public List<AudioClip> AJ01Ratings;
    public List<AudioClip> AJ02Ratings;
    public List<AudioClip> AJ03Ratings;

    public List<AudioClip> Lobo_positiv;
    public List<AudioClip> Lobo_negativ;

    /// <summary>
    /// Because this is a struct, these remembered clips belong to whichever copy a getter runs on.
    /// </summary>
    private AudioClip lastPositiveClip;
    private AudioClip lastNegativeClip;

    /// <summary>
    /// Maps AJ1, AJ2 and AJ3 to their rating lists; other categories throw, as does an index past a
    /// list's end.
    /// </summary>
    public AudioClip GetRating(Category category, int index)
    {
        switch (category) {
            case Category.AJ1:
                return AJ01Ratings[index];
            case Category.AJ2:
                return AJ02Ratings[index];
            case Category.AJ3:
                return AJ03Ratings[index];
            default:
                throw new Exception();
        }
    }

    public AudioClip getRandomClip(List<AudioClip> list)
    {
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    public AudioClip getRandomPositiveReaction()
    {
        AudioClip currentClip = getRandomClip(Lobo_positiv);

        // Redraws while the pick equals the last one, unless the list holds one clip.
        while (Lobo_positiv.Count > 1 && currentClip == lastPositiveClip) {
            currentClip = getRandomClip(Lobo_positiv);
        }

        lastPositiveClip = currentClip;

        return currentClip;
    }

    public AudioClip getRandomNegativeReaction()
    {
        AudioClip currentClip = getRandomClip(Lobo_negativ);

        while (Lobo_negativ.Count > 1 && currentClip == lastNegativeClip) {
            currentClip = getRandomClip(Lobo_negativ);
        }

        lastNegativeClip = currentClip;

        return currentClip;
    }
}
