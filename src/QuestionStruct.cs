using System;
using UnityEngine;

/// <summary>
/// Content of one question; myType decides whether the text or the sprite answers are shown.
/// </summary>
[Serializable]
public struct QuestionStruct
{
    public string        question;
    public AudioClip     questionAudio;
    public Question.type myType;
    public string        correctAnswerText;
    public string        answer1Text;
    public string        answer2Text;
    public Sprite        correctAnswerSprite;
    public Sprite        answer1Sprite;
    public Sprite        answer2Sprite;
}
