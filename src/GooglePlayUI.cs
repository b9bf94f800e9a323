using UnityEngine;

/// <summary>
/// Button hooks that open the Play Games leaderboard and achievement screens.
/// </summary>
public class GooglePlayUI : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ShowLeaderboardsUI()
    {
        UnityEngine.Social.ShowLeaderboardUI();
    }

    public void ShowAchivementsUI()
    {
        UnityEngine.Social.ShowAchievementsUI();
    }
}
