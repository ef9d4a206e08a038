// Job 14: the house ad from adandroid.txt/.png beside the program (made here, then put back): shown, opened, closed, hidden without files or after 5 closes; pausing shows the cross-promotion screens.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Job14_HouseAd : Play
{
	static readonly string[] files = { Path.Combine(AppContext.BaseDirectory, "adandroid.txt"), Path.Combine(AppContext.BaseDirectory, "adandroid.png") };

	// Runs body with the ad files holding text (none if null), then puts back what was there.
	static void WithAd(string text, Action body)
	{
		byte[][] kept = new byte[2][];
		for (int i = 0; i < 2; i++) if (File.Exists(files[i])) { kept[i] = File.ReadAllBytes(files[i]); File.Delete(files[i]); }
		try
		{
			if (text != null) { File.WriteAllText(files[0], text); File.WriteAllBytes(files[1], new byte[8]); }
			body();
		}
		finally
		{
			for (int i = 0; i < 2; i++) { File.Delete(files[i]); if (kept[i] != null) File.WriteAllBytes(files[i], kept[i]); }
		}
	}

	static bool AdShown() { return UnityEngine.Object.FindObjectOfType<MainMenu>().adTexture.mainTexture.name == "adandroid"; }

	[Fact]
	public void HouseAdShowsOpensAndCounts()
	{
		WithAd("promo,https://example.com/app", () =>
		{
			Do("wait 3");
			Assert.True(AdShown());
			Do("click closeAdd");
			Assert.Equal(1, PlayerPrefs.GetInt("promo"));
			Do("click advertisment");
			Assert.Contains("open URL https://example.com/app", printed.ToString());
			Assert.Equal(100, PlayerPrefs.GetInt("promo"));
		});
	}

	[Fact]
	public void NoHouseAdWithoutFilesOrAfterFiveCloses()
	{
		WithAd(null, () => Do("wait 3"));
		Assert.False(AdShown());
		Assert.Empty(Engine.Exceptions);
		WithAd("promo,https://example.com/app", () =>
		{
			PlayerPrefs.SetInt("promo", 5);
			SceneManager.LoadScene("MainMenu");
			Do("wait 1");
			Assert.False(AdShown());
		});
	}

	[Fact]
	public void PausingShowsTheInterstitial()
	{
		Level.SetSetDrivingPopup(1);
		Do("wait 3", "click start_game", "wait 5", "key Escape");
		Assert.Contains("title: MORE GAMES?", Show());
		Do("click promo_more_games");
		Assert.Contains("title: MORE GAMES\n", Show() + "\n");
		Do("click more_games_close", "click promo_quit", "click promo_close");
		Assert.DoesNotContain("MORE GAMES", Show());
		Assert.Contains("quit", printed.ToString());
	}
}
