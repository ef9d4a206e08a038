/*
 * Wraps Google Play Games calls for achievements and leaderboards. Each call that needs a
 * signed-in player starts authentication instead when there is none.
 */
using UnityEngine;
using Prime31;

public class AchievementsWrapper : MonoBehaviour
{

    public void ShowAchievements()
    {
        if (PlayGameServices.isSignedIn())
        {
            PlayGameServices.showAchievements();
        }
        else
        {
            PlayGameServices.authenticate();
        }
    }

    public void ShowScores()
    {
        if (PlayGameServices.isSignedIn())
        {
            PlayGameServices.showLeaderboards();
        }
        else
        {
            PlayGameServices.authenticate();
        }
    }

    public void UnlockAchievement(string ach_id)
    {
        PlayGameServices.unlockAchievement(ach_id, true);
    }

    /// <summary>
    /// Sends four totals to their leaderboards. Time is divided by 3600 with integer division, so
    /// 7300 becomes 2, and distance is truncated to an int.
    /// </summary>
    public void SubmitScores()
    {
        if (PlayGameServices.isSignedIn())
        {
            int total_xp = Level.GetTotalXP();
            int total_time = 0;
            if (Level.GetTotalTime() != 0)
            {
                total_time = Level.GetTotalTime() / 3600;
            }

            int total_distance = (int) Level.GetTotalDistance();
            int total_money = Level.GetMoney();

            PlayGameServices.submitScore("LEADERBOARD_ID_XP", total_xp, string.Empty);
            PlayGameServices.submitScore("LEADERBOARD_ID_TIME", total_time, string.Empty);
            PlayGameServices.submitScore("LEADERBOARD_ID_DISTANCE", total_distance, string.Empty);
            PlayGameServices.submitScore("LEADERBOARD_ID_MONEY", total_money, string.Empty);
        }
        else
        {
            PlayGameServices.authenticate();
        }
    }
}
