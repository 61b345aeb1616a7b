using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Level select screen for the standard maze mode; each button records which level is being entered
/// and fades into it.
/// </summary>
public class LevelsControl : MonoBehaviour
{
    //defensive
    private int count;
    //inspector settings
    public Text countText;
    public GameObject FadeObj;
    //defensive
    private string LoadScene;

    // Use this for initialization
    void Start ()
    {
        // Cubits is the shared coin total across all modes.
        count = PlayerPrefs.GetInt ("Cubits", 0);
        SetCountText();
    }

    //Update the cubit counter every frame to avoid issues when winning/losing
    void Update()
    {
        SetCountText();
    }

    //Tutorial level fade
    public void TutorialBtn()
    {
        LoadScene = "Level 0";
        // The level scene reads "current" in Start, so it must be written before the scene loads.
        PlayerPrefs.SetInt("current", 0);
        StartCoroutine(Fader());
    }

    //Level 1 fade
    public void Level1Btn()
    {
        LoadScene = "Level 1";
        PlayerPrefs.SetInt("current", 1);
        StartCoroutine(Fader());
    }

    //Level 2 fade
    public void Level2Btn()
    {
        LoadScene = "Level 2";
        PlayerPrefs.SetInt("current", 2);
        StartCoroutine(Fader());
    }

    //Level 3 fade
    public void Level3Btn()
    {
        LoadScene = "Level 3";
        PlayerPrefs.SetInt("current", 3);
        StartCoroutine(Fader());
    }

    //Level 4 fade
    public void Level4Btn()
    {
        LoadScene = "Level 4";
        PlayerPrefs.SetInt("current", 4);
        StartCoroutine(Fader());
    }

    //Level 5 fade
    public void Level5Btn()
    {
        LoadScene = "Level 5";
        PlayerPrefs.SetInt("current", 5);
        StartCoroutine(Fader());
    }

    //Level 6 fade
    public void Level6Btn()
    {
        LoadScene = "Level 6";
        PlayerPrefs.SetInt("current", 6);
        StartCoroutine(Fader());
    }

    //Level 7 fade
    public void Level7Btn()
    {
        LoadScene = "Level 7";
        PlayerPrefs.SetInt("current", 7);
        StartCoroutine(Fader());
    }

    //Level 8 fade
    public void Level8Btn()
    {
        LoadScene = "Level 8";
        PlayerPrefs.SetInt("current", 8);
        StartCoroutine(Fader());
    }

    //Level 9 fade
    public void Level9Btn()
    {
        LoadScene = "Level 9";
        PlayerPrefs.SetInt("current", 9);
        StartCoroutine(Fader());
    }

    //Level 10 fade
    public void Level10Btn()
    {
        LoadScene = "Level 10";
        PlayerPrefs.SetInt("current", 10);
        StartCoroutine(Fader());
    }

    //Fades Cam before loading next scene, depending on scene that gets called
    IEnumerator Fader()
    {
        // BeginFade returns the fade duration; the scene change waits exactly that long so the
        // fade finishes first.
        var FadeTime = this.FadeObj.GetComponent<Fade>().BeginFade(1);
        yield return new WaitForSeconds(FadeTime);
        // LoadScene is read only when the wait ends, so a second button press during the fade
        // replaces the target scene.
        SceneManager.LoadScene(LoadScene);
    }

    //returns to mode select
    public void ReturnBtn()
    {
        LoadScene = "Mode Select";
        StartCoroutine(Fader());
    }

    //sets the amount of cubits
    private void SetCountText()
    {
        countText.text = count.ToString();
    }
}
