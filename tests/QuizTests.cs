/*
 * Runs the quiz scene through the test host and checks what the player would see and hear. Start
 * stores the category and passes QuizScene.Load to Load. Load registers it as scene 0, loads it
 * and runs one frame. The other helpers read the built scene back through the static Core to find
 * the shown question, its correct answer slot and which screens are on. Answer plays one answer
 * and then lets the between-question delay pass. Parallel runs are switched off for the assembly
 * because every test goes through the same static Core, Engine and Console.Out.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class QuizTests
{
    /// <summary>Loads scene 0 as the host does and runs the first frame, which calls Core.Start.</summary>
    internal static void Start(Category category)
    {
        // Set before loading so the value is already in place when the build and the first frame
        // run.
        QuizScene.Category = category;
        Load(QuizScene.Load);
    }

    /// <summary>
    /// Registers build as scene 0, loads it and runs one frame with zero elapsed time, so start-up
    /// code runs without advancing any timed delay. The scene tests call this directly with their
    /// own builders.
    /// </summary>
    internal static void Load(Action build)
    {
        Engine.scenes[0] = build;
        SceneManager.LoadScene(0);
        Engine.Frame(0);
    }

    /// <summary>
    /// Returns all console output written while action runs. The finally restores the previous
    /// writer even when action throws, so later tests do not keep writing into a discarded
    /// StringWriter.
    /// </summary>
    internal static string Logged(Action action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try {
            action();
        }
        finally {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>
    /// The three answer slots in panel order. The round test sorts both sides before comparing, so
    /// nothing depends on which slot holds the correct answer.
    /// </summary>
    internal static Answer[] Answers =>
        new[] { Core.View.questionPanel.answer01, Core.View.questionPanel.answer02, Core.View.questionPanel.answer03 };

    /// <summary>
    /// Matches the panel's question text against the current year's questions. First throws when
    /// none matches, and returns the earlier one if two share a text.
    /// </summary>
    internal static QuestionStruct Shown => Core.Model.Database.GetCurrentYearData().questions
        .First(q => q.data.question == Core.View.questionPanel.question.text).data;

    /// <summary>
    /// Text questions are matched by label text and all others by sprite reference. Shown is
    /// evaluated again for each slot, so the panel must not change while this runs.
    /// </summary>
    internal static Answer Right => Answers.First(a => Shown.myType == Question.type.text
        ? a.text.text == Shown.correctAnswerText : a.image.sprite == Shown.correctAnswerSprite);

    /// <summary>
    /// A true second argument lands the drop on the slot, as the drop-beside-the-slot test shows
    /// with false. Advancing by DelayBetweenQuestions lets the next question appear before the
    /// caller goes on.
    /// </summary>
    internal static void Answer(bool right)
    {
        Program.Drop(right ? Right : Answers.First(a => a != Right), true);
        Engine.Frame(Core.Model.DelayBetweenQuestions);
    }

    /// <summary>
    /// Gives activeSelf for each screen in list order: start, intro text, profile picture, game and
    /// end, as the screen-switch test confirms one by one.
    /// </summary>
    internal static bool[] ActiveScreens => Core.View.Screens.Select(s => s.gameObject.activeSelf).ToArray();

    [Fact]
    public void RoundFromStartThroughRightAndWrongDropsToRating()
    {
        Start(Category.AJ1);
        var view = Core.View;
        var sound = Core.SoundManager;
        var year = Core.Model.Database.Year01;
        var soundData = Core.Model.Database.soundData;
        // A fresh scene starts at score 0 with the question counter already at 1.
        Assert.Equal((0, 1), (Core.Model.CurrentScore, Core.Model.QuestionCounter));
        Assert.Equal(new[] { year.startScreenPic, year.backgroundPic, year.loboPics[0] },
                     new[] { view.startPic.sprite, view.backGroundPic.sprite, view.loboPic.sprite });
        Assert.Equal(year.profilePics, view.avatarPix.Select(p => p.sprite));
        Assert.Equal(view.avatarPix[2].transform.position, view.avatarFrame.transform.position);
        Assert.Equal(year.texts[0], view.introText.text);
        Assert.Equal(new[] { true, false, false, false, false }, ActiveScreens);
        Assert.False(view.loboPic.gameObject.activeSelf);
        // These are the set levels that unmuting restores in the sound tests.
        Assert.Equal((1f, 0.8f, 0.5f), (sound.voicePlayer.volume, sound.sfxPlayer.volume, sound.musicPlayer.volume));
        Assert.True(sound.musicPlayer.isPlaying);
        // AJ1 takes the first background track; the sound tests show AJ2 taking the second.
        Assert.Same(soundData.musicData.backgroundMuic[0], sound.musicPlayer.clip);

        view.DisplayGameScreen();
        // Asking for a question raises the counter from 1 to 2, while the progress shows "1/5"
        // with a fill of 1/5 = 0.2. So the counter runs one ahead of the question on screen.
        Core.Controller.GetNextQuestion();
        var shown = Shown;
        bool text = shown.myType == Question.type.text;
        var expected = text ? new[] { shown.correctAnswerText, shown.answer1Text, shown.answer2Text }
                            : new[] { shown.correctAnswerSprite.name, shown.answer1Sprite.name, shown.answer2Sprite.name };
        Assert.Equal(expected.OrderBy(s => s), Answers.Select(a => text ? a.text.text : a.image.sprite.name).OrderBy(s => s));
        // Each slot shows either its label or its image, never both, depending on the question
        // type.
        Assert.All(Answers, a => Assert.Equal((text, !text), (a.text.gameObject.activeSelf, a.image.gameObject.activeSelf)));
        Assert.Same(shown.questionAudio, sound.voicePlayer.clip);
        Assert.True(sound.voicePlayer.isPlaying);
        Assert.Equal(("1/5", 0.2f, 2), (view.progressText.text, view.progressBar.fillAmount, Core.Model.QuestionCounter));

        var right = Right;
        // A right answer locks the panel against further drops and snaps the answer onto its drop
        // slot. It also plays sfxSounds[1], shows the right picture, scores a point and gives a
        // positive lobo reaction with the second lobo picture.
        Program.Drop(right, true);
        var panel = view.questionPanel;
        Assert.True(panel.Locked);
        Assert.Equal(right.GetComponent<DragHandler>().dropSlot.localPosition, right.transform.localPosition);
        Assert.Same(soundData.sfxSounds[1], sound.sfxPlayer.clip);
        Assert.True(panel.placeHolderWrongRightPix.enabled);
        Assert.Same(panel.rightPic, panel.placeHolderWrongRightPix.sprite);
        Assert.Equal((1, "Punkte: 1"), (Core.Model.CurrentScore, view.scoreText.text));
        Assert.Contains(sound.voicePlayer.clip, soundData.loboReactionsData.Lobo_positiv);
        Assert.Same(year.loboPics[1], view.loboPic.sprite);
        // Waiting out the delay brings the next question (counter 3) and unlocks the panel.
        Engine.Frame(Core.Model.DelayBetweenQuestions);
        Assert.Equal(3, Core.Model.QuestionCounter);
        Assert.False(panel.Locked);

        // A wrong answer shows the wrong picture, a negative reaction and the third lobo picture,
        // but leaves the score at 1.
        Program.Drop(Answers.First(a => a != Right), true);
        Assert.Same(panel.wrongPic, panel.placeHolderWrongRightPix.sprite);
        Assert.Contains(sound.voicePlayer.clip, soundData.loboReactionsData.Lobo_negativ);
        Assert.Same(year.loboPics[2], view.loboPic.sprite);
        Assert.Equal(1, Core.Model.CurrentScore);
        Engine.Frame(Core.Model.DelayBetweenQuestions);

        // Three more right answers end the five-question round at 4 points. 4 is below 5 but at
        // least 5 / 2 = 2 in integer division, so the rating is texts[2] with ratingsAudio[1], the
        // same band as a score of 2.
        Answer(true);
        Answer(true);
        Answer(true);
        Assert.Equal(("4 / 5", year.texts[2]), (view.finalScoreText.text, view.ratingText.text));
        Assert.Same(year.ratingsAudio[1], sound.voicePlayer.clip);
        // Only the end screen remains, and every child of the AJ1 interactables is off.
        Assert.Equal(new[] { false, false, false, false, true }, ActiveScreens);
        Assert.All(view.AJ01Interactables.transform.Cast<Transform>(), t => Assert.False(t.gameObject.activeSelf));
    }

    /// <summary>
    /// Each Display method turns on exactly its own screen. The game screen also switches on the
    /// interactables of the category's year; for AJ3 both the AJ01 and AJ02 sets stay off.
    /// DisplayScreen takes the index directly.
    /// </summary>
    [Theory]
    [InlineData(Category.AJ1)]
    [InlineData(Category.AJ2)]
    [InlineData(Category.AJ3)]
    public void ScreensSwitchOneAtATimeAndTheGameScreenSwitchesOnTheYearsInteractables(Category category)
    {
        Start(category);
        var view = Core.View;
        view.DisplayIntroTextScreen();
        Assert.Equal(new[] { false, true, false, false, false }, ActiveScreens);
        Assert.True(view.loboPic.gameObject.activeSelf);
        view.DisplayProfilePicScreen();
        Assert.Equal(new[] { false, false, true, false, false }, ActiveScreens);
        view.DisplayGameScreen();
        Assert.Equal(new[] { false, false, false, true, false }, ActiveScreens);
        Assert.Equal((category == Category.AJ1, category == Category.AJ2),
                     (view.AJ01Interactables.activeSelf, view.AJ02Interactables.activeSelf));
        view.DisplayEndScreen();
        Assert.Equal(new[] { false, false, false, false, true }, ActiveScreens);
        view.DisplayScreen(1);
        Assert.Equal(new[] { false, true, false, false, false }, ActiveScreens);
        Assert.True(view.loboPic.gameObject.activeSelf);
    }

    /// <summary>
    /// A null sixth entry makes the switch log a message instead of stopping, and the five real
    /// screens still change. The null must be removed before ActiveScreens reads gameObject from
    /// each entry.
    /// </summary>
    [Fact]
    public void AMissingScreenIsLoggedAndTheOthersStillSwitch()
    {
        Start(Category.AJ1);
        Core.View.Screens.Add(null);
        Assert.Contains("A game screen is missing!", Logged(Core.View.DisplayIntroTextScreen));
        Core.View.Screens.RemoveAt(5);
        Assert.Equal(new[] { false, true, false, false, false }, ActiveScreens);
    }

    [Fact]
    public void AvatarShowsThePickedPictureAndTheFrameMovesOverIt()
    {
        Start(Category.AJ2);
        var view = Core.View;
        // The index form picks from the current year's profilePics, Year02 for AJ2; the sprite
        // form takes the picture as given.
        view.SetAvatarPic(1);
        Assert.Same(Core.Model.Database.Year02.profilePics[1], view.avatarPic.sprite);
        view.SetAvatarPic(view.avatarPix[0].sprite);
        Assert.Same(view.avatarPix[0].sprite, view.avatarPic.sprite);
        view.SetAvatarFramePosition(view.avatarPix[0].rectTransform);
        Assert.Equal(view.avatarPix[0].transform.position, view.avatarFrame.transform.position);
    }

    [Fact]
    public void RestartBuildsAFreshSceneAndQuitEndsTheProgram()
    {
        Start(Category.AJ1);
        var oldView = Core.View;
        Core.View.DisplayGameScreen();
        Core.Controller.GetNextQuestion();
        Answer(true);
        // Restart replaces the scene, so Core.View is a new object. The zero-time frame lets the
        // new scene's start-up run before score, counter and screens are checked.
        Core.Controller.Restart();
        Assert.NotSame(oldView, Core.View);
        Engine.Frame(0);
        Assert.Equal((0, 1), (Core.Model.CurrentScore, Core.Model.QuestionCounter));
        Assert.Equal(new[] { true, false, false, false, false }, ActiveScreens);

        bool quit = false;
        Action onQuit = () => quit = true;
        // Quit both logs "Quit" and raises Application.quitting. The handler is removed at once so
        // the static event does not keep it for later tests.
        Application.quitting += onQuit;
        Assert.Contains("Quit", Logged(Core.Controller.Quit));
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    /// <summary>
    /// The cases fall into bands: 5 points give texts[1], 2 points (5 / 2 in integer division) give
    /// texts[2], and 1 point gives texts[3]. The audio index is one below the text index, since
    /// texts[0] is the intro text.
    /// </summary>
    [Theory]
    [InlineData(5, 1)]
    [InlineData(2, 2)]
    [InlineData(1, 3)]
    public void RatingFollowsTheScoreWithIntegerHalfOfFive(int score, int text)
    {
        Start(Category.AJ3);
        // InitOutro rates whatever CurrentScore holds, so the score is written directly instead of
        // playing a round.
        Core.Model.CurrentScore = score;
        Core.Controller.InitOutro();
        var year = Core.Model.Database.Year03;
        Assert.Equal(year.texts[text], Core.View.ratingText.text);
        Assert.Same(year.ratingsAudio[text - 1], Core.SoundManager.voicePlayer.clip);
    }

    [Fact]
    public void ARoundAsksEveryQuestionOnceBeforeThePoolRefills()
    {
        Start(Category.AJ2);
        var year = Core.Model.Database.Year02.questions;
        for (int round = 0; round < 5; round++) {
            // Each group of three draws must equal Year02's whole question list, five times over.
            // So no question repeats within a round, and the pool refills once it is used up.
            Assert.Equal(year.OrderBy(q => q.name), Enumerable.Range(0, 3).Select(_ => Core.Model.GetRandomQuestion()).OrderBy(q => q.name));
        }
    }

    [Fact]
    public void ADropBesideTheSlotGoesHomeAndALockedPanelIgnoresDrags()
    {
        Start(Category.AJ1);
        Core.Controller.GetNextQuestion();
        var answer = Right;
        var home = answer.transform.localPosition;
        // A drop beside the slot sends the answer back home, plays sfxSounds[2] and leaves the
        // panel unlocked.
        Program.Drop(answer, false);
        Assert.Equal(home, answer.transform.localPosition);
        Assert.Same(Core.Model.Database.soundData.sfxSounds[2], Core.SoundManager.sfxPlayer.clip);
        Assert.False(Core.View.questionPanel.Locked);

        // With the panel locked, even a drop on the slot is ignored: the answer stays home, the
        // last sound is still sfxSounds[2] and no point is scored.
        Core.View.questionPanel.Locked = true;
        Program.Drop(answer, true);
        Assert.Equal(home, answer.transform.localPosition);
        Assert.Same(Core.Model.Database.soundData.sfxSounds[2], Core.SoundManager.sfxPlayer.clip);
        Assert.Equal(0, Core.Model.CurrentScore);
    }

    [Theory]
    // Character 3, whose turn is question 8 in both years, is locked.
    [InlineData(Category.AJ1, "4:1 11:2 13:0")]
    [InlineData(Category.AJ2, "4:1 12:0 12:2")]
    public void CharactersAnimateAtTheNamedQuestionsUnlessLocked(Category category, string expected)
    {
        Start(category);
        // Raises maxQuestions to 13 through QuizScene.Serialize so the loop can ask 13 questions
        // in one round.
        QuizScene.Serialize(Core.Model, "maxQuestions", 13);
        var characters = (category == Category.AJ1 ? Core.View.AJ01AnimatedInteractables : Core.View.AJ02AnimatedInteractables)
            .Select(c => c.GetComponent<InteractableCharacter>()).ToList();
        characters[3].setLock(true);
        var started = "";
        // Records the question at which each of characters 0 to 3 is first seen animating;
        // Contains skips characters already recorded. In AJ1, character 1 first plays at question
        // 4, so " 4:1" is added and its later plays are ignored.
        for (int question = 1; question <= 13; question++) {
            Core.Controller.GetNextQuestion();
            for (int i = 0; i < 4; i++) {
                var animation = characters[i].GetComponent<Animation>();
                if (animation.isPlaying && !started.Contains(":" + i)) {
                    started += " " + question + ":" + i;
                }
            }
        }
        Assert.Equal(expected, started.Trim());
    }

    /// <summary>
    /// GetYearData maps a category to its year, and GetCurrentYearData follows the model's
    /// category. Any other category value throws; Assert.Throws demands exactly Exception, not a
    /// subclass.
    /// </summary>
    [Fact]
    public void ContentIsTheYearsAndAnotherCategoryThrows()
    {
        Start(Category.AJ3);
        var database = Core.Model.Database;
        Assert.Same(database.Year02, database.GetYearData(Category.AJ2));
        Assert.Same(database.Year03, database.GetCurrentYearData());
        Assert.Equal(database.Year03.texts[3], Core.Model.GetText(3));

        Assert.Throws<Exception>(() => database.GetYearData((Category)7));
        // Writing 7 into the model's category field makes every lookup through the current year
        // fail.
        QuizScene.Serialize(Core.Model, "category", (Category)7);
        Assert.Throws<Exception>(() => database.GetCurrentYearData());
        Assert.Throws<Exception>(() => Core.Model.GetText(0));
    }
}
