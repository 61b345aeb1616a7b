using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

public class MusicTests
{
    static MusicPlayer Music(GameObject sound)
    {
        var music = Obj("Music", "Music");
        var player = music.AddComponent<MusicPlayer>();
        player.Self = music.AddComponent<AudioSource>();
        player.Sound = sound;
        return player;
    }

    [Fact]
    public void OneMusicObjectOutlivesLoadsAndFadesOffInLevels()
    {
        Engine.Reset();
        // Level 1 builds a second music object and a "Level"-tagged object, but after the load
        // only the first music object still carries the Music tag.
        Engine.Register("Level 1", () => { Music(Obj("Sound")); Obj("Level", "Level"); });
        Engine.Register("Main Menu", () => Obj("Restart", "Restart"));
        var sound = Obj("Sound");
        var first = Music(sound);
        Object.DontDestroyOnLoad(sound); // a child of the music object, kept with it
        Engine.Step();

        SceneManager.LoadScene("Level 1");
        Engine.Step();
        Assert.Equal(new[] { first.gameObject }, GameObject.FindGameObjectsWithTag("Music"));
        // In a level the sound is still on at 0.6 s and off by 0.8 s.
        Engine.Run(0.6f);
        Assert.True(sound.activeSelf);
        Engine.Run(0.2f);
        Assert.False(sound.activeSelf);

        SceneManager.LoadScene("Main Menu");
        // Back in the main menu the sound is on again and the volume reads 0.7.
        Engine.Run(1f);
        Assert.True(sound.activeSelf);
        Assert.Equal(0.7f, first.Self.volume);
    }

    [Fact]
    public void MusicAndFxSettingsOfZeroHideTheirObjects()
    {
        Engine.Reset();
        var music = Obj("Sound");
        music.AddComponent<MusicOnOff>();
        var fx = Obj("FX");
        fx.AddComponent<FXOnOff>();
        Engine.Step();
        Assert.True(music.activeSelf && fx.activeSelf);

        // With no saved settings both objects stay shown, and a setting of 0 hides each within
        // half a second.
        Engine.Reset();
        PlayerPrefs.SetInt("Music", 0);
        PlayerPrefs.SetInt("FX", 0);
        music = Obj("Sound");
        music.AddComponent<MusicOnOff>();
        fx = Obj("FX");
        fx.AddComponent<FXOnOff>();
        Engine.Run(0.5f);
        Assert.False(music.activeSelf || fx.activeSelf);
    }
}

public class SceneScriptTests
{
    [Fact]
    public void FadeClearsFromBlackAndBeginFadeDarkensAgain()
    {
        Engine.Reset();
        var fade = Obj("Fade").AddComponent<Fade>();
        Engine.Step();
        // The screen starts near black and is clear by 2 s. BeginFade(1) returns 0.5, reaches half
        // dark a second later and is fully dark two seconds after that.
        Near(0.99f, GUI.color.a, 0.001f);
        Engine.Run(2f);
        Assert.Equal(0f, GUI.color.a);
        Assert.Equal(0.5f, fade.BeginFade(1));
        Engine.Run(1f);
        Near(0.5f, GUI.color.a);
        Engine.Run(2f);
        Assert.Equal(1f, GUI.color.a);
    }

    [Fact]
    public void CameraSwitchTogglesTheTwoCameras()
    {
        Engine.Reset();
        var cameras = Obj("Cameras").AddComponent<CameraSwitch>();
        cameras.CloseCamera = Obj("Close");
        cameras.FarCamera = Obj("Far");
        cameras.FarCamera.SetActive(false);
        cameras.Switch();
        Assert.True(!cameras.CloseCamera.activeSelf && cameras.FarCamera.activeSelf);
        cameras.Switch();
        Assert.True(cameras.CloseCamera.activeSelf && !cameras.FarCamera.activeSelf);
    }

    [Fact]
    public void CurrentColourShowsTheSavedBallMaterial()
    {
        Engine.Reset();
        // Saved index 2 selects the third material, and the renderer is enabled once it is set.
        PlayerPrefs.SetInt("Ball", 2);
        var ball = Obj("Ball");
        var renderer = ball.AddComponent<Renderer>();
        renderer.enabled = false;
        var colour = ball.AddComponent<CurrentColour>();
        colour.materials = new[] { new Material(), new Material(), new Material() };
        Engine.Step();
        Assert.True(renderer.enabled);
        Assert.Same(colour.materials[2], renderer.sharedMaterial);
    }

    [Fact]
    public void EndObjectBobsSpinsAndTurnsBackAfterMaxFrames()
    {
        Engine.Reset();
        var end = Obj("End Object").AddComponent<EndObjectSpin>();
        // In 0.6 s the end object turns 30 degrees, which is 50 a second, and rises 0.045. Another
        // 0.6 s brings it back down to 0 while the turn reaches 60.
        Engine.Run(0.6f);
        Near(0.045f, end.transform.position.y, 0.0001f);
        Near(30f, end.transform.eulerAngles.z);
        Engine.Run(0.6f);
        Near(0f, end.transform.position.y, 0.0001f);
        Near(60f, end.transform.eulerAngles.z);
    }
}
