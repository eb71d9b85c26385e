/*
 * Exercises InteractableCharacter, InteractableObject and AnimationController. The first two tests
 * call QuizTests.Start with a category before they read Core, and they step time with Engine.Frame
 * to check delayed image swaps and the speech bubble. The last test needs no scene and works on a
 * bare object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InteractableTests
{
    [Fact]
    public void CharacterSwapsImageLaterPlaysSoundsShowsBubbleAndAnimatesUnlessLocked()
    {
        QuizTests.Start(Category.AJ1);
        // Takes the first of the four AJ01 figures that QuizScene builds.
        var figure = Core.View.AJ01AnimatedInteractables[0].GetComponent<InteractableCharacter>();
        var sfxPlayer = Core.SoundManager.sfxPlayer;
        figure.nextPic = new Sprite();
        figure.Audio = new AudioClip();
        figure.Sprechblase = (RectTransform)new GameObject("Sprechblase").transform;

        // With an index, playSound takes that entry of the database's sound effects; without one,
        // it takes the figure's own Audio.
        figure.playSound(2);
        Assert.Same(Core.Model.Database.soundData.sfxSounds[2], sfxPlayer.clip);
        figure.playSound();
        Assert.Same(figure.Audio, sfxPlayer.clip);

        // A 1-second delay is checked in two half-second frames: the sprite is unchanged at 0.5 s
        // and swapped at 1.0 s, the first frame where the due time is reached.
        figure.setNextImageWithDelay(1);
        Engine.Frame(0.5f);
        Assert.Null(figure.GetComponent<Image>().sprite);
        Engine.Frame(0.5f);
        Assert.Same(figure.nextPic, figure.GetComponent<Image>().sprite);

        // The bubble shows at once and is hidden by a frame that moves the clock 2 s on.
        figure.showSpeechBubbleFor(2);
        Assert.True(figure.Sprechblase.gameObject.activeSelf);
        Engine.Frame(2);
        Assert.False(figure.Sprechblase.gameObject.activeSelf);

        // While locked, PlayMyAnimation must not start the animation; after unlocking it must.
        figure.setLock(true);
        figure.PlayMyAnimation();
        Assert.False(figure.GetComponent<Animation>().isPlaying);
        figure.setLock(false);
        figure.PlayMyAnimation();
        Assert.True(figure.GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void ObjectSwapsImageLaterAndPlaysItsSounds()
    {
        QuizTests.Start(Category.AJ2);
        var thing = new GameObject("Briefkasten");
        thing.AddComponent<Image>();
        var interactable = thing.AddComponent<InteractableObject>();
        interactable.NeuesBild = new Sprite();
        interactable.Audio = new AudioClip();

        interactable.setNextImageWithDelay(1);
        Engine.Frame(0.5f);
        Assert.Null(thing.GetComponent<Image>().sprite);
        Engine.Frame(0.5f);
        Assert.Same(interactable.NeuesBild, thing.GetComponent<Image>().sprite);

        interactable.playSound();
        Assert.Same(interactable.Audio, Core.SoundManager.sfxPlayer.clip);
        interactable.playSound(1);
        Assert.Same(Core.Model.Database.soundData.sfxSounds[1], Core.SoundManager.sfxPlayer.clip);
    }

    [Fact]
    public void AnimationControllerSetsAndPlaysTheChosenClip()
    {
        var figure = new GameObject("Figur");
        var controller = figure.AddComponent<AnimationController>();
        controller.animController = figure.AddComponent<Animation>();
        controller.myAnims = new List<AnimationClip> { new AnimationClip(), new AnimationClip() };
        controller.setAnimClip(1);
        controller.playActualClip();
        Assert.Equal((controller.myAnims[1], true), (controller.animController.clip, controller.animController.isPlaying));
    }
}
