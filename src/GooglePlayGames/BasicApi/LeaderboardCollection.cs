namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration of leaderboard collections.  This MUST match the
    /// definitions in Leaderboard.Collections
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Leaderboards that the player shares with everyone in their circles.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Leaderboards that the player has chosen to share with their social network.
        /// </summary>
        Social = 2,
    }
}
