/*
 * Reports two saved scores to the Social leaderboard service: total stars and the weekly score.
 * Start authenticates and then reports both. ShowLeaderBoard reports both again before opening the
 * UI. Each report method does nothing unless the local user is authenticated.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LeaderBoards : MonoBehaviour {

 private int Stars;
 private int RushScore;


	// Use this for initialization
	void Start () {
		// This callback runs whether or not authentication succeeded; the report methods check
		// authentication themselves.
		Social.localUser.Authenticate((bool success) => {
			StarBoardUpdate();
			RushBoardUpdate();
		});
		
	}
	
	public void ShowLeaderBoard(){

		if (Social.localUser.authenticated){
			StarBoardUpdate();
			RushBoardUpdate();
			Social.ShowLeaderboardUI();
		}

	}

	public void StarBoardUpdate(){

		if (Social.localUser.authenticated){
			// The total is reset so repeated calls don't add up. It sums Stars1–10, LightStars1–10
			// and CubeStars1–5, and missing keys count as 0.
			Stars = 0;

			for (int i = 1; i < 11; i++)
			{
				Stars = Stars + PlayerPrefs.GetInt("Stars"+ i.ToString(), 0);
			} 

			for (int i = 1; i < 11; i++)
			{
				Stars = Stars + PlayerPrefs.GetInt("LightStars"+ i.ToString(), 0);
			} 


			for (int i = 1; i < 6; i++)
			{
				Stars = Stars + PlayerPrefs.GetInt("CubeStars"+ i.ToString(), 0);
			} 

			Social.ReportScore (Stars, TGPS.leaderboard_total_stars, (bool success) => {
				if(success) {
					Debug.Log("Update Score Success");}
				else {
					Debug.Log("Update Score Fail");
				}
			});
		}
	}

	public void RushBoardUpdate(){

		if (Social.localUser.authenticated){
			// A missing "WeekScore" reports 0.
			RushScore = PlayerPrefs.GetInt("WeekScore", 0);

			Social.ReportScore (RushScore, TGPS.leaderboard_weekly_gold_rush_score, (bool success) => {
				if(success) {
					Debug.Log("Update Score Success");}
				else {
					Debug.Log("Update Score Fail");
				}
			});
		}
	}

}
