using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Ball controller for the cube mode; besides pickups and the goal, it forwards wall hits to the
/// Cube object.
/// </summary>
public class PlayerControllerCube : MonoBehaviour
{
    //Defensive
    private int count;
    private int HighestLevel;
    private int current;
    //inspector settings
    public Text countText;
    public Text LevelNumText;
    public Text WinText;
    //Defensive
    private Rigidbody rb;
    private bool win;
    //inspector settings
    public GameObject FadeObj;
    public GameObject Panel;
    //Defensive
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
    public GameObject Cube;
    public AudioSource CubitSource;
    public AudioSource EndSource;
    public AudioSource MusicSource;
    private bool check = true;
    private float MusicFade = 1;

    //Start is called before the first frame update
    void Start()
    {
        count = PlayerPrefs.GetInt ("Cubits", 0);
        // Progress and current level both default to 1 in this mode.
        HighestLevel = PlayerPrefs.GetInt("CubeLevel", 1);
        current = PlayerPrefs.GetInt("Cubecurrent", 1);
        rb = GetComponent<Rigidbody>();
        win = false;
        StarTime();
        SetCountText();
        LevelNumText.text = "Level " + current.ToString() + " Complete!";

        //Control Scheme for platform
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            PC = true;
        }
    }

    //Checks for pause
    void FixedUpdate()
    {
        // A new coroutine is started every physics step, each applying force once after the
        // one-time 0.6s start delay.
        StartCoroutine(Second());
    }

    //checks for collision with game objects
    void OnTriggerEnter(Collider other)
    {
        if (!win)
        {
            //Cubit collision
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
                // Raises progress only when the newest unlocked level is cleared.
                if (HighestLevel == current)
                {
                    HighestLevel = HighestLevel + 1;
                }
                win = true;
                FadeSound();
                EndSound();
                SetCountText();
            }//cube wall collision
            else if (other.gameObject.CompareTag("South Wall"))
            {
                // Wall triggers are checked only while the level is not won; the Cube object
                // decides what each message does.
                Cube.SendMessage("SouthWall");
            }
            else if (other.gameObject.CompareTag("North Wall"))
            {
                Cube.SendMessage("NorthWall");
            }
            else if (other.gameObject.CompareTag("West Wall"))
            {
                Cube.SendMessage("WestWall");
            }
            else if (other.gameObject.CompareTag("East Wall"))
            {
                Cube.SendMessage("EastWall");
            }
        }
    }

    //Fades out the music at the end of each level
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

    //Fades out the music at the end of each level over a set period of time
    IEnumerator SoundAction()
    {
        var elapsedTime = MusicFade;
        while (elapsedTime > 0)
        {
            yield return null;
            elapsedTime -= Time.deltaTime;
            // Fades linearly over MusicFade seconds, at 0.5 volume halfway through.
            MusicSource.volume = elapsedTime / MusicFade;
        }
    }

    //Plays sound when a cubit is collect
    void CubitSound()
    {
        CubitSource.PlayOneShot(CubitSource.clip);
    }

    //Plays sound when the end object is collected
    void EndSound()
    {
        EndSource.PlayOneShot(EndSource.clip);
    }

    void SetCountText()
    {
        countText.text = count.ToString();
        Win();
    }

    //Shows end level panel when player wins
    void Win()
    {
        if (win)
        {
            // Winner is handled by another component on this object, which in turn is expected to
            // show the end screen.
            SendMessage("Winner");
        }
    }

    //Shows time and stars at the end of each level
    //Defensive
    void Endscreen()
    {
        besttimer = PlayerPrefs.GetFloat("Cubelevelbest" + current.ToString());
        besttime.text = "Best Time: " + besttimer.ToString("f2") + "s";
        thistimer = PlayerPrefs.GetFloat("leveltime");

        //Checks if time beat the highscore
        if (besttimer == thistimer)
        {
            WinText.text = "New Highscore!";
        }
        else
        {
            WinText.text = "Time: " + thistimer.ToString("f2") + "s";
        }

        //Checks which time has been beat and gives stars accordingly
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

        //Checks for whether new highscore has been achieved before setting new stars as the new best on the current level
        if (besttimer == thistimer)
        {
            PlayerPrefs.SetInt("CubeStars" + current.ToString(), stars);
        }

        Panel.gameObject.SetActive(true);
    }

    //Loads next cube level
    public void NextLvlBtn()
    {
        // Cube mode ends at level 5; nxt blocks repeat presses while the fade runs.
        if(current != 5 && nxt == false)
        {
            current = current + 1;
            PlayerPrefs.SetInt("Cubecurrent", current);
            PlayerPrefs.Save();
            exit = "Cube Level " + current.ToString();
            StartCoroutine(Returntomain());
            nxt = true;
        }
    }

    //Loads current level
    public void ReplayLvlBtn()
    {
        exit = "Cube Level " + current.ToString();
        StartCoroutine(Returntomain());
    }

    //Returns to level select screen
    public void ReturnBtn()
    {
        exit = "Cube Levels";
        StartCoroutine(Returntomain());
    }

    //Fades camera before changing to the next level
    IEnumerator Returntomain()
    {
        // Progress and cubits are saved before the fade so they persist even though the scene
        // changes.
        PlayerPrefs.SetInt("Cubits", count);
        PlayerPrefs.SetInt("CubeLevel", HighestLevel);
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
            yield return new WaitForSeconds(0.6f);
            begin = true;
        }

        //Checks for player win before applying control input to free camera movement
        if (win)
        {
            yield break;
        }
        else
        {
            //control schemes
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
            // On PC, the keyboard force above and the last stored tilt vector are both applied.
            rb.AddForce(movement * speed);
        }
    }

    //Sets the time for a player to receive 3 stars
    private void StarTime()
    {
        // Cube thresholds are much longer, from 65s up to 230s.
        if(current == 1)
        {
            ThreeStar = 65;
            TwoStar = 80;
        }
        if (current == 2)
        {
            ThreeStar = 210;
            TwoStar = 230;
        }
        if (current == 3)
        {
            ThreeStar = 70;
            TwoStar = 85;
        }
        if (current == 4)
        {
            ThreeStar = 70;
            TwoStar = 85;
        }
        if (current == 5)
        {
            ThreeStar = 95;
            TwoStar = 110;
        }
    }
}
