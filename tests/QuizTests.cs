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
        QuizScene.Category = category;
        Engine.scenes[0] = QuizScene.Load;
        SceneManager.LoadScene(0);
        Engine.Frame(0);
    }

    internal static Answer[] Answers =>
        new[] { Core.View.questionPanel.answer01, Core.View.questionPanel.answer02, Core.View.questionPanel.answer03 };

    internal static QuestionStruct Shown => Core.Model.Database.GetCurrentYearData().questions
        .First(q => q.data.question == Core.View.questionPanel.question.text).data;

    internal static Answer Right => Answers.First(a => Shown.myType == Question.type.text
        ? a.text.text == Shown.correctAnswerText : a.image.sprite == Shown.correctAnswerSprite);

    internal static void Answer(bool right)
    {
        Program.Drop(right ? Right : Answers.First(a => a != Right), true);
        Engine.Frame(Core.Model.DelayBetweenQuestions);
    }

    internal static bool[] ActiveScreens => Core.View.Screens.Select(s => s.gameObject.activeSelf).ToArray();

    [Fact]
    public void RoundFromStartThroughRightAndWrongDropsToRating()
    {
        Start(Category.AJ1);
        var view = Core.View;
        var sound = Core.SoundManager;
        var year = Core.Model.Database.Year01;
        var soundData = Core.Model.Database.soundData;
        Assert.Equal((0, 1), (Core.Model.CurrentScore, Core.Model.QuestionCounter));
        Assert.Equal(new[] { year.startScreenPic, year.backgroundPic, year.loboPics[0] },
                     new[] { view.startPic.sprite, view.backGroundPic.sprite, view.loboPic.sprite });
        Assert.Equal(year.profilePics, view.avatarPix.Select(p => p.sprite));
        Assert.Equal(view.avatarPix[2].transform.position, view.avatarFrame.transform.position);
        Assert.Equal(year.texts[0], view.introText.text);
        Assert.Equal(new[] { true, false, false, false, false }, ActiveScreens);
        Assert.False(view.loboPic.gameObject.activeSelf);
        Assert.Equal((1f, 0.8f, 0.5f), (sound.voicePlayer.volume, sound.sfxPlayer.volume, sound.musicPlayer.volume));
        Assert.True(sound.musicPlayer.isPlaying);
        Assert.Same(soundData.musicData.backgroundMuic[0], sound.musicPlayer.clip);

        view.DisplayGameScreen();
        Core.Controller.GetNextQuestion();
        var shown = Shown;
        bool text = shown.myType == Question.type.text;
        var expected = text ? new[] { shown.correctAnswerText, shown.answer1Text, shown.answer2Text }
                            : new[] { shown.correctAnswerSprite.name, shown.answer1Sprite.name, shown.answer2Sprite.name };
        Assert.Equal(expected.OrderBy(s => s), Answers.Select(a => text ? a.text.text : a.image.sprite.name).OrderBy(s => s));
        Assert.All(Answers, a => Assert.Equal((text, !text), (a.text.gameObject.activeSelf, a.image.gameObject.activeSelf)));
        Assert.Same(shown.questionAudio, sound.voicePlayer.clip);
        Assert.True(sound.voicePlayer.isPlaying);
        Assert.Equal(("1/5", 0.2f, 2), (view.progressText.text, view.progressBar.fillAmount, Core.Model.QuestionCounter));

        var right = Right;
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
        Engine.Frame(Core.Model.DelayBetweenQuestions);
        Assert.Equal(3, Core.Model.QuestionCounter);
        Assert.False(panel.Locked);

        Program.Drop(Answers.First(a => a != Right), true);
        Assert.Same(panel.wrongPic, panel.placeHolderWrongRightPix.sprite);
        Assert.Contains(sound.voicePlayer.clip, soundData.loboReactionsData.Lobo_negativ);
        Assert.Same(year.loboPics[2], view.loboPic.sprite);
        Assert.Equal(1, Core.Model.CurrentScore);
        Engine.Frame(Core.Model.DelayBetweenQuestions);

        Answer(true);
        Answer(true);
        Answer(true);
        Assert.Equal(("4 / 5", year.texts[2]), (view.finalScoreText.text, view.ratingText.text));
        Assert.Same(year.ratingsAudio[1], sound.voicePlayer.clip);
        Assert.Equal(new[] { false, false, false, false, true }, ActiveScreens);
        Assert.All(view.AJ01Interactables.transform.Cast<Transform>(), t => Assert.False(t.gameObject.activeSelf));
    }
}
