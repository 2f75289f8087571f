// Starts the game on the engine stand-in in stubs/: creates each scene's objects as the scene would
// when it loads, then plays as a player would. Art is a blank placeholder: clips are named only.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects by hand and plays by setting Input before each Engine.Frame: one
/// touch on the menu, one click away from the prompt, then three clicks on whatever the prompt
/// names.
/// </summary>
public static class Game
{
    /// <summary>
    /// Each simulated frame moves Time.time forward by 0.0625 seconds while timeScale is 1.
    /// </summary>
    public const float Frame = 1f / 16;
    /// <summary>
    /// The order is the build index, and SceneManager.LoadScene looks names up here, so "Kabul" is
    /// scene 1 and "LoseScreen" is scene 2.
    /// </summary>
    public static readonly string[] Scenes = { "AryanaToAf", "Kabul", "LoseScreen" };
    /// <summary>
    /// A province's index times 10 is both its map x in Load and the pointer x in Click, so the two
    /// stay in step only while both use this array.
    /// </summary>
    public static readonly string[] Provinces = { "Kabul", "Parwan", "Logar" };

    public static void Load(int scene)
    {
        Console.WriteLine("Scene " + scene + " loads: " + Scenes.ElementAtOrDefault(scene));
        if (scene == 0)
        {
            var music = new GameObject("Music");
            music.AddComponent<AudioSource>();
            var player = music.AddComponent<MusicPlayer>();
            player.A = Clip("A");
            player.B = Clip("B");
            player.C = Clip("C");
            player.D = Clip("D");
            player.E = Clip("E");
            new GameObject("Controller").AddComponent<SceneController>();
            var button = new GameObject("Kabul button");
            // The box is centred at the origin, 4 wide and 2 high, so a pointer at (0, 0) lies
            // inside it.
            button.AddComponent<BoxCollider>().size = new Vector3(4, 2, 1);
            button.AddComponent<Levels>().ProvinceName = "Kabul";
        }
        if (scene == 1)
        {
            var game = new GameObject("Game").AddComponent<CorrectGameObject>();
            game.newColor = new Color(0, 1, 0);
            game.originalColor = new Color(1, 1, 1);
            game.levelNumber = 3;
            game.LevelName = "AryanaToAf";
            game.wrong = Clip("wrong");
            game.wrongText = new GameObject("Wrong").AddComponent<Text>();
            game.pro = new GameObject[Provinces.Length];
            for (int i = 0; i < Provinces.Length; i++)
            {
                // Each map shape and its prompt object share the province name as tag, and Prompt
                // returns that tag.
                var province = new GameObject(Provinces[i]) { tag = Provinces[i] };
                province.transform.position = new Vector3(i * 10, 0);
                province.AddComponent<SpriteRenderer>().color = game.originalColor;
                // The triangle spans x -2 to 2 around its own x at y 0, so the point (i * 10, 0)
                // lies only in province i.
                province.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(-4, -4), new Vector2(4, -4), new Vector2(0, 4) };
                game.pro[i] = new GameObject("Find " + Provinces[i]) { tag = Provinces[i] };
                // Prompt throws while none, or more than one, of these objects is active.
                game.pro[i].SetActive(false);
            }
            Countdown(60, 0);
        }
        if (scene == 2)
            new GameObject("Retry").AddComponent<Retry>();
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    public static minute Countdown(float end, int start)
    {
        var clock = new GameObject("Clock").AddComponent<minute>();
        clock.end = end;
        clock.start = start;
        // 2 is the index of "LoseScreen" in Scenes.
        clock.sceneNumber = 2;
        clock.text = new GameObject("Time").AddComponent<Text>();
        clock.timer = new GameObject("Timer");
        clock.timer.SetActive(false);
        return clock;
    }

    /// <summary>The province that the shown prompt asks for.</summary>
    public static string Prompt() => Engine.objects.Single(g => g.name.StartsWith("Find ") && g.activeSelf).tag;

    /// <summary>Clicks the named province for one frame; a name that is no province clicks beside the map.</summary>
    public static void Click(string province)
    {
        Console.WriteLine("Click " + province);
        // A name that is not in Provinces gives index -1 and so x -10, which is left of every
        // triangle.
        Input.mousePosition = new Vector3(Array.IndexOf(Provinces, province) * 10, 0);
        // EndInput sets this back to -1 after the frame, so each click lasts one frame.
        Input.buttonDown = 0;
        Engine.Frame(Frame);
    }

    public static void Touch(float x)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, 0), phase = TouchPhase.Began } };
        Engine.Frame(Frame);
    }

    static void Main()
    {
        Engine.Begin(Load, Scenes);
        // Runs Awake and Start on scene 0's objects before any input arrives.
        Engine.Frame(Frame);
        Console.WriteLine("Touch the Kabul button");
        Touch(0);
        // If the touch asked for a scene load, it happened at the end of that frame, and the new
        // objects get Awake and Start here before the first click.
        Engine.Frame(Frame);
        // Takes the first province that differs from the current prompt, so this click misses.
        Click(Provinces.First(p => p != Prompt()));
        // Reads the prompt again on each pass, so every click follows the prompt shown after the
        // previous one.
        for (int found = 0; found < 3; found++)
            Click(Prompt());
    }
}
