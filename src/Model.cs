/*
 * Quiz state for the selected category: a pool of that year's questions, the score, the question
 * counter and rating checks. Init builds the pool and sets the score to 0 and the counter to 1.
 * GetRandomQuestion draws without replacement and refills the pool when it runs dry.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Model : MonoBehaviour
{
    [SerializeField] private Database database;
    [SerializeField] private Category category;
    /// <summary>
    /// Inspector value; the round length and the rating thresholds derive from it.
    /// </summary>
    [SerializeField] private int      maxQuestions = 2;
    public   float                    DelayBetweenQuestions = 4;
    
    private List<Question>            _questions = new List<Question>();

    public Database Database => database;

    public Category CurrentCategory => category;
    
    public int MaxQuestions => maxQuestions;

    public int CurrentScore { get; set; }
    
    public int QuestionCounter
    {
        get;
        set;
    }

    public void Init()
    {
        InitQuestions();
        CurrentScore    = 0;
        QuestionCounter = 1;
    }

    public void InitQuestions()
    {
        // Copies the year's list, so removing drawn questions leaves the asset's list untouched.
        _questions = new List<Question>(GetQuestionList());
    }

    public void IncScore()
    {
        CurrentScore++;
        // Keeps the on-screen score in step with the value.
        Core.View.UpdateScoreText();
    }

    public Question GetRandomQuestion()
    {
        Question nextQuestion = null;

        if (_questions.Count > 0) {
            // Each pick is removed, so no question repeats until all have been drawn.
            nextQuestion = _questions[
                UnityEngine.Random.Range(0, _questions.Count)];
            _questions.Remove(nextQuestion);
        }
        else {
            _questions.Clear();
            InitQuestions();
            // Refills from the year's list and draws again.
            nextQuestion = GetRandomQuestion();
        }

        if (nextQuestion == null) {
            throw new Exception("No random question found!");
        }

        return nextQuestion;
    }

    public string GetText(int index)
    {
        switch (Core.Model.CurrentCategory) {
            case Category.AJ1:
                return Database.Year01.texts[index];
            case Category.AJ2:
                return Database.Year02.texts[index];
            case Category.AJ3:
                return Database.Year03.texts[index];
            default:
                throw new Exception();
        }
    }

    private List<Question> GetQuestionList()
    {
        switch (Core.Model.CurrentCategory) {
            case Category.AJ1:
                return Database.Year01.questions;
            case Category.AJ2:
                return Database.Year02.questions;
            case Category.AJ3:
                return Database.Year03.questions;
            default:
                throw new Exception();
        }
    }
    
    public void DeactivateAllInteractables()
    {
        // Hides every direct child of the category's interactables root; AJ3 leaves everything
        // active and other categories throw.
        switch (CurrentCategory) {
            case Category.AJ1:
                foreach (Transform t in (Core.View.AJ01Interactables.transform)) {
                    t.gameObject.SetActive(false);
                }
                break;
            case Category.AJ2:
                foreach (Transform t in (Core.View.AJ02Interactables.transform)) {
                    t.gameObject.SetActive(false);
                }
                break;
            case Category.AJ3:
                break;
            default:
                throw new Exception("Category not found!");
        }
    }

    public bool GotMaxScore()
    {
        if (CurrentScore == MaxQuestions) {
            return true;
        }

        return false;
    }

    public bool GotMoreThanHalf()
    {
        // Integer division: with MaxQuestions 10, scores 5 to 9 land here; with 5, half is 2, so
        // scores 2 to 4 do.
        if (CurrentScore < MaxQuestions && CurrentScore >= MaxQuestions/2) {
            return true;
        }

        return false;
    }

    public bool GotLessThanHalf()
    {
        // With MaxQuestions 10 this covers 0 to 4, the complement of the two checks above for
        // scores up to the maximum.
        if (CurrentScore < MaxQuestions/2) {
            return true;
        }

        return false;
    }
}
