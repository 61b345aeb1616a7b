/*
 * Times the level. Update starts Second every frame, and after 0.6 s Second shows the elapsed time
 * minus that delay and any paused time. It waits while a hint is open, and once Winner has run it
 * sends Endscreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialTimer : MonoBehaviour {

	public Text timertext;
	public Text besttime;
	// The mode's keys for the level being played and its best time; light and cube level scenes set their own.
	public string CurrentKey = "current";
	public string BestKey = "levelbest";
	private float starttime;
	private float besttimer;
	private bool finished;
	private bool begin;
	private int current;
	private float t;
	private float pauset;
	private float spauset;
	private bool ContinuePressed = true;
	
	void Start () {
		starttime = Time.time;
		current = PlayerPrefs.GetInt(CurrentKey, 0);
		Bestcalc();
	}

	void Update () {
		StartCoroutine(Second());
	}

	public void Winner()
	{
		PlayerPrefs.SetFloat("leveltime", t);
		// A stored 0 counts as no best: with a best of 12.5 and t of 10, 10 is saved; otherwise
		// the old best is written back.
		if (besttimer == 0.0f || besttimer > t)
		{
			PlayerPrefs.SetFloat(BestKey + current.ToString(), t);
		}
		else PlayerPrefs.SetFloat(BestKey + current.ToString(), besttimer);
		
		timertext.color = Color.yellow;
		finished = true;
	}

	public void Bestcalc()
	{
		if (PlayerPrefs.HasKey(BestKey + current.ToString()))
		{
		besttimer = PlayerPrefs.GetFloat(BestKey + current.ToString());
		besttime.text = "Best: " + besttimer.ToString("f2") + "s";
		}
		else besttime.text = "Best: --";
	}

	public void Screen()
	{
		spauset = Time.time;
		ContinuePressed = false;
	}

	public void Contin()
	{
		// Pauses add up: Screen at 10 s and Contin at 13 s add 3 s.
		pauset += Time.time - spauset;
		ContinuePressed = true;
	}

	IEnumerator Second()
	{	
		if (begin==false)
		{
			yield return new WaitForSeconds(.6f);
			begin = true;
		}
		while (ContinuePressed==false)
		{
			yield return new WaitForSeconds(.1f);
		}

		if (finished) { SendMessage("Endscreen"); yield break; }
		// With a start at 0 and 5 s paused, at 20 s this shows 14.40s.
		t = Time.time - starttime - .6f - pauset;
		timertext.text = t.ToString("f2") + "s";
	}
}
