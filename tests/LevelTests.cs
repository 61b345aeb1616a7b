using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class StandardLevelTests
{
    [Fact]
    public void TiltPickupAndGoalKeepTheBestTimeStarsAndProgress()
    {
        // Reset clears saved prefs, objects, routines and scene loaders, so no state from another
        // test leaks in.
        Engine.Reset();
        PlayerPrefs.SetInt("current", 1);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("Cubits", 5);
        var level = Level<PlayerController>();
        Input.acceleration = new Vector3(0f, 1f, 0f);
        // Engine.Run(1f) is 50 frames of tilt along +z, and the ball must not drift in x.
        Engine.Run(1f);
        Assert.True(level.Ball.transform.position.z > 0.5f);
        Assert.Equal(0f, level.Ball.transform.position.x);

        Engine.Trigger(level.Ball, level.Pickup);
        // A second trigger on the same pickup leaves the count at 6. The pickup is now inactive,
        // and Engine.Trigger returns early for an inactive object.
        Engine.Trigger(level.Ball, level.Pickup);
        Assert.Equal("6", level.Count.text);
        Assert.False(level.Pickup.activeSelf);

        FinishAt(level, 3f);
        Assert.Equal("New Highscore!", level.Win.text);
        Assert.Equal("Best Time: 3.00s", level.Best.text);
        // On a new record the saved best is the run's time itself.
        Assert.Equal(PlayerPrefs.GetFloat("leveltime"), PlayerPrefs.GetFloat("levelbest1"));
        Assert.Equal(3, PlayerPrefs.GetInt("Stars1"));
        Assert.Equal(White, Colour(level.Star3));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));

        level.Controller.NextLvlBtn();
        // Pressing twice still moves current and Level only once, from 1 to 2, and Cubits keeps
        // the 6 from this run.
        level.Controller.NextLvlBtn();
        Assert.Equal(2, PlayerPrefs.GetInt("current"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal(6, PlayerPrefs.GetInt("Cubits"));
        // 0.6 s is 30 frames, which is long enough here for the requested scene to load.
        Engine.Run(0.6f);
        Assert.Equal("Level 2", Engine.Scene);
    }

    [Fact]
    public void SlowerReplayKeepsTheOldBestAndItsStars()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("current", 1);
        PlayerPrefs.SetInt("Level", 2);
        PlayerPrefs.SetFloat("levelbest1", 3f);
        // The seeded best is 3 s with three stars, so the 7 s run below cannot beat it.
        PlayerPrefs.SetInt("Stars1", 3);
        var level = Level<PlayerController>();
        FinishAt(level, 7f);
        Assert.Equal("Time: 7.00s", level.Win.text);
        Assert.Equal("Best Time: 3.00s", level.Best.text);
        Assert.Equal(3f, PlayerPrefs.GetFloat("levelbest1"));
        Assert.Equal(3, PlayerPrefs.GetInt("Stars1"));
        // The panel colours this run's stars, two of them, while Stars1 keeps the three from the
        // best run.
        Assert.Equal(new[] { White, Grey }, new[] { Colour(level.Star2), Colour(level.Star3) });
        level.Controller.ReturnBtn();
        Engine.Run(0.6f);
        Assert.Equal("Levels", Engine.Scene);
        // Returning to the level select leaves Level at 2, so a slower replay never lowers
        // progress.
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void NextLevelDoesNothingOnTheLastStandardAndCubeLevel()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("current", 10);
        var standard = Level<PlayerController>();
        Engine.Step();
        standard.Controller.NextLvlBtn();
        Engine.Run(1f);
        // Engine.Scene still holds the empty name Reset set, so pressing next on level 10
        // requested no scene.
        Assert.Equal("", Engine.Scene);
        Assert.Equal(10, PlayerPrefs.GetInt("current"));

        Engine.Reset();
        PlayerPrefs.SetInt("Cubecurrent", 5);
        // Cube levels keep their own keys, and level 5 is the last one.
        var cube = Level<PlayerControllerCube>("Cubecurrent", "Cubelevelbest");
        Engine.Step();
        cube.Controller.NextLvlBtn();
        Engine.Run(1f);
        Assert.Equal("", Engine.Scene);
        Assert.Equal(5, PlayerPrefs.GetInt("Cubecurrent"));
    }
}

