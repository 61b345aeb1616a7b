/*
 * Sets up one level-select button and its three star images. Start reads the highest unlocked
 * level and calls StarTime before Stars, so the thresholds are set before the saved best time is
 * compared. A best time under ThreeStar earns three stars, under TwoStar two, and otherwise one.
 * With no saved time, all stars are greyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	int CurrentLevel;
	public int Level;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	float besttimer;
	int ThreeStar;
	int TwoStar;
	int stars;
	string Select;
	public Button LvlBtn;



	void Start()
	{
		CurrentLevel = PlayerPrefs.GetInt("Level", 0);

		StarTime();
		Stars();

	}

	void Update()
	{
		// This check runs every frame but only ever disables the button; nothing here re-enables
		// it.
		if (Level > CurrentLevel)
		{
			LvlBtn.GetComponent<Button>().interactable = false;
		}

	}

	void Stars()
	{
		if (PlayerPrefs.HasKey("levelbest" + (Level)))
		{
			// Level 0 gets three stars whenever its key exists, without reading a time.
			if (Level == 0)
			{
				stars = 3;

			}

			else
			{
				besttimer = PlayerPrefs.GetFloat("levelbest" + (Level));

				// Example: level 1 with a best of 8.5 is not under 6 but is under 10, so it earns
				// two stars and star3 is greyed.
				if (besttimer < ThreeStar)
				{
					stars = 3;

				}
				else if (besttimer < TwoStar)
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

	/// <summary>
	/// Levels outside 1–10 keep both thresholds at 0. Any non-negative saved time then earns one
	/// star.
	/// </summary>
	void StarTime()
	{
		if (Level == 1)
		{
			ThreeStar = 6;
			TwoStar = 10;
		}

		else if (Level == 2)
		{
			ThreeStar = 17;
			TwoStar = 23;
		}

		else if (Level == 3)
		{
			ThreeStar = 9;
			TwoStar = 14;
		}

		else if (Level == 4)
		{
			ThreeStar = 35;
			TwoStar = 42;
		}

		else if (Level == 5)
		{
			ThreeStar = 14;
			TwoStar = 19;
		}

		else if (Level == 6)
		{
			ThreeStar = 4;
			TwoStar = 7;
		}

		else if (Level == 7)
		{
			ThreeStar = 9;
			TwoStar = 13;
		}

		else if (Level == 8)
		{
			ThreeStar = 22;
			TwoStar = 25;
		}

		else if (Level == 9)
		{
			ThreeStar = 16;
			TwoStar = 19;
		}

		else if (Level == 10)
		{
			ThreeStar = 17;
			TwoStar = 21;
		}
	}

}
