/*
 * Adds up the saved stars for each mode, then sets this button by ModeNum. Mode 0 shows the weekly
 * score and mode 1 shows standard stars out of 30. Modes 2 and 3 stay locked until the total
 * reaches 26 and 50, and after that show their own mode's stars.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UnlockGamemode : MonoBehaviour {

	int StandardStars;
	int LightStars;
	int CubeStars;
	int Stars;
	public int ModeNum;
	public GameObject ModeNameText;
	public GameObject LockImage;
	public GameObject ButtonManager;
	public GameObject StarCountObj;
	public Text StarCountTxt;
	public GameObject StarToGoObj;
	public Text StarToGoTxt;

	void Start () {
		
		// Reads keys Stars1 to Stars10; a missing key adds 0.
		for(int i = 1; i < 11; i++)
		{
			StandardStars = (StandardStars + PlayerPrefs.GetInt ("Stars" + i.ToString(), 0));
		}

		for(int i = 1; i < 11; i++)
		{
			LightStars = (LightStars + PlayerPrefs.GetInt ("LightStars" + i.ToString(), 0));
		}

		for(int i = 1; i < 6; i++)
		{
			CubeStars = (CubeStars + PlayerPrefs.GetInt ("CubeStars" + i.ToString(), 0));
		}

		// Unlocking uses the total of all three modes, so light stars count toward the cube mode.
		Stars = StandardStars + LightStars + CubeStars;
		
		if (ModeNum == 0)
		{
			StarCountTxt.text = PlayerPrefs.GetInt("WeekScore", 0).ToString();
		}
		if (ModeNum == 1)
		{
			StarCountTxt.text = StandardStars.ToString() + " / 30";
		}
		if (ModeNum == 2){
			if (Stars < 26)
			{
				ModeNameText.SetActive(false);
				LockImage.SetActive(true);
				StarCountObj.SetActive(false);
				StarToGoObj.SetActive(true);
				// With 20 stars this reads 6 more to go, and ButtonManager then gets Locked2.
				StarToGoTxt.text = (26 - Stars).ToString() + " more   " + System.Environment.NewLine + "to go!";
				ButtonManager.SendMessage("Locked" + ModeNum.ToString());
			}
			else StarCountTxt.text = LightStars.ToString() + " / 30";
		}
		if (ModeNum == 3){
			if (Stars < 50)
			{
				ModeNameText.SetActive(false);
				LockImage.SetActive(true);
				StarCountObj.SetActive(false);
				StarToGoObj.SetActive(true);
				StarToGoTxt.text = (50 - Stars).ToString() + " more   " + System.Environment.NewLine + "to go!";
				ButtonManager.SendMessage("Locked" + ModeNum.ToString());
			}
			else StarCountTxt.text = CubeStars.ToString() + " / 15";
		}
	}
}
