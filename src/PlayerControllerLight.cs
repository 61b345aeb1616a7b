using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Ball controller for the light mode; floor triggers tell the camera when to start or stop
/// following.
/// </summary>
public class PlayerControllerLight : MonoBehaviour
{

    //defensive
    private int count;
    private int HighestLevel;
    private int current;
    //level inspector settings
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
    //inspector settings
    public GameObject Cam;
    public AudioSource CubitSource;
    public AudioSource EndSource;
    public AudioSource MusicSource;
    private bool check = true;
    private float MusicFade = 1;

    //Start is caled before the first frame update
    void Start()
    {
        count = PlayerPrefs.GetInt ("Cubits", 0);
        HighestLevel = PlayerPrefs.GetInt("LightLevel", 1);
        // The light level select writes this key before loading, and it defaults to 1.
        current = PlayerPrefs.GetInt("lightcurrent", 1);
        rb = GetComponent<Rigidbody>();
        win = false;
        StarTime();
        SetCountText();
        LevelNumText.text = "Level " + current.ToString() + " Complete!";

        //Control scheme for platform
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PC = true;
        }
    }

    //Check for pause
    void FixedUpdate()
    {
        StartCoroutine(Second());
    }

    //Checks for collision with game objects
    void OnTriggerEnter(Collider other)
    {
        if (!win)
        {
            //player enters a safe zone, player starts to fade depending on distance between a safe zone and player
            if (other.gameObject.CompareTag("Neutral Floor"))
            {
                // Floor triggers are not exclusive with pickups; a collider matching both checks
                // runs both blocks.
                Cam.SendMessage("StopFollow");
            }
            else if (other.gameObject.CompareTag("Danger Floor"))
            {
                Cam.SendMessage("StartFollow");
            }

            //cubit collision
            if (other.gameObject.CompareTag("Pick Up"))
            {
                other.gameObject.SetActive(false);
                CubitSound();
                count = count + 1;
                SetCountText();
            }//end object collision
            else if (other.gameObject.CompareTag("End Object"))
            {
                other.gameObject.SetActive(false);
                // Progress rises only when the newest unlocked level is finished.
                if (HighestLevel == current)
                {
                    HighestLevel = HighestLevel + 1;
                }
                win = true;
                FadeSound();
                EndSound();
                SetCountText();
            }
        }
    }

    //Fades out the music when a level is completed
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

    //Fades out the music when a level is completed over a set period of time
    IEnumerator SoundAction()
    {
        var elapsedTime = MusicFade;
        while (elapsedTime > 0)
        {
            yield return null;
            elapsedTime -= Time.deltaTime;
            // Linear fade: with MusicFade 1, the volume is 0.75 after 0.25s.
            MusicSource.volume = elapsedTime / MusicFade;
        }
    }

    //plays a sound when a player picks up a Cubit
    void CubitSound()
    {
        CubitSource.PlayOneShot(CubitSource.clip);
    }

    //plays a sound when the end object is collected
    void EndSound()
    {
        EndSource.PlayOneShot(EndSource.clip);
    }

    void SetCountText()
    {
        countText.text = count.ToString();
        Win();
    }

    //Shows level end screen when player wins
    void Win()
    {
        if (win)
        {
            // Another component on this object handles Winner.
            SendMessage("Winner");
        }
    }

    //Shows time and stars at the end of each level
    //defensive
    void Endscreen()
    {
        besttimer = PlayerPrefs.GetFloat("Lightlevelbest" + current.ToString());
        besttime.text = "Best Time: " + besttimer.ToString("f2") + "s";
        thistimer = PlayerPrefs.GetFloat("leveltime");

        //checks if player beat the best time
        if (besttimer == thistimer)
        {
            WinText.text = "New Highscore!";
        }
        else
        {
            WinText.text = "Time: " + thistimer.ToString("f2") + "s";
        }

        //checks which time has been beaten and gives stars accordingly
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

        //checks if new highscore has been set before setting new stars achieved to the best on that level
        if (besttimer == thistimer)
        {
            PlayerPrefs.SetInt("LightStars" + current.ToString(), stars);
        }

        //Sets the current type of level to smoothen fade transition at the end of the level
        PlayerPrefs.SetInt("lightcurrent", current);
        PlayerPrefs.SetInt("current", current);
        PlayerPrefs.SetInt("Cubits", count);
        PlayerPrefs.SetInt("LightLevel", HighestLevel);
        PlayerPrefs.Save();
        Panel.gameObject.SetActive(true);
    }

    //loads next level
    public void NextLvlBtn()
    {
        // Stops at level 10, and nxt blocks double presses during the fade.
        if(current != 10 && nxt == false)
        {
            current = current + 1;
            PlayerPrefs.SetInt("lightcurrent", current);
            PlayerPrefs.Save();
            exit = "Light Level " + current.ToString();
            StartCoroutine(Returntomain());
            nxt = true;
        }
    }

    //loads current level
    public void ReplayLvlBtn()
    {
        exit = "Light Level " + current.ToString();
        StartCoroutine(Returntomain());
    }

    //Returns to level select screen
    public void ReturnBtn()
    {
        exit = "Light Levels";
        StartCoroutine(Returntomain());
    }

    //Fades camera before loading next scene
    IEnumerator Returntomain()
    {
        // Saved again here because cubits may change between the end screen and leaving.
        PlayerPrefs.SetInt("Cubits", count);
        PlayerPrefs.SetInt("LightLevel", HighestLevel);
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
            // Gives the scene 0.6s before input applies; after that first wait, later coroutines
            // skip it.
            yield return new WaitForSeconds(0.6f);
            begin = true;
        }

        //checks for win before freeing player input
        if (win)
        {
            yield break;
        }
        else
        {
            //Control schemes
            if (PC == true)
            {
                float moveHorizontal = Input.GetAxis("Horizontal");
                float moveVertical = Input.GetAxis("Vertical");
                Vector3 keyMovement = new Vector3(moveHorizontal, 0.0f, moveVertical);
                rb.AddForce(keyMovement * speed);
            }
            else
            {
                movement = new Vector3(Input.acceleration.x, 0.0f, Input.acceleration.y);
            }
            // On PC, the keyboard force and the last stored tilt vector are both applied.
            rb.AddForce(movement * speed);
        }
    }

    //Sets times needed to be beat in order to achieve 3 stars
    private void StarTime()
    {
        if(current == 1)
        {
            ThreeStar = 25;
            TwoStar = 28;
        }
        if (current == 2)
        {
            ThreeStar = 23;
            TwoStar = 27;
        }
        if (current == 3)
        {
            ThreeStar = 24;
            TwoStar = 27;
        }
        if (current == 4)
        {
            ThreeStar = 15;
            TwoStar = 18;
        }
        if (current == 5)
        {
            ThreeStar = 45;
            TwoStar = 48;
        }
        if (current == 6)
        {
            ThreeStar = 22;
            TwoStar = 27;
        }
        if (current == 7)
        {
            ThreeStar = 24;
            TwoStar = 29;
        }
        if (current == 8)
        {
            ThreeStar = 43;
            TwoStar = 48;
        }
        if (current == 9)
        {
            ThreeStar = 12;
            TwoStar = 16;
        }
        if (current == 10)
        {
            ThreeStar = 30;
            TwoStar = 34;
        }
    }
}
