using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Mode select screen; routes to rush, swipe, light or cube mode and blocks locked modes.
/// </summary>
public class ModeControl : MonoBehaviour
{

    //defensive
    private int count;
    //inspector settings
    public Text countText;
    public GameObject FadeObj;
    //defensive
    private string LoadScene;
    private int ModeNum;
    private bool Lock2;
    private bool Lock3;
    private int RushLevel;

    // Use this for initialization
    void Start ()
    {
        count = PlayerPrefs.GetInt ("Cubits", 0);
        SetCountText();
    }

    //Update the cubit counter every frame to avoid issues when winning/losing
    void Update()
    {
        SetCountText();
    }

    //Locks light maze mode from being accessed
    public void Locked2()
    {
        Lock2 = true;
    }

    //Locks cube maze mode from being accessed
    public void Locked3()
    {
        Lock3 = true;
    }

    //Rush mode fade
    public void Level0Btn()
    {
        // The integer overload excludes the upper bound, so this picks Rush Level 1, 2 or 3.
        RushLevel = UnityEngine.Random.Range(1, 4);
        LoadScene = "Rush Level " + RushLevel.ToString();
        StartCoroutine(Fader());
    }

    //Swipe maze mode Fade
    public void Level1Btn()
    {
        LoadScene = "Levels";
        StartCoroutine(Fader());
    }

    //Light maze mode fade + lock
    public void Level2Btn()
    {
        // Once Locked2 has been called, this button does nothing for the rest of the scene.
        if (!Lock2)
        {
            LoadScene = "Light Levels";
            StartCoroutine(Fader());
        }
    }

    //Cube maze mode fade + lock
    public void Level3Btn()
    {
        if (!Lock3)
        {
            LoadScene = "Cube Levels";
            StartCoroutine(Fader());
        }
    }

    IEnumerator Fader()
    {
        // Waits for the returned fade duration so the screen is dark before the scene switches.
        var FadeTime = this.FadeObj.GetComponent<Fade>().BeginFade(1);
        yield return new WaitForSeconds(FadeTime);
        SceneManager.LoadScene(LoadScene);
    }

    //returns to main menu
    public void ReturnBtn()
    {
        LoadScene = "Main Menu";
        StartCoroutine(Fader());
    }

    private void SetCountText()
    {
        countText.text = count.ToString();
    }
}
