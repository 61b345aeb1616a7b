namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Player statistics read through Stats_LoadPlayerStatsResult.getPlayerStats. Percentiles are
    /// fractions from 0 to 1, where .95 means the top 5%. Session length is in minutes, and day and
    /// session counts include the current one. Probabilities are returned as floats, not as low,
    /// medium or high labels.
    /// </summary>
    public interface PlayerStats
    {
        /// <summary>
        /// Gets the average session length in minutes.
        /// Mirrors PlayerStats.getAvgSessionLength from native SDK.
        /// </summary>
        /// <value>The average session length in minutes.</value>
        float getAverageSessionLength();

        /// <summary>
        /// Gets the player churn probability.
        /// Low, medium, high probabilities of the player not playing the game in the next
        /// two weeks.
        /// Mirrors PlayerStats.getChurnProbability from native SDK.
        /// </summary>
        float getChurnProbability();

        /// <summary>
        /// Gets the number of days since last time the player played.
        /// Mirrors PlayerStats.getDaysSinceLastPlayed from native SDK.
        /// </summary>
        /// <value>The number of days since last played including the current day.</value>
        int getDaysSinceLastPlayed();

        /// <summary>
        /// Number of in-app purchases the player has made.
        /// Mirrors PlayerStats.getNumPurchases from native SDK.
        /// </summary>
        /// <value>The number of in-app purchases the player has made.</value>
        int getNumberOfPurchases();

        /// <summary>
        /// Gets the number of sessions this player has played.
        /// Mirrors PlayerStats.getNumSessions from native SDK.
        /// </summary>
        /// <value>The number of sessions played by this player including the current one
        /// if applicable.</value>
        int getNumberOfSessions();

        /// <summary>
        /// Gets the player's session percentile. If the player is the top 5% of players this
        /// will return a value of .95.
        /// Mirrors PlayerStats.getSessPercentile from native SDK.
        /// </summary>
        /// <value>The session percentile for the player.</value>
        float getSessionPercentile();

        /// <summary>
        /// Gets the spend percentile. If the player is the top 5% of spenders this will return
        /// a value of .95.
        /// Mirrors PlayerStats.getSpendPercentile from native SDK.
        /// </summary>
        /// <value>The spend percentile for the player.</value>
        float getSpendPercentile();

        /// <summary>
        /// Gets the spend probability. Low, medium, high probabilities of the player spending
        /// in the next seven days.
        /// Mirrors PlayerStats.getSpendProbability from native SDK.
        /// </summary>
        /// <value>The spend probability.</value>
        float getSpendProbability();

        /// <summary>
        /// Gets the high spender probability. Probability of the player spending in the top 5%
        /// range.
        /// Mirrors PlayerStats.getHighSpenderProbability from native SDK.
        /// </summary>
        float getHighSpenderProbability();

        /// <summary>
        /// Gets the total projected spend over the next 28 days.
        /// Mirrors PlayerStats.getTotalProjectedSpendNext28Days from native SDK.
        /// </summary>
        float getTotalSpendNext28Days();
    }
}
