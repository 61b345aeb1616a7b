/*
 * Holds two string constants that name the leaderboard identifiers for total stars and weekly
 * score.
 */
using UnityEngine;

public static class TGPS
{
	public const string leaderboard_total_stars = "LEADERBOARD_TOTAL_STARS_ID";
	public const string leaderboard_weekly_gold_rush_score = "LEADERBOARD_WEEKLY_GOLD_RUSH_SCORE_ID";
}
