namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// This specifies where the result should be centered.  These values MUST match
    /// the definitions in Leaderboard.java
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Start the results at the top of the leaderboard.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Center the results around the current player.
        /// </summary>
        PlayerCentered = 2,
    }
}
