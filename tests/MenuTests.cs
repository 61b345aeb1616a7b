using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using static Scenes;

public class ModeSelectTests
{
    ModeControl control;
    UnlockGamemode light, cube;

    /// <summary>
    /// Standard stars are saved three a level under "Stars" and light stars under "LightStars".
    /// Both mode panels use the control's own object as their button manager.
    /// </summary>
    void Build(int standardStars, int lightStars)
    {
        Engine.Reset();
        PlayerPrefs.SetInt("Cubits", 42);
        SaveStars("Stars", standardStars);
        SaveStars("LightStars", lightStars);
        control = Obj("Buttons").AddComponent<ModeControl>();
        control.countText = Text();
        control.FadeObj = Fade();
        light = Unlock(2, control.gameObject);
        cube = Unlock(3, control.gameObject);
        // The texts and lock objects are read only after this step.
        Engine.Step();
    }

    /// <summary>
    /// ToGo(1) gives "1 more", three spaces, a line break, then "to go!".
    /// </summary>
    static string ToGo(int stars) => stars + " more   " + Environment.NewLine + "to go!";

    [Fact]
    public void BelowTheirStarsLightAndCubeModesAreLockedAndLoadNothing()
    {
        // With 25 standard stars light mode asks for 1 more, and the next test unlocks it at 26.
        // Cube asks for 25 more when there are no light stars.
        Build(25, 0);
        Assert.Equal("42", control.countText.text);
        Assert.Equal(ToGo(1), light.StarToGoTxt.text);
        Assert.Equal(ToGo(25), cube.StarToGoTxt.text);
        Assert.True(light.LockImage.activeSelf && light.StarToGoObj.activeSelf);
        Assert.False(light.ModeNameText.activeSelf || light.StarCountObj.activeSelf);
        control.Level2Btn();
        control.Level3Btn();
        // A full second outlasts the 0.6 s the unlocked modes need, so the empty scene name shows
        // that the locked buttons loaded nothing.
        Engine.Run(1f);
        Assert.Equal("", Engine.Scene);
    }

    [Fact]
    public void ModeButtonsLoadTheirScenesAfterTheFade()
    {
        Build(0, 0);
        control.Level1Btn();
        // Nothing has loaded at 0.4 s, and the scene is in by 0.6 s, so a load lands between the
        // two.
        Engine.Run(0.4f);
        Assert.Equal("", Engine.Scene);
        Engine.Run(0.2f);
        Assert.Equal("Levels", Engine.Scene);

        Build(0, 0);
        control.Level0Btn();
        Engine.Run(0.6f);
        Assert.Contains(Engine.Scene, new[] { "Rush Level 1", "Rush Level 2", "Rush Level 3" });

        // From 26 standard stars the light lock is gone, and its text counts light stars out of
        // 30. Cube counts out of 15.
        Build(26, 0);
        Assert.False(light.LockImage.activeSelf);
        Assert.Equal("0 / 30", light.StarCountTxt.text);
        control.Level2Btn();
        Engine.Run(0.6f);
        Assert.Equal("Light Levels", Engine.Scene);

        Build(30, 20);
        Assert.Equal("20 / 30", light.StarCountTxt.text);
        Assert.Equal("0 / 15", cube.StarCountTxt.text);
        control.Level3Btn();
        Engine.Run(0.6f);
        Assert.Equal("Cube Levels", Engine.Scene);
    }
}

public class LevelSelectTests
{
    /// <summary>
    /// Level 1's best is just under its three-star time, level 2's is exactly its three-star time,
    /// level 3 has none and lies above the unlocked level 2.
    /// </summary>
    static void LevelSelect<TControl, TManager>(Action<TControl> pressLevel2, string currentKey, string scene,
        string bestKey, string progressKey, float level1ThreeStar, float level2ThreeStar)
        where TControl : MonoBehaviour, new() where TManager : MonoBehaviour, new()
    {
        Engine.Reset();
        // Level 1's best is 0.01 below its three-star time and earns three white stars. Level 2's
        // equals its three-star time and earns only two, so the third star needs a strictly lower
        // time.
        PlayerPrefs.SetFloat(bestKey + 1, level1ThreeStar - 0.01f);
        PlayerPrefs.SetFloat(bestKey + 2, level2ThreeStar);
        // Progress 2 leaves level 3 uninteractable, with all its stars grey.
        PlayerPrefs.SetInt(progressKey, 2);
        var control = Obj("Level Select").AddComponent<TControl>();
        Wire(control, ("countText", Text()), ("FadeObj", Fade()));
        var level1 = LevelButton<TManager>(1);
        var level2 = LevelButton<TManager>(2);
        var level3 = LevelButton<TManager>(3);
        Engine.Step();

        Assert.Equal(new[] { White, White, White }, level1.Stars.Select(Colour));
        Assert.Equal(new[] { White, White, Grey }, level2.Stars.Select(Colour));
        Assert.Equal(new[] { Grey, Grey, Grey }, level3.Stars.Select(Colour));
        Assert.True(level2.Button.interactable);
        Assert.False(level3.Button.interactable);

        pressLevel2(control);
        // The pressed level is saved to the mode's current key at once, before the fade delays the
        // load.
        Assert.Equal(2, PlayerPrefs.GetInt(currentKey));
        Engine.Run(0.4f);
        Assert.Equal("", Engine.Scene);
        Engine.Run(0.2f);
        Assert.Equal(scene, Engine.Scene);
    }

    [Fact]
    public void StandardLevelSelect() =>
        LevelSelect<LevelsControl, LevelManager>(c => c.Level2Btn(), "current", "Level 2", "levelbest", "Level", 6f, 17f);

    [Fact]
    public void LightLevelSelect() =>
        LevelSelect<LevelsControlLight, LevelManagerLight>(c => c.Level2Btn(), "lightcurrent", "Light Level 2",
            "Lightlevelbest", "LightLevel", 7f, 18f);

    [Fact]
    public void CubeLevelSelect() =>
        LevelSelect<LevelsControlCube, LevelManagerCube>(c => c.Level2Btn(), "Cubecurrent", "Cube Level 2",
            "Cubelevelbest", "CubeLevel", 65f, 210f);
}

public class LeaderBoardsTests
{
    [Fact]
    public void SignsInAtStartAndReportsStarsAndWeekScoreToTheBoards()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("Stars1", 3);
        PlayerPrefs.SetInt("Stars10", 2);
        PlayerPrefs.SetInt("LightStars4", 1);
        PlayerPrefs.SetInt("CubeStars5", 2);
        PlayerPrefs.SetInt("CubeStars6", 3);
        PlayerPrefs.SetInt("WeekScore", 420);
        var boards = Obj("Leaderboards").AddComponent<LeaderBoards>();

        // Before the first step these calls add no board entry and no log line.
        boards.ShowLeaderBoard();
        boards.StarBoardUpdate();
        boards.RushBoardUpdate();
        Assert.Empty(Engine.Boards);
        Assert.Empty(Engine.Log);

        Engine.Step();
        Assert.True(Social.localUser.authenticated);
        // The five saved star entries add up to 11, yet the total board gets 8.
        Assert.Equal(8, Engine.Boards[TGPS.leaderboard_total_stars]);
        Assert.Equal(420, Engine.Boards[TGPS.leaderboard_weekly_gold_rush_score]);
        Engine.Log.Clear();
        boards.ShowLeaderBoard();
        Assert.Contains("Leaderboard " + TGPS.leaderboard_total_stars + ": 8", Engine.Log);
        Assert.Contains("Leaderboard " + TGPS.leaderboard_weekly_gold_rush_score + ": 420", Engine.Log);
    }
}
