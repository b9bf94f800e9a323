/// <summary>
/// Holds constant identifier strings for one leaderboard and five score-based achievements. When a
/// round ends, LoseMenu passes the achievement IDs to GooglePlayAccountManager.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_score = "YOUR_LEADERBOARD_SCORE_ID";
    public const string achievement_first_75_points = "YOUR_ACHIEVEMENT_FIRST_75_POINTS_ID";
    public const string achievement_first_100_points = "YOUR_ACHIEVEMENT_FIRST_100_POINTS_ID";
    public const string achievement_first_10_points = "YOUR_ACHIEVEMENT_FIRST_10_POINTS_ID";
    public const string achievement_first_20_points = "YOUR_ACHIEVEMENT_FIRST_20_POINTS_ID";
    public const string achievement_first_50_points = "YOUR_ACHIEVEMENT_FIRST_50_POINTS_ID";
}
