/*
 * A console host for the quiz. Main stores the category from the first argument, registers
 * QuizScene.Load as scene 0, loads that scene and runs a zero-length frame. Each pass of the loop
 * then prints the active screen and reads one line. The line either toggles mute or goes to Act,
 * which dispatches on the index of the active screen, and then the clock moves on by 0.1 s.
 * Answers are given by faking a drag and drop through Drop. The loop ends when input runs out or
 * when Application.quitting has set quit.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// The host: loads scene 0, runs the stand-in's frames and presses the scene's buttons and drags
/// the answers from lines typed on standard input. `dotnet run --project example [AJ1|AJ2|AJ3]`
/// </summary>
public static class Program
{
    static bool quit;

    public static void Main(string[] args)
    {
        // Enum.Parse ignores case, so "aj2" picks AJ2, and an unknown name throws
        // ArgumentException before any scene exists. It has to be set before LoadScene, because
        // QuizScene.Load copies Category into the model.
        QuizScene.Category = args.Length > 0 ? Enum.Parse<Category>(args[0], true) : Category.AJ1;
        Engine.scenes[0] = QuizScene.Load;
        Application.quitting += () => quit = true;
        SceneManager.LoadScene(0);
        // A zero frame runs Awake and Start of the new scene's behaviours, so the first screen is
        // printed from a started scene.
        Engine.Frame(0);
        while (!quit) {
            Show();
            var line = Console.ReadLine();
            // Null means standard input is closed, for example when piped input is used up.
            if (line == null) {
                return;
            }
            line = line.Trim().ToLowerInvariant();
            if (line == "m") {
                Core.SoundManager.ToggleMute();
                Console.WriteLine(Core.SoundManager.Muted ? "Ton aus" : "Ton an");
            }
            else if (!Act(line)) {
                Console.WriteLine("Nicht verstanden: \"" + line + "\"");
            }
            // Each line advances the clock by 0.1 s, so Invoke calls and coroutine steps that are
            // due by then run before the next prompt.
            Engine.Frame(0.1f);
        }
    }

    /// <summary>
    /// Gives the index in View.Screens of the first active screen, or -1 if none is active; then
    /// Show prints nothing and Act rejects every line.
    /// </summary>
    static int Screen() => Core.View.Screens.FindIndex(s => s.gameObject.activeSelf);

    static void Show()
    {
        var view = Core.View;
        var answers = new[] { view.questionPanel.answer01, view.questionPanel.answer02, view.questionPanel.answer03 };
        switch (Screen()) {
            case 0:
                Console.WriteLine("[Start] " + view.startPic.sprite.name + " (Enter: weiter, m: Ton an/aus)");
                break;
            case 1:
                Console.WriteLine("[Lobo] " + view.introText.text + " (Enter: weiter)");
                break;
            case 2:
                Console.WriteLine("[Avatar] " + string.Join("  ", view.avatarPix.Select((p, i) => (i + 1) + ": " + p.sprite.name)) + " (Nummer wählen)");
                break;
            case 3:
                Console.WriteLine("[Frage " + view.progressText.text + "] " + view.questionPanel.question.text);
                for (int i = 0; i < answers.Length; i++) {
                    // An answer counts as a text answer while its text object is active; otherwise
                    // its sprite's name is printed.
                    Console.WriteLine("  " + (i + 1) + ": " + (answers[i].text.gameObject.activeSelf ? answers[i].text.text : answers[i].image.sprite.name));
                }
                Console.WriteLine("(N: Antwort N ins Feld ziehen, N out: daneben loslassen)");
                break;
            case 4:
                Console.WriteLine("[Ende] " + view.finalScoreText.text + ": " + view.ratingText.text + " (r: neu starten, q: beenden)");
                break;
        }
    }

    static bool Act(string line)
    {
        var view = Core.View;
        switch (Screen()) {
            // The when guards let each screen accept only its own commands; anything else falls
            // through to false and the "Nicht verstanden" message.
            case 0 when line == "":
                view.DisplayIntroTextScreen();
                return true;
            case 1 when line == "":
                view.DisplayProfilePicScreen();
                return true;
            // Avatar numbers are typed 1-based, so "2" picks avatarPix[1].
            case 2 when int.TryParse(line, out int avatar) && avatar >= 1 && avatar <= view.avatarPix.Count:
                view.SetAvatarPic(avatar - 1);
                view.SetAvatarFramePosition(view.avatarPix[avatar - 1].rectTransform);
                view.DisplayGameScreen();
                Core.Controller.GetNextQuestion();
                return true;
            case 3:
                return Answer(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            case 4 when line == "r":
                Core.Controller.Restart();
                return true;
            case 4 when line == "q":
                Core.Controller.Quit();
                return true;
        }
        return false;
    }

    static bool Answer(string[] words)
    {
        var panel = Core.View.questionPanel;
        var answers = new[] { panel.answer01, panel.answer02, panel.answer03 };
        // Accepts only "N" or "N out" with N from 1 to 3; "2 out" lets answer02 go beside the
        // slot, and "4" or "2 in" return false.
        if (words.Length < 1 || words.Length > 2 || !int.TryParse(words[0], out int n) || n < 1 || n > 3
            || words.Length == 2 && words[1] != "out") {
            return false;
        }
        Drop(answers[n - 1], words.Length == 1);
        // Whether the drop was taken is read from Locked after the drop; an unlocked panel means
        // the answer was sent back.
        if (panel.Locked) {
            var voice = Core.SoundManager.voicePlayer;
            // Right or wrong is read from which sprite the marker now shows.
            Console.WriteLine(panel.placeHolderWrongRightPix.sprite == panel.rightPic ? "Richtig!" : "Falsch!");
            Console.WriteLine(Core.View.scoreText.text + ", Lobo: " + Core.View.loboPic.sprite.name
                + (voice.isPlaying ? ", Lobo sagt: " + voice.clip.name : ""));
            // Jumping the clock by the model's DelayBetweenQuestions runs whatever the answer
            // scheduled before the next prompt is printed.
            Engine.Frame(Core.Model.DelayBetweenQuestions);
        }
        else {
            Console.WriteLine("Daneben, die Antwort geht zurück.");
        }
        return true;
    }

    /// <summary>
    /// What the pointer does: drags the answer and lets it go on the answer slot, or beside it.
    /// </summary>
    public static void Drop(Answer answer, bool onSlot)
    {
        var drag = answer.GetComponent<DragHandler>();
        var slot = drag.dropSlot;
        // A miss is placed one slot width to the right of the centre. For the 200-wide slot that
        // is 200 units off, past the half-width of 100 that the hit test allows.
        Input.mousePosition = onSlot ? slot.position : slot.position + new Vector3(slot.sizeDelta.x, 0, 0);
        var pointer = new PointerEventData();
        // Calls follow a real drag: OnDrag on the answer, then OnDrop on the slot, then OnEndDrag
        // on the answer, all with the same event object.
        drag.OnDrag(pointer);
        slot.GetComponent<DropHandler>().OnDrop(pointer);
        drag.OnEndDrag(pointer);
    }
}
