/*
 * Drives the quiz round through the Core accessors. GetNextQuestion resets the panel, then does
 * one of two things. It either shows a fresh random question with its voice, scheduled character
 * animation and progress update, or, once the counter passes MaxQuestions, fills the outro score
 * and rating, switches to screen 4 and disables the category's interactables. QuestionPanel starts
 * GetNextQuestionDelayed after each answer, so questions follow one another with
 * Model.DelayBetweenQuestions seconds between them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controller : MonoBehaviour
{
    public void Init()
    {
    }

    public void GetNextQuestion()
    {
        Core.View.SetLoboNeutral();
        Core.View.questionPanel.ResetPanel();

        // QuestionCounter starts at 1 and is raised only after a question is shown, so with
        // MaxQuestions 2, counters 1 and 2 show questions and the third call ends the round.
        if (Core.Model.QuestionCounter <= Core.Model.MaxQuestions) {
            var nextQuestion = Core.Model.GetRandomQuestion();
            Core.View.questionPanel.SetQuestionData(nextQuestion);
            Core.SoundManager.PlayVoice(nextQuestion.data.questionAudio);
            // Runs before the increment, so the animation schedule keys on the number of the
            // question now being shown.
            PlayAnimation();
            Core.View.UpdateProgressBar();
            Core.Model.QuestionCounter++;
        }
        else {
            Debug.Log("Es wurden bereits " + Core.Model.MaxQuestions + " Fragen beantwortet!");
            InitOutro();
            Core.View.DisplayScreen(4);
            Core.Model.DeactivateAllInteractables();
        }
    }

    public void InitOutro()
    {
        // Shown as score over MaxQuestions, e.g. "7 / 10".
        Core.View.finalScoreText.text = Core.Model.CurrentScore + " / " + Core.Model.MaxQuestions;

        // The branches test from best to worst; the year's texts 1 to 3 and ratingsAudio 0 to 2
        // pair with full score, at least half and below half.
        if (Core.Model.GotMaxScore()) {
            Core.View.ratingText.text = Core.Model.Database.GetCurrentYearData().texts[1];
            Core.SoundManager.PlayVoice(Core.Model.Database.GetCurrentYearData().ratingsAudio[0]);
        }
        else if (Core.Model.GotMoreThanHalf()) {
            Core.View.ratingText.text = Core.Model.Database.GetCurrentYearData().texts[2];
            Core.SoundManager.PlayVoice(Core.Model.Database.GetCurrentYearData().ratingsAudio[1]);
        }
        else if (Core.Model.GotLessThanHalf()) {
            Core.View.ratingText.text = Core.Model.Database.GetCurrentYearData().texts[3];
            Core.SoundManager.PlayVoice(Core.Model.Database.GetCurrentYearData().ratingsAudio[2]);
        }
    }

    private void PlayAnimation()
    {
        // Each category plays fixed characters at fixed question numbers; AJ2 plays two at
        // question 12, while AJ3 and other categories play nothing.
        switch (Core.Model.CurrentCategory) {
            case Category.AJ1:
                if (Core.Model.QuestionCounter == 4) {
                    Core.View.AJ01AnimatedInteractables[1].GetComponent<InteractableCharacter>()
                        .PlayMyAnimation();
                }

                if (Core.Model.QuestionCounter == 8) {
                    Core.View.AJ01AnimatedInteractables[3].GetComponent<InteractableCharacter>()
                        .PlayMyAnimation();
                }

                if (Core.Model.QuestionCounter == 11) {
                    Core.View.AJ01AnimatedInteractables[2].GetComponent<InteractableCharacter>()
                        .PlayMyAnimation();
                }

                if (Core.Model.QuestionCounter == 13) {
                    Core.View.AJ01AnimatedInteractables[0].GetComponent<InteractableCharacter>()
                        .PlayMyAnimation();
                }

                break;
            case Category.AJ2:
                if (Core.Model.QuestionCounter == 4) {
                    Core.View.AJ02AnimatedInteractables[1].GetComponent<InteractableCharacter>()
                        .PlayMyAnimation();
                }

                if (Core.Model.QuestionCounter == 8) {
                    Core.View.AJ02AnimatedInteractables[3].GetComponent<InteractableCharacter>()
                        .PlayMyAnimation();
                }

                if (Core.Model.QuestionCounter == 12) {
                    Core.View.AJ02AnimatedInteractables[0].GetComponent<InteractableCharacter>()
                        .PlayMyAnimation();
                    Core.View.AJ02AnimatedInteractables[2].GetComponent<InteractableCharacter>()
                        .PlayMyAnimation();
                }

                break;
            case Category.AJ3:
                break;
            default:
                break;
        }
    }

    public IEnumerator GetNextQuestionDelayed()
    {
        // WaitForSeconds uses scaled time, so a timeScale of zero holds back the next question.
        yield return new WaitForSeconds(Core.Model.DelayBetweenQuestions);
        GetNextQuestion();
    }

    public void Restart()
    {
        // Reloads the scene at build index 0.
        SceneManager.LoadScene(0);
    }

    public void Quit()
    {
        Debug.Log("Quit");
        Application.Quit();
    }
}
