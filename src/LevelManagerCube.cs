/*
 * Applies LevelManager's unlock and star logic to cube levels. Progress comes from "CubeLevel",
 * which defaults to 1 so level 1 starts open, and best times come from "Cubelevelbest" keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManagerCube: MonoBehaviour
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
		CurrentLevel = PlayerPrefs.GetInt("CubeLevel", 1);

		StarTime();
		Stars();

	}

	void Update()
	{
		if (Level > CurrentLevel)
		{
			LvlBtn.GetComponent<Button>().interactable = false;
		}

	}

	void Stars()
	{
		if (PlayerPrefs.HasKey("Cubelevelbest" + (Level)))
		{
			if (Level == 0)
			{
				stars = 3;

			}

			else
			{
				besttimer = PlayerPrefs.GetFloat("Cubelevelbest" + (Level));

				// Example: cube level 2 with a best of 220 is not under 210 but is under 230, so
				// it earns two stars.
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
			// With no saved best time, stars is 0 and all three images are greyed.
			stars = 0;
			star1.GetComponent<Image>().color = new Color32(150, 150, 150, 150);
			star2.GetComponent<Image>().color = new Color32(150, 150, 150, 150);
			star3.GetComponent<Image>().color = new Color32(150, 150, 150, 150);

		}


	}

	/// <summary>
	/// Thresholds exist only for levels 1–5. Others stay 0, so any non-negative saved time earns
	/// one star.
	/// </summary>
	void StarTime()
	{
		if (Level == 1)
		{
			ThreeStar = 65;
			TwoStar = 80;
		}

		else if (Level == 2)
		{
			ThreeStar = 210;
			TwoStar = 230;
		}

		else if (Level == 3)
		{
			ThreeStar = 70;
			TwoStar = 85;
		}

		else if (Level == 4)
		{
			ThreeStar = 70;
			TwoStar = 85;
		}

		else if (Level == 5)
		{
			ThreeStar = 95;
			TwoStar = 110;
		}
	}

}
