/*
 * Light-mode level select with ten level buttons. Each button saves its number under
 * "lightcurrent", which PlayerControllerLight reads in Start (default 1) to pick its star
 * thresholds and level label, and then fades out before loading "Light Level N". Fader starts the
 * fade on FadeObj's Fade component, waits the seconds BeginFade returns, and loads whatever
 * LoadScene holds at that moment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelsControlLight : MonoBehaviour
{
    //defensive
    private int count;
    //Level inspector settings
    public Text countText;
    public GameObject FadeObj;
    //defensive
    private string LoadScene;

    // Use this for initialization
    void Start ()
    {
        // Read only once here. Update redraws the same value every frame, so changes made
        // elsewhere while this scene runs are not shown.
        count = PlayerPrefs.GetInt ("Cubits", 0);
        SetCountText();
    }

    //Update the cubit counter every frame to avoid issues when winning/losing
    void Update()
    {
        SetCountText();
    }

    public void Level1Btn()
    {
        LoadScene = "Light Level 1";
        // Stored before the fade, so the value is already in place when the level scene starts.
        PlayerPrefs.SetInt("lightcurrent", 1);
        StartCoroutine(Fader());
    }

    public void Level2Btn()
    {
        LoadScene = "Light Level 2";
        PlayerPrefs.SetInt("lightcurrent", 2);
        StartCoroutine(Fader());
    }

    public void Level3Btn()
    {
        LoadScene = "Light Level 3";
        PlayerPrefs.SetInt("lightcurrent", 3);
        StartCoroutine(Fader());
    }

    public void Level4Btn()
    {
        LoadScene = "Light Level 4";
        PlayerPrefs.SetInt("lightcurrent", 4);
        StartCoroutine(Fader());
    }

    public void Level5Btn()
    {
        LoadScene = "Light Level 5";
        PlayerPrefs.SetInt("lightcurrent", 5);
        StartCoroutine(Fader());
    }

    public void Level6Btn()
    {
        LoadScene = "Light Level 6";
        PlayerPrefs.SetInt("lightcurrent", 6);
        StartCoroutine(Fader());
    }

    public void Level7Btn()
    {
        LoadScene = "Light Level 7";
        PlayerPrefs.SetInt("lightcurrent", 7);
        StartCoroutine(Fader());
    }

    public void Level8Btn()
    {
        LoadScene = "Light Level 8";
        PlayerPrefs.SetInt("lightcurrent", 8);
        StartCoroutine(Fader());
    }

    public void Level9Btn()
    {
        LoadScene = "Light Level 9";
        PlayerPrefs.SetInt("lightcurrent", 9);
        StartCoroutine(Fader());
    }


    public void Level10Btn()
    {
        LoadScene = "Light Level 10";
        PlayerPrefs.SetInt("lightcurrent", 10);
        StartCoroutine(Fader());
    }

    IEnumerator Fader()
    {
        // The value BeginFade returns is used as the wait in seconds, so the scene only changes
        // once that fade time has passed.
        var FadeTime = this.FadeObj.GetComponent<Fade>().BeginFade(1);
        yield return new WaitForSeconds(FadeTime);
        SceneManager.LoadScene(LoadScene);
    }

    public void ReturnBtn()
    {
        // Return leaves "lightcurrent" unchanged.
        LoadScene = "Mode Select";
        StartCoroutine(Fader());
    }

    private void SetCountText()
    {
        countText.text = count.ToString();
    }

}
