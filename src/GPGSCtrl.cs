using UnityEngine;
using Pritavel.SocialUtility;

/// <summary>
/// Reports achievements and the leaderboard score to Google Play through MultiPlatformSocial, and
/// shows the sign-in buttons.
/// </summary>
public class GPGSCtrl : Singleton<GPGSCtrl>
{
    public string[] AchievementID;
    public int[] AchievementScore;
    public string LeaderboardID;

    // An achievement is reported once the saved best score reaches its goal.
    public void AchievmentCheck()
    {
        int BestScore = PlayerPrefs.GetInt("BestScore");
        for (int i = 0; i < AchievementID.Length; i++)
        {
            if (BestScore >= AchievementScore[i])
            {
                MultiPlatformSocial.Instance.ReportAchievementProgress(AchievementID[i], 100f);
            }
        }
    }

    public void SetLeaderboardScore()
    {
        MultiPlatformSocial.Instance.ReportLeaderboardScore(LeaderboardID, PlayerPrefs.GetInt("BestScore"));
    }

    public void GpgsLogInCheck()
    {
        Singleton<UICtrl>.Instance.LogInOutBtnSet(MultiPlatformSocial.Instance.IsAuthenticated);
    }
}
