/*
 * Shows one question with three draggable answers and judges the choice. SetQuestionData stores
 * the correct text or sprite, shuffles the three answers onto answer01 to answer03 and shows only
 * the matching kind of widget. An answer's CheckAnswer arrives here, marks the result, updates
 * score, sound and Lobo's face, and starts Controller.GetNextQuestionDelayed. Controller then
 * calls ResetPanel before filling the next question.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuestionPanel : MonoBehaviour
{
    public Image               placeHolderWrongRightPix;
    public Sprite              rightPic;
    public Sprite              wrongPic;
    public TextMeshProUGUI     question;
    public Answer              answer01;
    public Answer              answer02;
    public Answer              answer03;
    public Question.type       myQuestionType;

    private string             _correctAnswerText;
    private Sprite             _correctAnswerSprite;
    private AudioClip          _questionAudio;
    public AudioClip           QuestionAudio => _questionAudio;
    /// <summary>
    /// Set by DragHandler when an answer is dropped and cleared by ResetPanel, so one answer is
    /// judged per question.
    /// </summary>
    public bool                Locked { get; set; }

    /// <summary>
    /// Records each answer's start position; it must run before ResetPanel moves them back.
    /// </summary>
    public void Init() {
        answer01.Init();
        answer02.Init();
        answer03.Init();
    }

    public void SetQuestionData(Question question)
    {
        _questionAudio = question.data.questionAudio;
        this.question.text = question.data.question;
        
        // Only image and text exist; the matching widgets are shown and the others hidden, so an
        // answer's CheckAnswer sends the kind that is visible.
        if (question.data.myType == Question.type.image) {
            myQuestionType = Question.type.image;
            _correctAnswerSprite = question.data.correctAnswerSprite;

            SetPixRandomly(question);

            SetImageAnswersActive(true);
            SetTextAnswersActive(false);
        }
        else if(question.data.myType == Question.type.text) {
            myQuestionType = Question.type.text;
            _correctAnswerText = question.data.correctAnswerText;

            SetTextsRandomly(question);

            SetTextAnswersActive(true);
            SetImageAnswersActive(false);
        }
    }

    private void SetTextsRandomly(Question question)
    {
        var unorderedAnswers = new System.Collections.Generic.List<string>();
        unorderedAnswers.Add(question.data.correctAnswerText);
        unorderedAnswers.Add(question.data.answer1Text);
        unorderedAnswers.Add(question.data.answer2Text);

        // Each answer gets one random key and LINQ sorts by it, which shuffles them; e.g. keys
        // 0.7, 0.2 and 0.5 put the correct answer third.
        var orderedAnswers = unorderedAnswers.OrderBy(x => UnityEngine.Random.value).ToList();

        answer01.text.text = orderedAnswers[0];
        answer02.text.text = orderedAnswers[1];
        answer03.text.text = orderedAnswers[2];
    }

    private void SetPixRandomly(Question question)
    {
        var unorderedAnswers = new System.Collections.Generic.List<Sprite>();
        unorderedAnswers.Add(question.data.answer1Sprite);
        unorderedAnswers.Add(question.data.answer2Sprite);
        // The correct picture goes last here, but the shuffle makes insertion order irrelevant.
        unorderedAnswers.Add(question.data.correctAnswerSprite);

        var orderedAnswers = unorderedAnswers.OrderBy(x => UnityEngine.Random.value).ToList();

        answer01.image.sprite = orderedAnswers[0];
        answer02.image.sprite = orderedAnswers[1];
        answer03.image.sprite = orderedAnswers[2];
    }

    public void CheckAnswer(string answerToCheck)
    {
        // Plain string equality, so an answer text that matches the correct text exactly counts,
        // whichever slot holds it.
        if (answerToCheck == _correctAnswerText) {
            CorrectAnswerAction();
        }
        else {
            IncorrectAnswerAction();
        }
    }
    
    public void CheckAnswer(Sprite answerPicToCheck)
    {
        // Unity object equality: the same sprite asset counts as correct.
        if (answerPicToCheck == _correctAnswerSprite) {
            CorrectAnswerAction();
        }
        else {
            IncorrectAnswerAction();
        } 
    }

    private void CorrectAnswerAction()
    {
        // Enables the feedback icon that ResetPanel hides again.
        placeHolderWrongRightPix.GetComponent<Image>().enabled = true;
        placeHolderWrongRightPix.GetComponent<Image>().sprite = rightPic;
        Core.Model.IncScore();
        Core.SoundManager.PlayPositiveReaction();
        Core.View.SetLoboHappy();
        // The coroutine runs on this panel, so it stops if this object is disabled or destroyed
        // before the delay ends.
        StartCoroutine(Core.Controller.GetNextQuestionDelayed());
    }

    private void IncorrectAnswerAction()
    {
        placeHolderWrongRightPix.GetComponent<Image>().enabled = true;
        placeHolderWrongRightPix.GetComponent<Image>().sprite = wrongPic;
        // No score change; otherwise the same sequence with the wrong icon, negative sound and sad
        // face.
        Core.SoundManager.PlayNegativeReaction();
        Core.View.SetLoboSad();
        StartCoroutine(Core.Controller.GetNextQuestionDelayed());
    }

    private void SetTextAnswersActive(bool value)
    {
        answer01.text.gameObject.SetActive(value);
        answer02.text.gameObject.SetActive(value);
        answer03.text.gameObject.SetActive(value);
    }
    
    private void SetImageAnswersActive(bool value)
    {
        answer01.image.gameObject.SetActive(value);
        answer02.image.gameObject.SetActive(value);
        answer03.image.gameObject.SetActive(value);
    }

    public void ResetPanel()
    {
        // Unlocks so the next question's answers can be dragged again.
        Locked = false;
        answer01.ResetPosition();
        answer02.ResetPosition();
        answer03.ResetPosition();
        placeHolderWrongRightPix.GetComponent<Image>().enabled = false;
    }

    public bool IsImageQuestion()
    {
        if (myQuestionType == Question.type.image) {
            return true;
        }

        return false;
    }

    public bool IsTextQuestion()
    {
        if (myQuestionType == Question.type.text) {
            return true;
        }

        return false;
    }
}
