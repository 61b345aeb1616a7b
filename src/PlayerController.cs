using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Ball controller for the standard maze: applies tilt or keyboard force, counts cubits, handles
/// reaching the goal and the end panel.
/// </summary>
public class PlayerController : MonoBehaviour
{
    //defensive
    private int count;
    private int HighestLevel;
    private int current;
    //Level Inspector settings
    public Text countText;
    public Text LevelNumText;
    public Text WinText;
    //defensive
    private Rigidbody rb;
    private bool win;
    //inspector settings
    public GameObject FadeObj;
    public GameObject Panel;
    //defensive
    private bool begin;
    private string exit;
    private float speed = 15f;
    private float besttimer;
    private float thistimer;
    public Text besttime;
    private int stars;
    public GameObject star2;
    public GameObject star3;
    private int ThreeStar;
    private int TwoStar;
    private bool pause;
    private bool PC;
    private Vector3 movement;
    private bool nxt;
    private bool check = true;
    //inspector settings
    public AudioSource CubitSource;
    public AudioSource EndSource;
    public AudioSource MusicSource;
    private float MusicFade = 1;

    //Start is called before the first frame update
    void Start()
    {
        count = PlayerPrefs.GetInt ("Cubits", 0);
        // Here the unlock progress defaults to 0, while the cube and light modes default to 1.
        HighestLevel = PlayerPrefs.GetInt("Level", 0);
        current = PlayerPrefs.GetInt("current", 0);
        rb = GetComponent<Rigidbody>();
        win = false;
        StarTime();
        SetCountText();
        LevelNumText.text = "Level " + current.ToString() + " Complete!";

        //control scheme determined by platform
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PC = true;
        }
    }

    //Checks for pause
    void FixedUpdate()
    {
        // Starts a new coroutine every physics step; each one applies force once, after a single
        // 0.6s wait at the start.
        StartCoroutine(Second());
    }

    //Checks Collision with different game objects
    void OnTriggerEnter(Collider other)
    {
        // After the goal is reached, triggers are ignored, so late pickups do not add cubits.
        if (!win)
        {
            //Cubit collision
            if (other.gameObject.CompareTag("Pick Up"))
            {
                other.gameObject.SetActive(false);
                CubitSound();
                count = count + 1;
                SetCountText();
            }//End Object Collision
            else if (other.gameObject.CompareTag("End Object"))
            {
                other.gameObject.SetActive(false);
                // Only finishing the newest unlocked level raises progress; replaying an older
                // level leaves it unchanged.
                if (HighestLevel == current)
                {
                    HighestLevel = HighestLevel + 1;
                }
                win = true;
                // Sets win before SetCountText so Win() sends the Winner message.
                FadeSound();
                EndSound();
                SetCountText();
            }
        }
    }

    //Fades out the music
    void FadeSound()
    {
        if (MusicFade == 0)
        {
            MusicSource.volume = 0;
        }
        else
        {
            StartCoroutine(SoundAction());
        }
    }

    //Fades out the music over a set period of time
    IEnumerator SoundAction()
    {
        var elapsedTime = MusicFade;
        while (elapsedTime > 0)
        {
            yield return null;
            elapsedTime -= Time.deltaTime;
            // Volume drops linearly to 0 over MusicFade seconds; with MusicFade 1, after 0.25s it
            // is 0.75.
            MusicSource.volume = elapsedTime / MusicFade;
        }
    }

    //plays the Cubit pickup sound
    void CubitSound()
    {
        CubitSource.PlayOneShot(CubitSource.clip);
    }

    //plays the end object pickup sound
    void EndSound()
    {
        EndSource.PlayOneShot(EndSource.clip);
    }

    void SetCountText()
    {
        countText.text = count.ToString();
        Win();
    }

    //shows leveel end panel
    void Win()
    {
        if (win)
        {
            // Another component on this object receives Winner; the time shown by Endscreen comes
            // from the "leveltime" pref.
            SendMessage("Winner");
        }
    }

    //Shows time and stars at the end of each level
    //defensive
    void Endscreen()
    {
        // A level with no saved best reads 0.
        besttimer = PlayerPrefs.GetFloat("levelbest" + current.ToString());
        besttime.text = "Best Time: " + besttimer.ToString("f2") + "s";
        thistimer = PlayerPrefs.GetFloat("leveltime");

        //Checks for new highscore
        if (besttimer == thistimer)
        {
            WinText.text = "New Highscore!";
        }
        else
        {
            WinText.text = "Time: " + thistimer.ToString("f2") + "s";
        }

        //Checks for amount of stars to present based on level time
        if (thistimer < ThreeStar)
        {
            stars = 3;
        }
        else if (thistimer < TwoStar)
        {
            stars = 2;
            star3.GetComponent<Image>().color = new Color32(150, 150, 150, 150);
        }
        else
        {
            stars = 1;
            star2.GetComponent<Image>().color = new Color32(150, 150, 150, 150);
            star3.GetComponent<Image>().color = new Color32(150, 150, 150, 150);
        }

        //Checks for new highscore before setting stars achieved for that level to the new best
        if (besttimer == thistimer)
        {
            PlayerPrefs.SetInt("Stars" + current.ToString(), stars);
        }

        Panel.gameObject.SetActive(true);
    }

    //moves on to the next level
    public void NextLvlBtn()
    {
        // Level 10 is the last one; nxt stops a second press from skipping two levels during the
        // fade.
        if(current != 10 && nxt == false)
        {
            current = current + 1;
            PlayerPrefs.SetInt("current", current);
            PlayerPrefs.Save();
            exit = "Level " + current.ToString();
            StartCoroutine(Returntomain());
            nxt = true;
        }
    }

    //Returns to current level
    public void ReplayLvlBtn()
    {
        exit = "Level " + current.ToString();
        StartCoroutine(Returntomain());
    }

    //Returns to level selection
    public void ReturnBtn()
    {
        exit = "Levels";
        StartCoroutine(Returntomain());
    }

    //fades cam before changing to next scene
    IEnumerator Returntomain()
    {
        // Cubits and progress are written only when leaving the level, so quitting mid-level loses
        // the cubits picked up there.
        PlayerPrefs.SetInt("Cubits", count);
        PlayerPrefs.SetInt("Level", HighestLevel);
        PlayerPrefs.Save();
        var FadeTime = this.FadeObj.GetComponent<Fade>().BeginFade(1);
        yield return new WaitForSeconds(FadeTime);
        SceneManager.LoadScene(exit);
    }

    //Pause coroutine waits until level is loaded before checking for player input to avoid push back
    IEnumerator Second()
    {
        if (begin == false)
        {
            // Delays control input until 0.6s after the scene starts; the delay runs only once, in
            // the first coroutine.
            yield return new WaitForSeconds(0.6f);
            begin = true;
        }

        if (win)
        {
            yield break;
        }
        else
        {
            //Control Schemes
            if (PC == true)
            {
                float moveHorizontal = Input.GetAxis("Horizontal");
                float moveVertical = Input.GetAxis("Vertical");
                Vector3 keyMovement = new Vector3(moveHorizontal, 0.0f, moveVertical);
                // On PC, the axis force is applied here, and the last tilt vector below is applied
                // as well.
                rb.AddForce(keyMovement * speed);
            }
            else
            {
                // Tilt maps device x to world x and device y to world z; gravity on the y axis is
                // ignored.
                movement = new Vector3(Input.acceleration.x, 0.0f, Input.acceleration.y);
            }
            rb.AddForce(movement * speed);
        }
    }

    //Sets Times for 3 stars to be given
    private void StarTime()
    {
        if(current == 1)
        {
            ThreeStar = 6;
            TwoStar = 10;
        }
        if (current == 2)
        {
            ThreeStar = 17;
            TwoStar = 23;
        }
        if (current == 3)
        {
            ThreeStar = 9;
            TwoStar = 14;
        }
        if (current == 4)
        {
            ThreeStar = 35;
            TwoStar = 42;
        }
        if (current == 5)
        {
            ThreeStar = 14;
            TwoStar = 19;
        }
        if (current == 6)
        {
            ThreeStar = 4;
            TwoStar = 7;
        }
        if (current == 7)
        {
            ThreeStar = 9;
            TwoStar = 13;
        }
        if (current == 8)
        {
            ThreeStar = 22;
            TwoStar = 25;
        }
        if (current == 9)
        {
            ThreeStar = 16;
            TwoStar = 19;
        }
        if (current == 10)
        {
            ThreeStar = 17;
            TwoStar = 21;
        }
    }
}