public class TutorialTests
{
    [Fact]
    public void HintsHoldTheBallAndTheirTimeIsNotCounted()
    {
        Engine.Reset();
        var level = Level<TutorialController>();
        var panel = Obj("Tutorial Panel");
        panel.SetActive(false);
        var hint = Text();
        var picture = Image();
        var pictures = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        var switcher = level.Ball.AddComponent<ImageSwitch>();
        switcher.Pictures = pictures;
        switcher.Img = picture;
        Wire(level.Controller, ("TutorialPanel", panel), ("TutorialText", hint), ("player", level.Ball));
        // The ball starts at z = 5 tilted back, so it rolls toward lower z and passes each hint
        // threshold in turn.
        level.Ball.transform.position = new Vector3(0f, 0f, 5f);
        Input.acceleration = new Vector3(0f, -1f, 0f);

        Engine.Run(0.5f);
        Assert.False(panel.activeSelf);
        // The first hint is still closed at 0.5 s and opens within the next 0.2 s, or 10 frames.
        Assert.True(Engine.RunUntil(() => panel.activeSelf, 0.2f));
        Assert.StartsWith("Tilt your device", hint.text);
        // thresholds[i - 1] is the z the ball must have passed before hint i opens.
        var thresholds = new[] { 4f, 0.75f, -0.5f };
        float paused = 0f;
        for (int i = 0; i < 4; i++)
        {
            if (i > 0)
            {
                Assert.True(Engine.RunUntil(() => panel.activeSelf, 3f));
                Assert.True(level.Ball.transform.position.z < thresholds[i - 1]);
            }
            Assert.Same(pictures[i], picture.GetComponent<Image>().sprite);
            float opened = Time.time;
            var held = level.Ball.transform.position;
            // For 2 s, or 100 frames, with a hint open, the ball must stay exactly where it was.
            Engine.Run(2f);
            Assert.Equal(held, level.Ball.transform.position);
            level.Controller.TutorialClose();
            Assert.False(panel.activeSelf);
            // Each hint is open for 100 frames of 0.02 s, so paused sums to about 8 s over the
            // four hints.
            paused += Time.time - opened;
            Engine.Run(0.1f);
            Near(-1.5f, level.Ball.GetComponent<Rigidbody>().velocity.z); // one push a frame, none saved up
        }
        Engine.Run(0.2f);
        // The timer shows seconds with a trailing "s". Invariant culture keeps the decimal point
        // readable on any machine locale.
        float shown = float.Parse(level.Timer.timertext.text.TrimEnd('s'), CultureInfo.InvariantCulture);
        // The shown time must match the time since the level was built, less the fixed 0.62 and
        // the hint time, within 0.03 s.
        Near(Time.time - level.Built - 0.62f - paused, shown, 0.03f);

        Engine.Trigger(level.Ball, level.Goal);
        Assert.True(Engine.RunUntil(() => level.Panel.activeSelf, 1f));
        Assert.Equal("New Highscore!", level.Win.text);
        Assert.Equal(new[] { White, White }, new[] { Colour(level.Star2), Colour(level.Star3) });
        level.Controller.NextLvlBtn();
        Engine.Run(0.6f);
        // After the tutorial, the next button goes to Level 1 and sets both current and Level to
        // 1.
        Assert.Equal("Level 1", Engine.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("current"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
    }
}

public class LightLevelTests
{
    [Fact]
    public void FinishingKeepsTheLightBestAndStarsForTheLevelSelectAndUnlocks()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("lightcurrent", 1);
        PlayerPrefs.SetInt("LightLevel", 1);
        PlayerPrefs.SetFloat("levelbest1", 2.5f);
        Level<PlayerControllerLight> level = null;
        // The loader assigns level on every build, so the replay's reload swaps in new objects,
        // which the reference check below detects.
        Engine.Register("Light Level 1", () => level = LightLevel());
        Engine.Load("Light Level 1");

        FinishAt(level, 6.5f);
        Assert.Equal("New Highscore!", level.Win.text);
        Assert.Equal("Best Time: 6.50s", level.Best.text);
        Near(6.5f, PlayerPrefs.GetFloat("Lightlevelbest1"));
        Assert.Equal(3, PlayerPrefs.GetInt("LightStars1"));
        Assert.Equal(2, PlayerPrefs.GetInt("LightLevel"));
        // Light results go under their own keys, so the standard best of 2.5 for level 1 is
        // untouched.
        Assert.Equal(2.5f, PlayerPrefs.GetFloat("levelbest1"));

        var first = level;
        level.Controller.ReplayLvlBtn();
        // The replay is a scene reload, seen as level changing to a new reference within 50
        // frames.
        Assert.True(Engine.RunUntil(() => level != first, 1f));
        FinishAt(level, 8f);
        Assert.Equal("Time: 8.00s", level.Win.text);
        Assert.Equal("Best Time: 6.50s", level.Best.text);
        Assert.Equal(3, PlayerPrefs.GetInt("LightStars1"));

        Engine.Load("Light Levels");
        var levelButton = LevelButton<LevelManagerLight>(1);
        var unlock = Unlock(3, Obj("Buttons"));
        // One Step runs Start on the level-select scripts, which read the saved LightStars1 of 3.
        Engine.Step();
        Assert.Equal(new[] { White, White, White }, levelButton.Stars.Select(Colour));
        Assert.StartsWith("47 more", unlock.StarToGoTxt.text);
    }

    [Fact]
    public void CameraFollowsTheBallFromADangerFloorUntilANeutralFloor()
    {
        Engine.Reset();
        var level = LightLevel();
        // A tilt with x = 1 rolls the ball along +x.
        Input.acceleration = new Vector3(1f, 0f, 0f);
        Engine.Step();
        Engine.Trigger(level.Ball, Trigger("Danger Floor"));
        Engine.Run(1.5f);
        var ball = level.Ball.transform.position;
        Assert.True(ball.x > 0.5f);
        // While following, the camera keeps the (0, 10, -5) offset it had from the ball at Start.
        Assert.Equal(ball + new Vector3(0f, 10f, -5f), level.Cam.transform.position);

        Engine.Trigger(level.Ball, Trigger("Neutral Floor"));
        var stopped = level.Cam.transform.position;
        Engine.Run(1f);
        Assert.True(level.Ball.transform.position.x > ball.x + 0.5f);
        // After the neutral floor the ball rolls on at least 0.5 further in x, but the camera
        // stays where it stopped.
        Assert.Equal(stopped, level.Cam.transform.position);
        // Engine.Send logs "has no receiver" when no behaviour on its target has the named method.
        // No such line means every message in this test found one.
        Assert.DoesNotContain(Engine.Log, line => line.Contains("has no receiver"));
    }
}

public class CubeLevelTests
{
    [Fact]
    public void WallsSpinTheCubeAndCarryTheBallAndFinishingKeepsTheCubeBest()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("Cubecurrent", 1);
        PlayerPrefs.SetInt("CubeLevel", 1);
        var level = Level<PlayerControllerCube>("Cubecurrent", "Cubelevelbest");
        var cube = Obj("Cube");
        var triggers = Obj("Triggers");
        var body = level.Ball.GetComponent<Rigidbody>();
        Wire(cube.AddComponent<CubeSpin>(), ("Ball", body), ("Triggers", triggers));
        level.Controller.Cube = cube;
        // The Step runs Start on the new CubeSpin before the first wall is touched.
        Engine.Step();

