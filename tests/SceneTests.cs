/*
 * Builds small scenes by hand and checks single components on them. Most tests pass a builder to
 * QuizTests.Load, so the objects exist before the first frame and the components' start-up runs on
 * it. The captured locals then let the test reach the built objects. The drop-handler test instead
 * calls OnDrop directly with a set mouse position.
 */
using System.Linq;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    [Fact]
    public void TownHelperSwitchesPartsHidesBubblesMutesCopiesQuestionsAndRestartsOrQuitsLater()
    {
        MasterClass master = null;
        GameObject lateBubble = null;
        // Counts how often the builder runs, so a restart shows up as a second build.
        int builds = 0;
        QuizTests.Load(() => {
            builds++;
            var root = new GameObject("Master");
            master = root.AddComponent<MasterClass>();
            root.AddComponent<SoundManager>().voicePlayer = root.AddComponent<AudioSource>();
            master.canvas = new GameObject("Canvas").AddComponent<Canvas>();
            master.canvas.transform.position = new Vector3(5, 5, 0);
            master.townCenter = (RectTransform)new GameObject("Stadtmitte").transform;
            master.townPart01 = (RectTransform)new GameObject("Stadtteil01").transform;
            new GameObject("Blase") { tag = "Sprechblase" };
            // This bubble is inactive during the first frame and switched on afterwards. After
            // deactivateAllBubbles it is the only one still found, because FindGameObjectsWithTag
            // returns active objects only.
            lateBubble = new GameObject("SpaeteBlase") { tag = "Sprechblase" };
            lateBubble.SetActive(false);
            master.questionPrefab = (RectTransform)new GameObject("Frage").transform;
            new GameObject("Antwort").transform.parent = master.questionPrefab;
        });
        Assert.Equal((true, false), (master.townCenter.gameObject.activeSelf, master.townPart01.gameObject.activeSelf));
        master.stadtTeil01ButtonPressed();
        Assert.Equal((false, true), (master.townCenter.gameObject.activeSelf, master.townPart01.gameObject.activeSelf));
        Assert.Same(master.townPart01, master.currentTownPart);
        master.stadtmitteButtonPressed();
        Assert.Equal((true, false), (master.townCenter.gameObject.activeSelf, master.townPart01.gameObject.activeSelf));
        Assert.Same(master.townCenter, master.currentTownPart);

        lateBubble.SetActive(true);
        master.deactivateAllBubbles();
        Assert.Equal(new[] { lateBubble }, GameObject.FindGameObjectsWithTag("Sprechblase"));

        var voice = master.GetComponent<SoundManager>().voicePlayer;
        voice.Play();
        // The first mute sets Muted and stops the playing voice; the second clears Muted.
        master.mute();
        Assert.Equal((true, false), (master.Muted, voice.isPlaying));
        master.mute();
        Assert.False(master.Muted);

        // getNextQuestion puts a copy of the prefab, with its child, under the canvas at the
        // canvas position. The next call destroys the previous copy, which Unity's overloaded ==
        // then reports as null. So the canvas holds only the current question.
        master.getNextQuestion();
        var first = master.currentQuestion;
        Assert.Equal((master.canvas.transform, master.canvas.transform.position), (first.parent, first.position));
        Assert.NotSame(master.questionPrefab, first);
        Assert.Equal("Antwort", first.Cast<Transform>().Single().gameObject.name);
        master.getNextQuestion();
        Assert.True(first == null);
        Assert.Equal(new[] { master.currentQuestion }, master.canvas.transform.Cast<Transform>());
        Assert.Contains("bla", QuizTests.Logged(master.bla));

        // Half the delay rebuilds nothing; the second half-frame triggers the rebuild.
        master.restartWithDelay(1);
        Engine.Frame(0.5f);
        Assert.Equal(1, builds);
        Engine.Frame(0.5f);
        Assert.Equal(2, builds);
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        master.quitWithDelay(1);
        Engine.Frame(1);
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void AlphaRaycasterSetsTheImagesHitThreshold()
    {
        Image image = null;
        QuizTests.Load(() => {
            var art = new GameObject("Bild");
            image = art.AddComponent<Image>();
            art.AddComponent<AlphaRaycaster>().AlphaThreshold = 0.5f;
        });
        Assert.Equal(0.5f, image.alphaHitTestMinimumThreshold);
    }

    [Fact]
    public void DropHandlerLogsOnlyWhenThePointerIsOverThePanel()
    {
        // The mouse positions lie either side of the rect's half-width of 50: (40, -40) is inside
        // and logs, while (60, 0) is outside and logs nothing.
        var slot = new GameObject("Feld");
        ((RectTransform)slot.transform).sizeDelta = new Vector2(100, 100);
        var drop = slot.AddComponent<DropHandler>();
        Input.mousePosition = new Vector3(40, -40, 0);
        Assert.Contains("We are  over the panel!", QuizTests.Logged(() => drop.OnDrop(new PointerEventData())));
        Input.mousePosition = new Vector3(60, 0, 0);
        Assert.Equal("", QuizTests.Logged(() => drop.OnDrop(new PointerEventData())));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void BenchmarkSpawnsYellowLabelsAtTheOrigin(int spawnType)
    {
        var font = new Font { material = new Material() };
        QuizTests.Load(() => {
            var benchmark = new GameObject("Benchmark").AddComponent<Benchmark03>();
            benchmark.SpawnType = spawnType;
            benchmark.NumberOfNPC = 3;
            benchmark.TheFont = font;
        });
        // Every active untagged object except the benchmark itself is one of the spawned labels.
        var labels = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name != "Benchmark").ToList();
        Assert.Equal(3, labels.Count);
        var yellow = new Color32(255, 255, 0, 255);
        foreach (var label in labels) {
            Assert.Equal(new Vector3(0, 0, 0), label.transform.position);
            // Spawn type 0 makes TextMeshPro labels. Type 1 uses TextMesh with the given font,
            // whose material the renderer shares.
            if (spawnType == 0) {
                var text = label.GetComponent<TextMeshPro>();
                Assert.Equal(("@", 96f, TextAlignmentOptions.Center, yellow), (text.text, text.fontSize, text.alignment, text.color));
            }
            else {
                var text = label.GetComponent<TextMesh>();
                Assert.Equal(("@", 96, TextAnchor.MiddleCenter, yellow, font), (text.text, text.fontSize, text.anchor, text.color, text.font));
                Assert.Same(font.material, label.GetComponent<Renderer>().sharedMaterial);
            }
        }
    }
}
