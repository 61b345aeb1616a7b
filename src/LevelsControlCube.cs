/*
 * Cube-mode level select: each of the five level buttons stores its number under "Cubecurrent" and
 * starts Fader. Fader begins the fade on FadeObj, waits the duration it returns, and then loads
 * the scene held in LoadScene. The Cubit counter is read once in Start and is only redrawn
 * afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelsControlCube : MonoBehaviour
{
    //defensive
    private int count;
    public Text countText;
    //defensive
    public GameObject FadeObj;
    /// <summary>
    /// Shared by every button. Fader reads it only after the wait, so a later click during the fade
    /// changes the scene that loads.
    /// </summary>
    private string LoadScene;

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

    public void Level1Btn()
    {
        LoadScene = "Cube Level 1";
        PlayerPrefs.SetInt("Cubecurrent", 1);
        StartCoroutine(Fader());
    }

    public void Level2Btn()
    {
        LoadScene = "Cube Level 2";
        PlayerPrefs.SetInt("Cubecurrent", 2);
        StartCoroutine(Fader());
    }

    public void Level3Btn()
    {
        LoadScene = "Cube Level 3";
        PlayerPrefs.SetInt("Cubecurrent", 3);
        StartCoroutine(Fader());
    }

    public void Level4Btn()
    {
        LoadScene = "Cube Level 4";
        PlayerPrefs.SetInt("Cubecurrent", 4);
        StartCoroutine(Fader());
    }

    public void Level5Btn()
    {
        LoadScene = "Cube Level 5";
        PlayerPrefs.SetInt("Cubecurrent", 5);
        StartCoroutine(Fader());
    }

    IEnumerator Fader()
    {
        var FadeTime = this.FadeObj.GetComponent<Fade>().BeginFade(1);
        yield return new WaitForSeconds(FadeTime);
        SceneManager.LoadScene(LoadScene);
    }

    public void ReturnBtn()
    {
        // Return does not touch "Cubecurrent", so the last chosen level stays stored.
        LoadScene = "Mode Select";
        StartCoroutine(Fader());
    }

    private void SetCountText()
    {
        countText.text = count.ToString();
    }
}
