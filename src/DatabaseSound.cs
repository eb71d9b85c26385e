/*
 * Component holding inspector-filled clip lists: quiz sounds per category and the Lobo_positiv and
 * Lobo_negativ reaction sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class DatabaseSound : MonoBehaviour
{
    public List<AudioClip> QuizAJ1Sounds = new List<AudioClip>();
    public List<AudioClip> QuizAJ2Sounds = new List<AudioClip>();
    public List<AudioClip> QuizAJ3Sounds = new List<AudioClip>();
    public List<AudioClip> Lobo_positiv  = new List<AudioClip>();
    public List<AudioClip> Lobo_negativ  = new List<AudioClip>();
}
