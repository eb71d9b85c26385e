/*
 * Holds the UI references and switches between five screens in Screens: 0 start, 1 intro text, 2
 * profile picture, 3 game, 4 end. Each Display method first hides every screen, so only the one it
 * activates stays visible. Init fills the images from the current year's data, sets the intro
 * text, initializes the question panel and shows the start screen. The Lobo and avatar sprites are
 * read from the year data, and the progress and score texts read counters from Core.Model.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class View : MonoBehaviour
{
    public Canvas canvas;
    public List<RectTransform> Screens;
    public QuestionPanel questionPanel;
    public Image startPic;
    public Image backGroundPic;
    public Image loboPic;
    public Image avatarPic;
    public Image avatarFrame;
    public List<Image> avatarPix;
    public TextMeshProUGUI introText;
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI finalScoreText;
    public TextMeshProUGUI ratingText;
    public Image progressBar;
    public TextMeshProUGUI progressText;
    public GameObject AJ01Interactables;
    public List<RectTransform> AJ01AnimatedInteractables;
    public GameObject AJ02Interactables;
    public List<RectTransform> AJ02AnimatedInteractables;

    public void Init()
    {
        InitImages();
        introText.text = Core.Model.GetText(0);
        questionPanel.Init();
        DisplayStartScreen();
    }

    public void InitImages()
    {
        Data_Year data_Year = Core.Model.Database.GetCurrentYearData();
        startPic.sprite = data_Year.startScreenPic;
        backGroundPic.sprite = data_Year.backgroundPic;
        loboPic.sprite = data_Year.loboPics[0];
        // SetAvatarPix reads one sprite for each avatarPix entry, so profilePics needs at least
        // that many sprites; any extra ones are ignored.
        SetAvatarPix(data_Year.profilePics);
        // The selection frame starts over the third avatar thumbnail.
        SetAvatarFramePosition(avatarPix[2].rectTransform);
    }

    public void DisplayScreen(int index)
    {
        // Unlike the named Display methods, this leaves the Lobo image's visibility as it was.
        DeactivateAllScreens();
        Screens[index].gameObject.SetActive(true);
    }

    void DisplayStartScreen()
    {
        DeactivateAllScreens();
        ShowLobo(false);
        Screens[0].gameObject.SetActive(true);
    }

    public void DisplayIntroTextScreen()
    {
        DeactivateAllScreens();
        ShowLobo(true);
        Screens[1].gameObject.SetActive(true);
    }

    public void DisplayProfilePicScreen()
    {
        DeactivateAllScreens();
        Screens[2].gameObject.SetActive(true);
    }

    public void DisplayGameScreen()
    {
        DeactivateAllScreens();
        Screens[3].gameObject.SetActive(true);
        ActivateInteractables();
    }

    public void DisplayEndScreen()
    {
        DeactivateAllScreens();
        Screens[4].gameObject.SetActive(true);
    }

    void DeactivateAllScreens()
    {
        foreach (var screen in Screens)
        {
            // A null entry is logged instead of throwing, so the remaining screens are still
            // hidden.
            if (screen != null)
                screen.gameObject.SetActive(false);
            else
                Debug.Log("A game screen is missing!");
        }
    }

    public void SetAvatarPic(int index)
    {
        avatarPic.sprite = Core.Model.Database.GetCurrentYearData().profilePics[index];
    }

    public void SetAvatarFramePosition(RectTransform profilePic)
    {
        // Copies the world position, so the frame sits over the thumbnail whatever their parents
        // are.
        avatarFrame.rectTransform.position = profilePic.transform.position;
    }

    public void SetAvatarPic(Sprite sprite)
    {
        avatarPic.sprite = sprite;
    }

    public void SetAvatarPix(List<Sprite> sprites)
    {
        for (int i = 0; i < avatarPix.Count; i++)
        {
            avatarPix[i].sprite = sprites[i];
        }
    }

    public void ShowLobo(bool value)
    {
        loboPic.gameObject.SetActive(value);
    }

    /// <summary>
    /// Entries in loboPics are used as 0 neutral, 1 happy and 2 sad.
    /// </summary>
    public void SetLoboNeutral()
    {
        loboPic.sprite = Core.Model.Database.GetCurrentYearData().loboPics[0];
    }

    public void SetLoboHappy()
    {
        loboPic.sprite = Core.Model.Database.GetCurrentYearData().loboPics[1];
    }

    public void SetLoboSad()
    {
        loboPic.sprite = Core.Model.Database.GetCurrentYearData().loboPics[2];
    }

    public void UpdateProgressBar()
    {
        // The float cast avoids integer division; for example, 3 of 10 questions gives a fill of
        // 0.3 instead of 0.
        progressBar.fillAmount = ((float)Core.Model.QuestionCounter / Core.Model.MaxQuestions);
        // Shows the same counters as text, for example "3/10".
        progressText.text = Core.Model.QuestionCounter + "/" + Core.Model.MaxQuestions;
    }
    public void UpdateScoreText()
    {
        scoreText.text = "Punkte: " + Core.Model.CurrentScore;
    }

    /// <summary>
    /// This only switches a set on and never off. AJ3 activates nothing, and any other category
    /// throws.
    /// </summary>
    void ActivateInteractables()
    {
        switch (Core.Model.CurrentCategory)
        {
            case Category.AJ1:
                AJ01Interactables.SetActive(true);
                break;

            case Category.AJ2:
                AJ02Interactables.SetActive(true);
                break;

            case Category.AJ3:
                break;

            default: throw new System.Exception("Category not found!");

        }
    }
}