        Engine.Trigger(level.Ball, Trigger("South Wall"));
        Assert.True(body.isKinematic);
        // During a spin the ball's body is kinematic and the triggers object is hidden.
        Assert.False(triggers.activeSelf);
        Engine.Run(0.9f);
        // The cube turns 44 degrees about x after 45 frames and reaches 90 after 90 frames.
        Assert.Equal(new Vector3(44f, 0f, 0f), cube.transform.eulerAngles);
        Engine.Run(0.9f);
        Assert.Equal(new Vector3(90f, 0f, 0f), cube.transform.eulerAngles);
        var start = body.position;
        Engine.Run(0.4f);
        Assert.True(body.isKinematic);
        // For 0.4 s after the turn, the ball is still held and does not move in z.
        Assert.Equal(start.z, body.position.z);
        Engine.Run(0.7f);
        Assert.False(body.isKinematic);
        Assert.True(triggers.activeSelf);
        Near(2f, body.position.y - start.y, 0.1f);
        // Once released, the ball has been carried about 2 up and 1.2 back in z, each within 0.1.
        Near(-1.2f, body.position.z - start.z, 0.1f);

        Engine.Trigger(level.Ball, Trigger("East Wall"));
        Engine.Run(1.8f);
        // The east wall adds 90 degrees about z while x stays at 90.
        Assert.Equal(new Vector3(90f, 0f, 90f), cube.transform.eulerAngles);

        FinishAt(level, 30f);
        Assert.Equal("New Highscore!", level.Win.text);
        Near(30f, PlayerPrefs.GetFloat("Cubelevelbest1"));
        Assert.Equal(3, PlayerPrefs.GetInt("CubeStars1"));
        level.Controller.NextLvlBtn();
        Assert.Equal(2, PlayerPrefs.GetInt("CubeLevel"));
        Engine.Run(0.6f);
        // A 30 s finish saves the cube best and CubeStars1, and next raises CubeLevel to 2 and
        // loads "Cube Level 2".
        Assert.Equal("Cube Level 2", Engine.Scene);
    }
}
