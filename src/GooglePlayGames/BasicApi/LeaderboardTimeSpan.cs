namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The span of time the score should be collected over.
    /// This MUST match the definition in Leaderboard.java
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Get scores for just the current day.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Get scores for the current week.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Get current scores for all time.
        /// </summary>
        AllTime = 3
    }
}
