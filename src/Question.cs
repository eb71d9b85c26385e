/*
 * Question asset wrapping QuestionStruct data; type marks image or text answers.
 */
using UnityEngine;

[CreateAssetMenu (menuName = "Question")]
public class Question : ScriptableObject
{
    public QuestionStruct data; 

    public enum type {
        image,
        text
    }
}
