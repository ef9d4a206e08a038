// Job 13: achievements unlocked by rides completed when the menu starts; achievements and scores shown once signed in, sign-in asked first.
using Xunit;

public class Job13_Achievements : Play
{
	[Fact]
	public void AchievementsAndLeaderboards()
	{
		Level.SetTotalRidesComplete(25);
		Level.SetTotalXP(1200);
		Do("wait 3", "click view_achievements");
		Assert.DoesNotContain("achievements:", printed.ToString());
		Assert.DoesNotContain("ID_4", printed.ToString());
		Do("click view_achievements", "click submit_scores", "click view_scores");
		Assert.Contains("achievements: YOUR_ACHIEVEMENT_ID_1, YOUR_ACHIEVEMENT_ID_2, YOUR_ACHIEVEMENT_ID_3\n", printed.ToString().Replace("\r", ""));
		Assert.Contains("leaderboards: LEADERBOARD_ID_XP 1200, LEADERBOARD_ID_TIME 0, LEADERBOARD_ID_DISTANCE 0, LEADERBOARD_ID_MONEY 10000", printed.ToString());
	}
}
