/*
 * Load puts Core, Model, View, Controller and SoundManager on one root object and sets Core's
 * private links and the model's data by reflection. It then builds a canvas with five screens and
 * fills View's fields with images, texts, two hidden groups of four figures and the question
 * panel. The panel holds three draggable answers that share one drop slot. Database assembles
 * three years of three questions each, mixing text and picture answers. Category is read only
 * while Load runs, so it must be set before each scene load.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scene 0 in code, as the scene file and the inspector would: every object, component and
/// asset the scripts read, with the private [SerializeField] fields set as Unity's serializer
/// sets them. Art and sound are blank placeholders that only carry a name.
/// </summary>
public static class QuizScene
{
    public static Category Category = Category.AJ1;

    public static void Load()
    {
        var root         = new GameObject("Core");
        var core         = root.AddComponent<Core>();
        var model        = root.AddComponent<Model>();
        var view         = root.AddComponent<View>();
        var controller   = root.AddComponent<Controller>();
        var soundManager = root.AddComponent<SoundManager>();
        // A misspelt field name makes GetField return null, and SetValue then throws
        // NullReferenceException.
        Serialize(core, "_model", model);
        Serialize(core, "_view", view);
        Serialize(core, "_controller", controller);
        Serialize(core, "_soundManager", soundManager);
        Serialize(model, "database", Database());
        Serialize(model, "category", Category);
        Serialize(model, "maxQuestions", 5);

        // The three players are separate AudioSources on the same object. Only these assignments
        // tell them apart, since GetComponent<AudioSource> would always return the first.
        soundManager.voicePlayer       = root.AddComponent<AudioSource>();
        soundManager.sfxPlayer         = root.AddComponent<AudioSource>();
        soundManager.musicPlayer       = root.AddComponent<AudioSource>();
        soundManager.voicePlayerVolume = 1f;
        soundManager.sfxPlayerVolume   = 0.8f;
        soundManager.musicPlayerVolume = 0.5f;

        // A null parent makes the canvas a root object.
        var canvas = Add<Canvas>("Canvas", null);
        view.canvas  = canvas;
        // This order fixes the indices Program switches on: 0 start, 1 intro, 2 profile, 3 game, 4
        // end.
        view.Screens = new[] { "StartScreen", "IntroTextScreen", "ProfilePicScreen", "GameScreen", "EndScreen" }
            .Select(name => Make(name, canvas.transform)).ToList();
        Transform start = view.Screens[0], intro = view.Screens[1], profile = view.Screens[2],
                  game = view.Screens[3], end = view.Screens[4];

        view.startPic      = Add<Image>("StartPic", start);
        view.introText     = Add<TextMeshProUGUI>("IntroText", intro);
        // 150 * i - 150 puts the three avatars at x = -150, 0 and 150.
        view.avatarPix     = Enumerable.Range(0, 3).Select(i => Add<Image>("AvatarPic" + i, profile, 150 * i - 150)).ToList();
        view.avatarFrame   = Add<Image>("AvatarFrame", profile);
        view.backGroundPic = Add<Image>("BackgroundPic", game);
        // Lobo hangs under the canvas, not under a screen, so switching screens does not
        // deactivate it.
        view.loboPic       = Add<Image>("Lobo", canvas.transform, 400, -300);
        view.avatarPic     = Add<Image>("Avatar", game, -400, 300);
        view.scoreText     = Add<TextMeshProUGUI>("ScoreText", game, 400, 300);
        view.scoreText.text = "Punkte: 0";
        view.progressBar   = Add<Image>("ProgressBar", game, 0, 350);
        view.progressText  = Add<TextMeshProUGUI>("ProgressText", game, 0, 350);
        view.finalScoreText = Add<TextMeshProUGUI>("FinalScoreText", end);
        view.ratingText    = Add<TextMeshProUGUI>("RatingText", end, 0, -100);
        // The out argument writes the four figures straight into View's list field for that year.
        view.AJ01Interactables = Interactables("AJ01Interactables", game, out view.AJ01AnimatedInteractables);
        view.AJ02Interactables = Interactables("AJ02Interactables", game, out view.AJ02AnimatedInteractables);
        view.questionPanel = QuestionPanel(game);
    }

    /// <summary>
    /// Finds only non-public instance fields declared on or visible to the target's own type; a
    /// private field of a base class gives null and SetValue throws.
    /// </summary>
    public static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// The cast holds because every GameObject here gets a RectTransform as its first component.
    /// Position is local to the parent, and width and height default to 100.
    /// </summary>
    static RectTransform Make(string name, Transform parent, float x = 0, float y = 0, float width = 100, float height = 100)
    {
        var rect = (RectTransform)new GameObject(name).transform;
        rect.parent        = parent;
        rect.localPosition = new Vector3(x, y, 0);
        rect.sizeDelta     = new Vector2(width, height);
        return rect;
    }

    static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component =>
        Make(name, parent, x, y).gameObject.AddComponent<T>();

    /// <summary>
    /// An asset is just a new object carrying a name; nothing is loaded.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new() => new T { name = name };

    static GameObject Interactables(string name, Transform parent, out List<RectTransform> animated)
    {
        var group = Make(name, parent).gameObject;
        animated = Enumerable.Range(1, 4).Select(i => {
            // 200 * i - 500 places the figures at x = -300, -100, 100 and 300, all at y = 150.
            var character = Add<InteractableCharacter>(name + "_Figur" + i, group.transform, 200 * i - 500, 150);
            character.gameObject.AddComponent<Image>();
            character.gameObject.AddComponent<Animation>();
            return (RectTransform)character.transform;
        }).ToList();
        // The group starts inactive, so its figures get no Awake, Start or Update until something
        // activates it.
        group.SetActive(false);
        return group;
    }

    static QuestionPanel QuestionPanel(Transform parent)
    {
        var panel = Add<QuestionPanel>("QuestionPanel", parent);
        // The marker sits at the slot's position (0, 100), so the right/wrong sign covers the
        // slot.
        panel.placeHolderWrongRightPix = Add<Image>("RightWrongMarker", panel.transform, 0, 100);
        panel.rightPic = Asset<Sprite>("Haken");
        panel.wrongPic = Asset<Sprite>("Kreuz");
        panel.question = Add<TextMeshProUGUI>("Question", panel.transform, 0, 250);
        // The slot is 200 by 100 at (0, 100) inside the panel; Drop uses this size both as the hit
        // area and to place a miss.
        var slot = Make("DropSlot", panel.transform, 0, 100, 200, 100);
        slot.gameObject.AddComponent<DropHandler>();
        var answers = Enumerable.Range(1, 3).Select(i => {
            // 250 * i - 500 puts the answers at x = -250, 0 and 250, at y = -150, each 200 by 100.
            var answer = Add<Answer>("Answer0" + i, panel.transform, 250 * i - 500, -150);
            ((RectTransform)answer.transform).sizeDelta = new Vector2(200, 100);
            answer.questionPanel = panel;
            answer.text  = Add<TextMeshProUGUI>("Text", answer.transform);
            answer.image = Add<Image>("Image", answer.transform);
            // Each drag handler points back to its own answer and to the one shared slot.
            var drag = answer.gameObject.AddComponent<DragHandler>();
            drag.answerPanel = answer;
            drag.dropSlot    = slot;
            return answer;
        }).ToArray();
        panel.answer01 = answers[0];
        panel.answer02 = answers[1];
        panel.answer03 = answers[2];
        return panel;
    }

    /// <summary>
    /// One named asset per name, in the order given.
    /// </summary>
    static List<T> Assets<T>(params string[] names) where T : Object, new() => names.Select(Asset<T>).ToList();

    static Database Database()
    {
        var database = Asset<Database>("Database");
        database.soundData = Asset<DatabaseSound01>("DatabaseSound");
        // Three positive reactions and two negative ones.
        database.soundData.loboReactionsData.Lobo_positiv = Assets<AudioClip>("Lobo_super", "Lobo_toll", "Lobo_klasse");
        database.soundData.loboReactionsData.Lobo_negativ = Assets<AudioClip>("Lobo_schade", "Lobo_nochmal");
        database.soundData.musicData.backgroundMuic = Assets<AudioClip>("Musik_AJ1", "Musik_AJ2");
        // The sound effects sit at indices 0 to 2; the tests read them back through playSound(n).
        database.soundData.sfxSounds = Assets<AudioClip>("Klick", "Ablegen", "Zurueck");
        // In every question the first string after the question text is the right answer, and the
        // other two are wrong.
        database.Year01 = Year(1,
            Text("Wie viele Tage hat eine Woche?", "Sieben", "Fünf", "Zehn"),
            Text("Welche Farbe hat eine reife Banane?", "Gelb", "Blau", "Rot"),
            Picture("Welches Bild zeigt einen Hammer?", "Hammer", "Zange", "Säge"));
        database.Year02 = Year(2,
            Text("Wie viele Minuten hat eine Stunde?", "60", "30", "100"),
            Picture("Welches Bild zeigt einen Apfel?", "Apfel", "Birne", "Kirsche"),
            Text("Was ergibt 7 mal 8?", "56", "48", "63"));
        database.Year03 = Year(3,
            Picture("Welches Bild zeigt einen Schraubenschlüssel?", "Schraubenschlüssel", "Zollstock", "Pinsel"),
            Text("Wie viele Monate hat ein Jahr?", "Zwölf", "Zehn", "Elf"),
            Text("Wie heißt die Hauptstadt von Deutschland?", "Berlin", "Hamburg", "München"));
        return database;
    }

    static Data_Year Year(int year, params Question[] questions)
    {
        // Gives the names "Year01" to "Year03".
        var data = Asset<Data_Year>("Year0" + year);
        data.startScreenPic = Asset<Sprite>("Start_AJ" + year);
        data.backgroundPic  = Asset<Sprite>("Hintergrund_AJ" + year);
        data.profilePics    = Assets<Sprite>("Avatar_Fuchs", "Avatar_Eule", "Avatar_Igel");
        data.loboPics       = Assets<Sprite>("Lobo_neutral", "Lobo_froh", "Lobo_traurig");
        // Entry 0 is the greeting and entries 1 to 3 are the ratings from best to worst, in the
        // same order as the three ratingsAudio clips.
        data.texts = new List<string> {
            "Hallo, ich bin Lobo! Willkommen im " + year + ". Ausbildungsjahr. Zieh die richtige Antwort in das Feld.",
            "Super, alles richtig!",
            "Gut gemacht, die Hälfte oder mehr ist richtig.",
            "Das üben wir noch einmal."
        };
        data.ratingsAudio = Assets<AudioClip>("Bewertung_alles_AJ" + year, "Bewertung_Haelfte_AJ" + year, "Bewertung_wenig_AJ" + year);
        data.questions    = questions.ToList();
        return data;
    }

    static Question Text(string question, string right, string wrong1, string wrong2)
    {
        // The question text also serves as the asset's name, and its audio is named "Frage: "
        // followed by the question.
        var asset = Asset<Question>(question);
        asset.data = new QuestionStruct {
            question = question, questionAudio = Asset<AudioClip>("Frage: " + question), myType = Question.type.text,
            correctAnswerText = right, answer1Text = wrong1, answer2Text = wrong2
        };
        return asset;
    }

    static Question Picture(string question, string right, string wrong1, string wrong2)
    {
        // The question is built as a text question with null texts, then switched to the image
        // type and given sprites named after the answers.
        var asset = Text(question, null, null, null);
        asset.data.myType              = Question.type.image;
        asset.data.correctAnswerSprite = Asset<Sprite>(right);
        asset.data.answer1Sprite       = Asset<Sprite>(wrong1);
        asset.data.answer2Sprite       = Asset<Sprite>(wrong2);
        return asset;
    }
}
