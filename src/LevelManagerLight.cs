/*
 * Drives one level button on the light-mode level select. It disables the button when its level is
 * beyond the saved progress, and it dims the stars that the saved best time has not earned. Start
 * reads progress from "LightLevel" (default 1), then StarTime loads the thresholds for this Level,
 * and only after that does Stars compare the stored "Lightlevelbest" time against them. Update
 * rechecks the lock every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LevelManagerLight : MonoBehaviour
{
    //defensive
    private int CurrentLevel;
    //inspector settings
    public int Level;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    private float besttimer;
    private int ThreeStar;
    private int TwoStar;
    private int stars;
    private string Select;
    public Button LvlBtn;

    // Use this for initialization
    void Start ()
    {
        // Defaults to 1, so level 1 stays playable before any progress is saved.
        CurrentLevel = PlayerPrefs.GetInt ("LightLevel", 1);
        // Must run before Stars; otherwise both thresholds stay 0, no best time is below 0, and
        // every finished level shows one star.
        StarTime();
        Stars();
    }

    void Update()
    {
        // This only ever disables the button; nothing here turns it back on. Example: Level 4 with
        // saved progress 3 stays locked.
        if(Level > CurrentLevel)
        {
            LvlBtn.GetComponent<Button>().interactable = false;
        }
    }

    //Shows the amount of stars the player gets
    private void Stars()
    {
        // No saved best time means the level was never finished, so all three stars are dimmed and
        // stars is 0.
        if (PlayerPrefs.HasKey("Lightlevelbest" + Level.ToString())) {

            // Level 0 has no thresholds in StarTime, so it always earns three stars once a best
            // time exists.
            if (Level == 0)
            {
                stars = 3;
            }
            else
            {
                //Checks the best time for each level and gives the appropriate amount of stars accordingly
                besttimer = PlayerPrefs.GetFloat("Lightlevelbest" + Level.ToString());

                // The comparisons are strict. On level 3, a best time of exactly 7 is not below 7
                // but is below 12, so it gets two stars and star3 is dimmed.
                if(besttimer < ThreeStar)
                {
                    stars = 3;
                }
                else if(besttimer < TwoStar)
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
            }
        }
        else
        {
            stars = 0;
            star1.GetComponent<Image>().color = new Color32(150, 150, 150, 150);
            star2.GetComponent<Image>().color = new Color32(150, 150, 150, 150);
            star3.GetComponent<Image>().color = new Color32(150, 150, 150, 150);
        }
    }

    //Set times to get stars per level
    private void StarTime()
    {
        if (Level == 1)
        {
            ThreeStar = 7;
            TwoStar = 10;
        }

        if (Level == 2)
        {
            ThreeStar = 18;
            TwoStar = 23;
        }

        if (Level == 3)
        {
            ThreeStar = 7;
            TwoStar = 12;
        }

        if (Level == 4)
        {
            ThreeStar = 18;
            TwoStar = 22;
        }

        if (Level == 5)
        {
            ThreeStar = 10;
            TwoStar = 14;
        }

        if (Level == 6)
        {
            ThreeStar = 18;
            TwoStar = 23;
        }

        if (Level == 7)
        {
            ThreeStar = 21;
            TwoStar = 26;
        }

        if (Level == 8)
        {
            ThreeStar = 10;
            TwoStar = 15;
        }

        if (Level == 9)
        {
            ThreeStar = 16;
            TwoStar = 20;
        }

        if (Level == 10)
        {
            ThreeStar = 42;
            TwoStar = 46;
        }
    }

}
