// The host's part: Unity, which would load the scenes and call the scripts, is not here. This builds
// the "Levels" and "Level N" scenes in code with the real scripts, wires their fields as the scenes
// would, plays level 1 on the stand-in engine (stubs/) and prints what the scripts show.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main is the whole run: it registers the scene builders, seeds saved progress, then drives the
/// engine frame by frame and prints what the scripts wrote. The static fields below are filled by
/// the builders while a scene loads, so they point at the newest scene's objects.
/// </summary>
static class Program
{
    static LevelsControl levelSelect;
    static LevelManager[] levelButtons;
    static PlayerController ball;
    static TutorialTimer timer;
    static GameObject cubit;
    static GameObject goal;

    static void Main()
    {
        Engine.Register("Levels", BuildLevels);
        // All ten level scenes share BuildLevel, so every level number gets the same objects and
        // only the scene name differs.
        for (int level = 1; level <= 10; level++) Engine.Register("Level " + level, BuildLevel);
        PlayerPrefs.SetInt("Level", 1); // the tutorial has been played
        PlayerPrefs.SetInt("Cubits", 12);

        // Load builds the scene at once, but the scripts' Start runs only in the next Step, so one
        // frame passes before the count is read.
        Engine.Load("Levels");
        Engine.Step();
        Console.WriteLine("Levels shows " + levelSelect.countText.text + " cubits; pressing Level 1");
        levelSelect.Level1Btn();
        // Level1Btn only asks for a scene, and the engine builds it at the end of a Step. This
        // waits at most 5 s, or 250 frames, for the name to change, and its result is not checked.
        Engine.RunUntil(() => Engine.Scene == "Level 1", 5f);
        Console.WriteLine("Loaded " + Engine.Scene);

        // Tilting with y = 1 for 1.5 s gives 75 frames of input before the position is printed.
        Input.acceleration = new Vector3(0f, 1f, 0f);
        Engine.Run(1.5f);
        Console.WriteLine("Tilted forward, the ball rolled to " + ball.transform.position + "; timer " + timer.timertext.text);
        // Engine.Trigger passes the cubit's Collider to OnTriggerEnter on every behaviour of the
        // ball, as a contact would.
        Engine.Trigger(ball.gameObject, cubit);
        Engine.Run(0.5f);
        Engine.Trigger(ball.gameObject, goal);
        // The end panel was hidden at build, so its turning active marks the end of the level. The
        // wait is capped at 2 s, or 100 frames.
        Engine.RunUntil(() => ball.Panel.activeSelf, 2f);

        Console.WriteLine("End panel: cubits " + ball.countText.text + ", " + ball.WinText.text + ", " + ball.besttime.text
            + ", stars kept " + PlayerPrefs.GetInt("Stars1"));
        ball.ReturnBtn();
        Engine.RunUntil(() => Engine.Scene == "Levels", 5f);
        // Loading Levels ran BuildLevels again, which replaced levelSelect and levelButtons. This
        // Step starts the new scripts before their text and buttons are read.
        Engine.Step();
        Console.WriteLine("Back on " + Engine.Scene + " with " + levelSelect.countText.text + " cubits:");
        foreach (var button in levelButtons)
        {
            Console.WriteLine("  " + button.gameObject.name + ": " + (button.LvlBtn.interactable ? "open  " : "locked")
                + "  stars " + Star(button.star1) + Star(button.star2) + Star(button.star3));
        }
    }

    /// <summary>
    /// A star counts as earned only while its Image alpha is 1, and any lower alpha prints a dash.
    /// </summary>
    static string Star(GameObject star) => star.GetComponent<Image>().color.a < 1f ? "-" : "*";

    static void BuildLevels()
    {
        levelSelect = new GameObject("Level Select").AddComponent<LevelsControl>();
        levelSelect.countText = NewText("Cubit Count");
        levelSelect.FadeObj = NewFade();
        // Index 0 is the tutorial button and 1 to 10 are the levels, so each slot's index equals
        // its Level.
        levelButtons = new LevelManager[11];
        for (int level = 0; level <= 10; level++)
        {
            var button = new GameObject(level == 0 ? "Tutorial" : "Level " + level);
            var manager = button.AddComponent<LevelManager>();
            manager.Level = level;
            manager.LvlBtn = button.AddComponent<Button>();
            manager.star1 = NewImage("Star 1");
            manager.star2 = NewImage("Star 2");
            manager.star3 = NewImage("Star 3");
            levelButtons[level] = manager;
        }
    }

    static void BuildLevel()
    {
        var player = new GameObject("Player");
        // The object is active, so AddComponent calls each behaviour's Awake at once. Adding the
        // Rigidbody first means it already exists when PlayerController wakes.
        player.AddComponent<Rigidbody>();
        ball = player.AddComponent<PlayerController>();
        timer = player.AddComponent<TutorialTimer>();
        ball.countText = NewText("Cubit Count");
        ball.LevelNumText = NewText("Level Number");
        ball.WinText = NewText("Win Text");
        ball.besttime = NewText("Best Time");
        ball.FadeObj = NewFade();
        ball.Panel = new GameObject("End Panel");
        // The panel is hidden here, and Main waits for it to turn active.
        ball.Panel.SetActive(false);
        ball.star2 = NewImage("Star 2");
        ball.star3 = NewImage("Star 3");
        ball.CubitSource = new GameObject("Cubit Sound").AddComponent<AudioSource>();
        ball.EndSource = new GameObject("End Sound").AddComponent<AudioSource>();
        ball.MusicSource = new GameObject("Music").AddComponent<AudioSource>();
        timer.timertext = NewText("Timer");
        timer.besttime = NewText("Timer Best");
        // Each trigger gets a Collider, because Engine.Trigger delivers nothing when the other
        // object has none.
        cubit = NewTrigger("Cubit", "Pick Up");
        goal = NewTrigger("End Object", "End Object");
        goal.AddComponent<EndObjectSpin>();
    }

    /// <summary>
    /// Text and Image are behaviours in the stub, so the engine's loop starts them like the
    /// scripts, and the host reads the text the scripts set.
    /// </summary>
    static Text NewText(string name) => new GameObject(name).AddComponent<Text>();

    static GameObject NewImage(string name)
    {
        var image = new GameObject(name);
        image.AddComponent<Image>();
        return image;
    }

    static GameObject NewFade()
    {
        var fade = new GameObject("Fade");
        fade.AddComponent<Fade>();
        return fade;
    }

    static GameObject NewTrigger(string name, string tag)
    {
        // The tag is set by the initializer after the constructor has already registered the
        // object with the engine.
        var trigger = new GameObject(name) { tag = tag };
        trigger.AddComponent<Collider>();
        return trigger;
    }
}
