/*
 * Asset for one year's content: pictures, texts, rating clips and questions. Controller reads
 * texts 1 to 3 and ratingsAudio 0 to 2 for ratings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[CreateAssetMenu(menuName = "YearData")]
public class Data_Year : ScriptableObject
{
    public Sprite               startScreenPic;
    public Sprite               backgroundPic;
    public List<Sprite>         profilePics;
    public List<Sprite>         loboPics; 
    public List<string>         texts;
    public List<AudioClip>      ratingsAudio;

    public List<Question>       questions;
}
