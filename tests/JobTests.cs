// Each job of the game through its real script, wired as its scene wires it and run frame by
// frame on the engine stand-in. The engine's state is static, so the tests stay in one class, run one
// at a time, and each begins play afresh.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    const float F = Game.Frame;
    /// <summary>
    /// Scenes named "Scene 3" to "Scene 17" follow Game.Scenes, so the tests that load indices 7
    /// and 17 reach these added names.
    /// </summary>
    static readonly string[] Scenes18 = Game.Scenes.Concat(Enumerable.Range(3, 15).Select(i => "Scene " + i)).ToArray();

    public JobTests()
    {
        // Entering play mode gives the scripts' static fields their first values again.
        typeof(MusicPlayer).GetField("instanceExists", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // Every test starts with the no-op loader on Game.Scenes; tests that need the scenes'
        // scripts call Engine.Begin again with Game.Load, and some with Scenes18.
        Engine.Begin(_ => { }, Game.Scenes);
    }

    static void Run(float seconds)
    {
        // This runs ceil(seconds / F) frames, give or take float rounding: Run(2 * F) runs at t =
        // 0 and t = F, then stops at t = 2F.
        for (float t = 0; t < seconds; t += F)
            Engine.Frame(F);
    }

    /// <summary>
    /// Single throws when no object or more than one object has the name, so a duplicate name fails
    /// the test instead of picking one.
    /// </summary>
    static T Find<T>(string name) => Engine.objects.Single(g => g.name == name).GetComponent<T>();

    static StringWriter Output()
    {
        var output = new StringWriter();
        // Console output is redirected to the new writer, which replaces any earlier one, so later
        // checks see only text written after this call.
        System.Console.SetOut(output);
        return output;
    }

    static int Scene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void PauseStopsTheCountdown()
    {
        var panel = new GameObject("Pause panel");
        panel.SetActive(false);
        var pause = new GameObject("Pause").AddComponent<Activation>();
        pause.active = panel;
        // The 1.5 s before pausing take the count from 10 to 9; it must hold at 9 through the 2
        // paused seconds and reach 8 one second after the pause is closed.
        var clock = Game.Countdown(10, 0);
        Run(1.5f);
        pause.ActivePanel();
        Run(2);
        Assert.Equal((true, 0f, 9f), (panel.activeSelf, Time.timeScale, clock.end));
        pause.disable();
        Run(1);
        Assert.Equal((false, 1f, 8f), (panel.activeSelf, Time.timeScale, clock.end));
    }

    [Fact]
    public void ArabicTitlesAreReshaped()
    {
        var titles = new[] { "سلام", "کابل", "Kabul" }.Select(title =>
        {
            var text = new GameObject(title).AddComponent<Text>();
            text.text = title;
            text.gameObject.AddComponent<Arabic>().t = text;
            return text;
        }).ToList();
        // One frame lets the scripts rewrite their texts; the Latin title must come back
        // unchanged.
        Engine.Frame(F);
        Assert.Equal(new[] { "\uFEE1\uFEFC\uFEB3", "\uFEDE\uFE91\uFE8E\uFB90", "Kabul" }, titles.Select(t => t.text));
    }

    [Fact]
    public void SliderSetsAndSavesTheVolume()
    {
        var slider = new GameObject("Slider").AddComponent<Slider>();
        slider.value = 0.3f;
        new GameObject("Audio").AddComponent<AudioSetting>().SoundSlid = slider;
        // The first frame must replace the 0.3 set beforehand with 1, on both the slider and the
        // listener volume.
        Engine.Frame(F);
        Assert.Equal((1f, 1f), (slider.value, AudioListener.volume));
        slider.value = 0.5f;
        // The next frame must carry the slider's 0.5 to the volume and store it under "CUR".
        Engine.Frame(F);
        Assert.Equal((0.5f, 0.5f), (AudioListener.volume, PlayerPrefs.GetFloat("CUR")));
    }

    [Fact]
    public void FindingEveryPromptedProvinceLoadsTheLevelName()
    {
        Engine.Begin(Game.Load, Game.Scenes);
        SceneManager.LoadScene(1);
        // Two frames let the loaded scene's scripts start before they are looked up.
        Run(2 * F);
        var game = Find<CorrectGameObject>("Game");
        // The round opens with 3 guesses shown.
        Assert.Equal("3", Find<Text>("Wrong").text);
        for (int found = 0; found < 3; found++)
        {
            var province = Find<SpriteRenderer>(Game.Prompt());
            Game.Click(province.tag);
            // A found province takes the new color and loses its collider, so it can't be clicked
            // again.
            Assert.Equal((game.newColor, false), (province.color, province.GetComponent<PolygonCollider2D>().enabled));
        }
        // After the third find, the test expects scene 0 to be active.
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void WrongProvincesFlashRedCostAGuessAndLoseAtZero()
    {
        var output = Output();
        Engine.Begin(Game.Load, Game.Scenes);
        SceneManager.LoadScene(1);
        Run(2 * F);
        var game = Find<CorrectGameObject>("Game");
        string right = Game.Prompt();
        // Any province other than the prompted one is a wrong answer.
        var wrong = Find<SpriteRenderer>(Game.Provinces.First(p => p != right));
        Game.Click(wrong.tag);
        Assert.Equal(Color.red, wrong.color);
        Assert.Contains("Would play wrong", output.ToString());
        // The right province is clicked in the next frame, before the red flash ends.
        Game.Click(right);
        Run(2 * F);
        // Two frames later, the flash has ended and the wrong province is back to its original
        // color, while the right one keeps the found color.
        Assert.Equal((game.originalColor, game.newColor), (wrong.color, Find<SpriteRenderer>(right).color));
        Game.Click("the sea");
        // A click outside every province also costs a guess: 3 becomes 2.
        Assert.Equal("2", Find<Text>("Wrong").text);
        string other = Game.Provinces.First(p => p != right && p != Game.Prompt());
        Game.Click(other);
        // Two more misses bring the guesses to 0, but the scene is still 1 and only changes to 2
        // on the next frame.
        Game.Click(other);
        Assert.Equal(1, Scene);
        Engine.Frame(F);
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void FadeFallsRisesAndFadesInOnEveryLoad()
    {
        var fade = new GameObject("Fade").AddComponent<Fading>();
        fade.fadeSpeed = 0.5f;
        // The fader is kept alive across the scene load so its alpha can be checked afterwards.
        Object.DontDestroyOnLoad(fade);
        Run(1);
        // At speed 0.5, one second takes the alpha from 1 down to 0.5.
        Assert.Equal(0.5f, GUI.color.a);
        Assert.Equal(0.5f, fade.BeginFade(1));
        Run(0.5f);
        // With direction 1 the alpha rises instead: 0.5 + 0.5 × 0.5 = 0.75.
        Assert.Equal(0.75f, GUI.color.a);
        SceneManager.LoadScene(1);
        Run(0.5f);
        // After the load the alpha falls again, from 0.75 to 0.5625 in half a second.
        Assert.Equal(0.5625f, GUI.color.a);
    }

    [Fact]
    public void ObjectsShowOneByOne()
    {
        var ob = Enumerable.Range(0, 3).Select(i => new GameObject("Line " + i)).ToArray();
        foreach (var o in ob)
            o.SetActive(false);
        var guess = new GameObject("Guess").AddComponent<Guess>();
        guess.ob = ob;
        guess.number = 1;
        // F plus (1 - F) is one second in total, during which only the first line shows; the frame
        // after that shows the second, and one more second shows the third.
        Engine.Frame(F);
        Run(1 - F);
        Assert.Equal(new[] { true, false, false }, ob.Select(o => o.activeSelf));
        Engine.Frame(F);
        Assert.Equal(new[] { true, true, false }, ob.Select(o => o.activeSelf));
        Run(1);
        Assert.Equal(new[] { true, true, true }, ob.Select(o => o.activeSelf));
    }

    [Fact]
    public void TouchingTheProvinceButtonLoadsItsScene()
    {
        Engine.Begin(Game.Load, Game.Scenes);
        // Touching index 5 must leave the menu scene in place, while index 1 loads scene 1.
        Game.Touch(5);
        Assert.Equal(0, Scene);
        Game.Touch(1);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void LinksOpenTheirOwnAddresses()
    {
        var links = new GameObject("Links").AddComponent<Links>();
        foreach (var (open, address) in new (System.Action, string)[] { (links.Twitter, "https://www.twitter.com/sampledev"), (links.LinkedIn, "https://www.linkedin.com/in/sampledev/"), (links.FaceBook, "https://www.facebook.com/sampledev") })
        {
            // Each link gets a fresh writer, so only that call's line is compared.
            var output = Output();
            open();
            Assert.Equal("Would open " + address, output.ToString().Trim());
        }
    }

    [Fact]
    public void OneMusicPlayerPlaysTheClipOfEachScene()
    {
        Engine.Begin(Game.Load, Scenes18);
        Engine.Frame(F);
        var music = Find<AudioSource>("Music");
        // Each tuple gives the scene index, then the clip name and loop flag expected two frames
        // after that scene loads.
        foreach (var (scene, clip, loop) in new[] { (1, "B", true), (7, "C", true), (2, "C", true), (4, "D", true), (17, "E", false), (0, "A", false) })
        {
            SceneManager.LoadScene(scene);
            Run(2 * F);
            Assert.Equal((clip, loop), (music.clip.name, music.loop));
        }
        // The same player is found after every load, so no second player has replaced the first.
        Assert.Same(music, Find<AudioSource>("Music"));
    }

    [Fact]
    public void MenuShowsOnePanelAtATime()
    {
        var panels = Enumerable.Range(1, 3).Select(i => new GameObject("Panel " + i)).ToArray();
        var menu = new GameObject("Menu").AddComponent<NewActivation>();
        (menu.panel1, menu.panel2, menu.panel3) = (panels[0], panels[1], panels[2]);
        menu.ActivePanel();
        Assert.Equal(new[] { true, false, false }, panels.Select(p => p.activeSelf));
        menu.DisablePanel();
        Assert.Equal(new[] { false, true, false }, panels.Select(p => p.activeSelf));
        menu.ActiveLanguage();
        Assert.Equal(new[] { false, false, true }, panels.Select(p => p.activeSelf));
    }

    [Fact]
    public void InfoPanelStopsAndRestartsTheCountdown()
    {
        var info = new GameObject("Info").AddComponent<Panel>();
        info.panel1 = new GameObject("Panel 1");
        info.panel2 = new GameObject("Panel 2");
        info.panel1.SetActive(false);
        info.panel2.SetActive(false);
        info.newAnimation1 = new GameObject("Animation 1").AddComponent<Animator>();
        info.newAnimation2 = new GameObject("Animation 2").AddComponent<Animator>();
        var map = new GameObject("Map");
        info.disable = new[] { map };
        info.minute = Game.Countdown(10, 0);
        Run(1.5f);
        info.ActivePanel();
        Run(2);
        Assert.True(info.newAnimation1.GetBool("reset1") && info.newAnimation2.GetBool("reset2"));
        // While the info panel is open, the countdown is disabled, the map is hidden and the count
        // holds at 9, just as with the pause panel.
        Assert.Equal((true, true, false, false, 9f), (info.panel1.activeSelf, info.panel2.activeSelf, info.minute.enabled, map.activeSelf, info.minute.end));
        info.DisablePanel();
        Run(1);
        Assert.True(info.newAnimation1.GetBool("newAnimation1") && info.newAnimation2.GetBool("newAnimation2"));
        // Closing the panel enables the countdown again, brings the map back and lets the count go
        // on to 8.
        Assert.Equal((true, true, 8f), (info.minute.enabled, map.activeSelf, info.minute.end));
    }

    [Fact]
    public void RetryReloadsTheLastScenePlayed()
    {
        Engine.Begin(_ => new GameObject("Controller").AddComponent<SceneController>(), Scenes18);
        foreach (int scene in new[] { 3, 17 })
        {
            SceneManager.LoadScene(scene);
            Run(2 * F);
        }
        // A time scale of 0 before retrying lets the test check that retry brings it back to 1.
        Time.timeScale = 0;
        new GameObject("Retry").AddComponent<Retry>().retry();
        Engine.Frame(F);
        // After scene 3 and then scene 17, retrying must bring back scene 3.
        Assert.Equal((3, 1f), (Scene, Time.timeScale));
    }

    [Fact]
    public void ControllerNavigatesAndCloses()
    {
        Time.timeScale = 0;
        new GameObject("Controller").AddComponent<SceneController>().SceneLoader("Kabul");
        Engine.Frame(F);
        Assert.Equal((1, 1f), (Scene, Time.timeScale));
        var controller = new GameObject("Controller").AddComponent<SceneController>();
        // A second controller reads the Escape key on the next frame and must go back to scene 0.
        Input.keyDown = KeyCode.Escape;
        Engine.Frame(F);
        Assert.Equal(0, Scene);
        controller.CloseGame();
        // Closing the game must end play mode.
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void CountdownRunsByItselfOnlyInTheFirstScenes()
    {
        var clock = Game.Countdown(6, 4);
        Run(0.5f);
        // After half a second, this countdown shows 6 with its timer object still hidden.
        Assert.Equal(("6", false), (clock.text.text, clock.timer.activeSelf));
        Run(1);
        // At 1.5 s it shows 5 and the timer object is visible.
        Assert.Equal(("5", true), (clock.text.text, clock.timer.activeSelf));
        Run(1);
        // By 2.5 s this countdown has moved play to scene 2.
        Assert.Equal(2, Scene);
        var waiting = Game.Countdown(10, 0);
        Run(2);
        // A countdown made with 0 as the second argument doesn't move until StartCount is called,
        // and then it loses one per second.
        Assert.Equal(10, waiting.end);
        waiting.StartCount();
        Run(1);
        Assert.Equal(9, waiting.end);
    }
}
