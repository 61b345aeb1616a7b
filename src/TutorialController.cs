/*
 * Drives the tutorial ball and its hints. Update queues hints 2 to 4 from the ball's z position,
 * and FixedUpdate starts a Second coroutine every physics step. Second either opens the queued
 * hint, freezing the ball, or pushes the ball by keys or tilt. Reaching the end object sets win,
 * which sends Winner. The buttons set exit and share Returntomain. Screen, Contin and Winner match
 * TutorialTimer's methods.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class TutorialController : MonoBehaviour
{
	private int count;
	private int HighestLevel;
	private int current;
	public Text countText;
	public Text LevelNumText;
	public Text WinText;
	private Rigidbody rb;
	private float speed = 7.5f;
	private bool win;
	public GameObject FadeObj;
	public GameObject Panel;
	private bool begin;
	private string exit;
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
	private Vector3 keyMovement;
	private bool nxt;
	private bool check = true;
	public GameObject TutorialPanel;
	public Text TutorialText;
	private bool ContinuePressed = true;
	public GameObject player;
	private Vector3 ballpos;
	private bool done;
	private bool done3;
	private bool done4;
	/// <summary>
	/// The hint that Second shows next; 1 opens the first hint and 0 means none is pending.
	/// </summary>
	private int phrase = 1;
	public AudioSource CubitSource;
	public AudioSource EndSource;
	private float MusicFade = 1f;
	public AudioSource MusicSource;
	/// <summary>
	/// While this is true, LateUpdate zeroes the ball's velocity every frame; TutorialClose clears
	/// it.
	/// </summary>
	private bool stop;

	void Start ()
	{
		count = PlayerPrefs.GetInt ("Cubits", 0);
		HighestLevel = PlayerPrefs.GetInt ("Level", 0);
		current = PlayerPrefs.GetInt ("current", 0);
		rb = GetComponent<Rigidbody>();
		win = false;
		SetCountText ();
		LevelNumText.text = "TUTORIAL";
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			PC = true;
		}
	}

	void Update ()
	{
		// Each done flag fires its hint only once. The checks run in order, so a ball that crosses
		// z 4.0 and 0.75 in one frame ends with phrase 3 and skips hint 2.
		if (done==false)
		{
			ballpos = player.transform.position;
			if (ballpos.z < 4.0f)
			{
				phrase = 2;
				done = true;
			}
		}
		if (done3==false)
		{
			ballpos = player.transform.position;
			if (ballpos.z < .75)
			{
				phrase = 3;
				done3 = true;
			}
		}
		if (done4==false)
		{
			ballpos = player.transform.position;
			if (ballpos.z < -0.5)
			{
				phrase = 4;
				done4 = true;
			}
		}
	}

	void FixedUpdate()
	{
		// Coroutines started before begin is set each wait 0.6 s from their own start and then all
		// run; later ones finish within this step.
		StartCoroutine (Second ());
	}

	void LateUpdate()
	{
		if (stop == true){
			rb.velocity = Vector3.zero;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (!win)
		{
			if (other.gameObject.CompareTag ("Pick Up"))
			{
				other.gameObject.SetActive (false);
				CubitSound();
				count = count + 1;
				SetCountText ();
			}
			else if (other.gameObject.CompareTag ("End Object"))
			{
				other.gameObject.SetActive (false);
				// Only the highest unlocked level advances: HighestLevel 0 with current 0 becomes
				// 1, while replaying an earlier level changes nothing. The value is saved only in
				// Returntomain.
				if (HighestLevel == current)
				{
					HighestLevel = HighestLevel + 1;
				}
				win = true;
				FadeSound();
				EndSound();
				SetCountText ();
			}
		}
	}

	void FadeSound()
	{
		// A zero fade time would divide by zero in SoundAction, so the music is cut at once.
		if (MusicFade == 0f)
		{
			MusicSource.volume = 0;
		}
		else StartCoroutine(SoundAction());
	}

	IEnumerator SoundAction()
	{
		// Volume falls linearly over MusicFade seconds: with 1 s it is 0.75 after 0.25 s.
		float t = MusicFade;
		while (t > 0f)
		{		
			yield return null;
			t -= Time.deltaTime;
			MusicSource.volume = t/MusicFade;

		}
	}

	void CubitSound()
	{
		CubitSource.PlayOneShot(CubitSource.clip);
	}

	void EndSound()
	{
		EndSource.PlayOneShot(EndSource.clip);
	}

	void SetCountText ()
	{
		countText.text = count.ToString ();
		Win ();
	}

	void Win ()
	{
		if (win == true)
		{
			SendMessage("Winner");
		}
	}

	void Endscreen()
	{
		// Uses the times that Winner in TutorialTimer stored; equal values mean this run set or
		// matched the best.
		besttimer = PlayerPrefs.GetFloat("levelbest" + current.ToString());
		besttime.text = "Best Time: " + besttimer.ToString("f2") + "s";
		thistimer = PlayerPrefs.GetFloat("leveltime");
		if (besttimer == thistimer)
		{
			WinText.text = "New Highscore!";
		}
		else WinText.text = "Time: " + thistimer.ToString("f2") + "s";

		stars = 3;
		Panel.gameObject.SetActive (true);
	}

	public void NextLvlBtn ()
	{
		if (nxt == false)
		{
			// The value is saved at once for the next scene; with current 0, the scene loaded is
			// Level 1. nxt blocks repeated presses during the fade.
			current = current + 1;
			PlayerPrefs.SetInt("current", current);
			PlayerPrefs.Save();
			exit = "Level " + current.ToString ();
			StartCoroutine(Returntomain());
			nxt = true;
		}
	}

	public void ReplayLvlBtn ()
	{
		exit = "Level " + current.ToString ();
		StartCoroutine(Returntomain());
	}

	public void TutorialClose()
	{
		TutorialPanel.SetActive(false);
		ContinuePressed = true;
		movement = new Vector3(0f, 0f, 0f);
		keyMovement = new Vector3(0f, 0f, 0f);
		// Movement resumes at 15, double the starting 7.5, once the first hint closes.
		speed = 15;
		stop = false;
		SendMessage("Contin");
	}

	public void ReturnBtn ()
	{
		exit = "Levels";
		StartCoroutine(Returntomain());
	}

	IEnumerator Returntomain ()
	{
		// exit must be set before this starts; progress is saved before the fade and the scene
		// load.
		PlayerPrefs.SetInt ("Cubits", count);
		PlayerPrefs.SetInt ("Level", HighestLevel);
		PlayerPrefs.Save();
		float FadeTime = FadeObj.GetComponent<Fade>().BeginFade(1);
		yield return new WaitForSeconds (FadeTime); 
		SceneManager.LoadScene (exit);
	}

	IEnumerator Second ()
	{	
		if (begin==false)
		{
			yield return new WaitForSeconds(.6f);
			begin = true;
		}
		// Each hint block zeroes speed and movement, sets stop so LateUpdate holds the ball, and
		// sends Screen so the timer pauses. Resetting phrase keeps the hint from reopening.
		if (phrase==1)
		{
			phrase = 0;
			speed = 0f;
			movement = new Vector3(0f, 0f, 0f);
			keyMovement = new Vector3(0f, 0f, 0f);
			stop = true;
			SendMessage("ImageSwitcher");
			TutorialPanel.SetActive(true);
			TutorialText.text = "Tilt your device to roll the ball around the maze!";
			ContinuePressed = false;
			SendMessage("Screen");
		}
		else if (phrase==2)
		{
			phrase = 0;
			speed = 0f;
			movement = new Vector3(0f, 0f, 0f);
			keyMovement = new Vector3(0f, 0f, 0f);
			stop = true;
			SendMessage("ImageSwitcher");
			TutorialPanel.SetActive(true);
			TutorialText.text = "This is a cubit, collect lots of these to buy new balls from the shop!";
			ContinuePressed = false;
			SendMessage("Screen");
		}
		else if (phrase==3)
		{
			phrase = 0;
			speed = 0f;
			movement = new Vector3(0f, 0f, 0f);
			keyMovement = new Vector3(0f, 0f, 0f);
			stop = true;
			SendMessage("ImageSwitcher");
			TutorialPanel.SetActive(true);
			TutorialText.text = "Get to the star as fast as possible to beat the level! The quicker you are, the more stars you'll get!";
			ContinuePressed = false;
			SendMessage("Screen");
		}
		else if (phrase==4)
		{
			phrase = 0;
			speed = 0f;
			movement = new Vector3(0f, 0f, 0f);
			keyMovement = new Vector3(0f, 0f, 0f);
			stop = true;
			SendMessage("ImageSwitcher");
			TutorialPanel.SetActive(true);
			TutorialText.text = "Remember, you can replay this tutorial at anytime if you get stuck!";
			ContinuePressed = false;
			SendMessage("Screen");
		}
		// While a hint is open, each coroutine ends here, so none is left to push the ball when
		// TutorialClose sets ContinuePressed.
		if (ContinuePressed==false)
		{
			yield break;
		}

		if (win) { yield break; }
		
		if (stop==false)
		{
		// Force is the input vector times speed: a tilt of 0.2 on x at speed 15 gives a force of 3
		// along x. Device tilt on y drives the z axis.
		if (PC)
		{
			float moveHorizontal = Input.GetAxis ("Horizontal");
			float moveVertical = Input.GetAxis ("Vertical");
			keyMovement = new Vector3(moveHorizontal, 0.0f, moveVertical);
			rb.AddForce (keyMovement * speed);
		}
		else
		{
			movement = new Vector3(Input.acceleration.x, 0.0f, Input.acceleration.y);
			rb.AddForce (movement * speed);
		}
		}
	}
}
