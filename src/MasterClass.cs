/*
 * Scene-level helper: toggles between townCenter and townPart01, swaps instantiated question
 * panels, hides tagged speech bubbles, keeps a mute flag and restarts or quits after a delay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MasterClass : MonoBehaviour
{
    public Canvas        canvas;
    public RectTransform currentQuestion;
    public RectTransform questionPrefab;

    public RectTransform currentTownPart;
    public RectTransform townPartPrefab;

    public RectTransform townCenter;
    public RectTransform townPart01;

    private int                      totalScore = 0;
    public List<Transform>           townParts  = new List<Transform>();
    /// <summary>
    /// Replaced in Start by the tagged objects found then.
    /// </summary>
    private GameObject[]             bubbles    = new GameObject[999];
    private bool                     muted      = false;
    public bool                      Muted { get { return muted; } }
    public int                       TotalScore => totalScore;

    void Start()
    {
        // FindGameObjectsWithTag returns only active objects, so bubbles inactive at Start or
        // created later are not hidden by deactivateAllBubbles.
        bubbles = GameObject.FindGameObjectsWithTag("Sprechblase");

        townCenter.gameObject.SetActive(true);
        currentTownPart = townCenter;

        townPart01.gameObject.SetActive(false);
    }

    void Update()
    {

    }

    public void bla()
    {
        Debug.Log("bla");
    }

    public void restartWithDelay(float duration)
    {
        // Invoke resolves restart and quit by name, so renaming them breaks these delays.
        Invoke("restart", duration);
    }

    void restart()
    {
        SceneManager.LoadScene(0);
    }

    public void quitWithDelay(float duration)
    {
        Invoke("quit", duration);
    }

    public void quit()
    {
        Application.Quit();
    }

    public void deactivateAllBubbles()
    {
        foreach(GameObject b in bubbles)
        {
            b.SetActive(false);
        }
    }

    public void mute()
    {
        if (Muted)
        {
            muted = false;
        }
        else
        {
            // Only turning mute on stops a voice, and that needs a SoundManager on this same
            // GameObject.
            GetComponent<SoundManager>().StopVoice();
            muted = true;
        }
    }

    public void stadtmitteButtonPressed()
    {
        townPart01.gameObject.SetActive(false);
        townCenter.gameObject.SetActive(true);

        currentTownPart = townCenter;
    }

    public void stadtTeil01ButtonPressed()
    {
        townPart01.gameObject.SetActive(true);
        townCenter.gameObject.SetActive(false);
        currentTownPart = townPart01;
    }

    public void getNextQuestion()
    {
        // The new panel is created before the old one is destroyed; Destroy takes effect at frame
        // end, so both exist briefly.
        RectTransform newQuestion = Instantiate(questionPrefab, canvas.transform);
        killCurrentQuestion();
        currentQuestion = newQuestion;
        newQuestion.transform.position = canvas.transform.position;
    }

    public void killCurrentQuestion()
    {
        if (currentQuestion != null)
        {
            Destroy(currentQuestion.gameObject);
        }
    }
}
