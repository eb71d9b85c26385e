/*
 * Stores a question with either text or picture answers and hands the answers out in random order,
 * removing each one as it is given. addData fills the lists and the getters then deplete them, so
 * a QuestionData serves its answers once.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestionData : ScriptableObject
{
    private Transform        sceneManager;
    /// <summary>
    /// Uses this class's own type enum, pix or text, not Question.type.
    /// </summary>
    public QuestionData.type myQuestionType;
    private string           question;
    private string           correctAnswer;
    private Sprite           correctPic;
    private AudioClip        questionAudio;
    private AudioClip        hintAudio;

    private List <string>    questionTexts = new List<string>();
    private List <Sprite>    questionPics  = new List<Sprite>();

    
    public string Question    => question;
    public string CorrectAnswer => correctAnswer;
    public Sprite CorrectPic    => correctPic;
    public AudioClip QuestionAudio
    {
        get { return questionAudio; }
        set { questionAudio = value; }
    }
    
    public AudioClip HintAudio
    {
        get { return hintAudio; }
        set { hintAudio = value; }
    }

    public enum type
    {
        pix,
        text
    }

    void Awake()
    {
    }

    void Update()
    {

    }

    /// <summary>
    /// With four entries Range(1, 4) yields 1 to 3; after three calls only the question is left and
    /// a further call indexes past the end.
    /// </summary>
    public string getRandomAnswerText()
    {
        // Range(1, Count) skips index 0, the question text, and can return any answer after it.
        string textToReturn = questionTexts[UnityEngine.Random.Range(1,questionTexts.Count)];
        questionTexts.Remove(textToReturn);

        return textToReturn;
    }

    public Sprite getRandomAnswerPic()
    {
        Sprite picToReturn = null;

        // questionPics holds only answers, so any picture, the correct one at index 0 too, can come.
        if(questionPics.Count > 1)
            picToReturn = questionPics[UnityEngine.Random.Range(0, questionPics.Count)];
        else
            picToReturn = questionPics[0];
                
        // Removing what was returned keeps the same picture from being handed out twice.
        questionPics.Remove(picToReturn);

        return picToReturn;
    }

    public void addData(string question, AudioClip _questionAudio, string  correctAnswer, string answer01, string answer02)
    {
        // Order matters: the question sits at index 0 and the answers at 1 to 3, which
        // getRandomAnswerText relies on.
        questionTexts.Add(question);
        questionTexts.Add(correctAnswer);
        questionTexts.Add(answer01);
        questionTexts.Add(answer02);
        QuestionAudio = _questionAudio;

        this.question = question;
        this.correctAnswer = correctAnswer;
    }

    public void addData(string question,   AudioClip _questionAudio, Sprite correctAnswerPic, Sprite answer01, Sprite answer02)
    {
        // The question text goes into questionTexts; questionPics gets only the three pictures,
        // the correct one first.
        questionTexts.Add(question);
        questionPics.Add(correctAnswerPic);
        questionPics.Add(answer01);
        questionPics.Add(answer02);
        QuestionAudio = _questionAudio;

        this.question = question;
        this.correctPic = correctAnswerPic;

    }
}
