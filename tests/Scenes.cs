using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A level scene's ball with its controller and timer, and the objects they were wired to.</summary>
public class Level<T> where T : MonoBehaviour
{
    public GameObject Ball, Panel, Star2, Star3, Pickup, Goal, Cam;
    public T Controller;
    public TutorialTimer Timer;
    public Text Count, Win, Best;
    public float Built = Time.time;
}

/// <summary>Builds the objects a scene holds, with the scripts' inspector fields wired as the scene wires them.</summary>
public static class Scenes
{
    public static readonly Color Grey = new Color32(150, 150, 150, 150);
    public static readonly Color White = new Color(1f, 1f, 1f, 1f);

    public static GameObject Obj(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

    public static Text Text() => Obj("Text").AddComponent<Text>();

    public static GameObject Image()
    {
        var image = Obj("Image");
        image.AddComponent<Image>();
        return image;
    }

    public static Color Colour(GameObject image) => image.GetComponent<Image>().color;

    public static GameObject Fade()
    {
        var fade = Obj("Fade");
        fade.AddComponent<Fade>();
        return fade;
    }

    public static GameObject Trigger(string tag)
    {
        var trigger = Obj(tag, tag);
        trigger.AddComponent<Collider>();
        return trigger;
    }

    /// <summary>Sets public fields by name, as a scene's saved inspector values do.</summary>
    public static void Wire(object script, params (string Field, object Value)[] fields)
    {
        foreach (var (field, value) in fields) script.GetType().GetField(field).SetValue(script, value);
    }

    /// <summary>Saves the stars of a mode's levels, three a level, until the total is reached.</summary>
    public static void SaveStars(string key, int total)
    {
        for (int level = 1; total > 0; level++, total -= 3) PlayerPrefs.SetInt(key + level, Math.Min(3, total));
    }

    /// <summary>A level-select button with the mode's level manager and its three star images.</summary>
    public static (GameObject[] Stars, Button Button) LevelButton<TManager>(int level) where TManager : MonoBehaviour, new()
    {
        var button = Obj("Level " + level);
        var stars = new[] { Image(), Image(), Image() };
        var lvlBtn = button.AddComponent<Button>();
        Wire(button.AddComponent<TManager>(), ("Level", level), ("star1", stars[0]), ("star2", stars[1]), ("star3", stars[2]),
            ("LvlBtn", lvlBtn));
        return (stars, lvlBtn);
    }

    /// <summary>A mode's panel on the mode select, with its lock and star texts, telling the buttons when it is locked.</summary>
    public static UnlockGamemode Unlock(int mode, GameObject buttons)
    {
        var unlock = Obj("Mode " + mode).AddComponent<UnlockGamemode>();
        unlock.ModeNum = mode;
        unlock.ModeNameText = Obj("Name");
        unlock.LockImage = Obj("Lock");
        unlock.LockImage.SetActive(false);
        unlock.ButtonManager = buttons;
        unlock.StarCountObj = Obj("Star Count");
        unlock.StarCountTxt = Text();
        unlock.StarToGoObj = Obj("Stars To Go");
        unlock.StarToGoObj.SetActive(false);
        unlock.StarToGoTxt = Text();
        return unlock;
    }

    /// <summary>The ball of a level scene with the mode's controller and a timer set to the mode's keys.</summary>
    public static Level<T> Level<T>(string currentKey = "current", string bestKey = "levelbest") where T : MonoBehaviour, new()
    {
        var level = new Level<T> { Ball = Obj("Ball"), Panel = Obj("End Panel"), Star2 = Image(), Star3 = Image() };
        level.Pickup = Trigger("Pick Up");
        level.Goal = Trigger("End Object");
        level.Panel.SetActive(false);
        level.Ball.AddComponent<Rigidbody>();
        level.Controller = level.Ball.AddComponent<T>();
        level.Timer = level.Ball.AddComponent<TutorialTimer>();
        Wire(level.Controller, ("countText", level.Count = Text()), ("LevelNumText", Text()), ("WinText", level.Win = Text()),
            ("besttime", level.Best = Text()), ("FadeObj", Fade()), ("Panel", level.Panel), ("star2", level.Star2),
            ("star3", level.Star3), ("CubitSource", Audio()), ("EndSource", Audio()), ("MusicSource", Audio()));
        Wire(level.Timer, ("timertext", Text()), ("besttime", Text()), ("CurrentKey", currentKey), ("BestKey", bestKey));
        return level;
    }

    /// <summary>A light level's ball, with the camera that follows it 10 up and 5 behind.</summary>
    public static Level<PlayerControllerLight> LightLevel()
    {
        var level = Level<PlayerControllerLight>("lightcurrent", "Lightlevelbest");
        level.Cam = Obj("Camera");
        level.Cam.transform.position = new Vector3(0f, 10f, -5f);
        level.Cam.AddComponent<CameraFollow>().player = level.Ball;
        level.Controller.Cam = level.Cam;
        return level;
    }

    /// <summary>Reaches the goal once the level's timer shows the given seconds, and waits for the end panel.</summary>
    public static void FinishAt<T>(Level<T> level, float seconds) where T : MonoBehaviour
    {
        Engine.RunUntil(() => Time.time >= level.Built + 0.62f + seconds - 0.001f, seconds + 1f);
        Engine.Trigger(level.Ball, level.Goal);
        Assert.True(Engine.RunUntil(() => level.Panel.activeSelf, 1f));
    }

    public static void Near(float expected, float actual, float tolerance = 0.01f) =>
        Assert.InRange(actual, expected - tolerance, expected + tolerance);

    static AudioSource Audio() => Obj("Audio").AddComponent<AudioSource>();
}
