using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Single music object that lives across scenes and fades out when a level scene is shown.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
    //inspector settings
    public AudioSource Self;
    public GameObject Sound;
    //defensive
    private bool done;
    private bool fading;
    private float MusicFade = 0.7f;

    //Creates Music objects that persist between scenes
	void Awake ()
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("Music");
        // Counts this object too, so more than one means a copy already survived from an earlier
        // scene.
        if (objs.Length > 1)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }

    void Update ()
    {
        // Scenes are told apart by tagged objects: one tagged "Level" marks a level scene, and one
        // tagged "Restart" turns the music object back on.
        var level = GameObject.FindGameObjectsWithTag("Level");
        var restart = GameObject.FindGameObjectsWithTag("Restart");

        //Starts game object after level restart
        if (restart.Length >= 1)
        {
            Sound.SetActive(true);
        }
        //Fades the sound oof when in a level
        if (level.Length >= 1)
        {
            // Runs every frame while in a level, so the fade is started only on the first of them.
            if (fading == false)
            {
                fading = true;
                FadeSound();
            }
            if (done == true)
            {
                Sound.SetActive(false);
                done = false;
            }
        }
        else
        {
            //Set volume
            MusicFade = 0.7f;
            fading = false;
            // Leaving a level restores full menu volume and the 0.7s fade length.
            Self.volume = 0.7f;
        }
    }

    //Fades the sound
    void FadeSound()
    {
        // A fade length of 0 would divide by zero below, so the volume is cut at once instead.
        if (MusicFade == 0)
        {
            Self.volume = 0;
        }
        else
        {
            StartCoroutine(SoundAction());
        }
    }

    //Fades the sound over a set period of time, the sound is set off at the end of the coroutine
    IEnumerator SoundAction()
    {
        var elapsedTime = MusicFade;
        while (elapsedTime > 0)
        {
            yield return null;
            elapsedTime -= Time.deltaTime;
            // Volume falls in proportion to the time left: with MusicFade 0.7, after 0.35s it is
            // 0.5.
            Self.volume = elapsedTime / MusicFade;
        }
        done = true;
    }
}
