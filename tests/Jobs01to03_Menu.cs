// Jobs 1-3: splash (device range, units, hand-over), main menu (saved progress, play count), panels by buttons, Back and Escape.
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Jobs01to03_Menu : Play
{
	[Fact]
	public void SplashSetsRangeAndUnitsThenOpensMenu()
	{
		Do("wait 1");
		Assert.Equal("Intro", SceneManager.GetActiveScene().name);
		Assert.Equal(2, PlayerPrefs.GetInt("devicerange"));
		Assert.Equal(1, PlayerPrefs.GetInt("speed"));
		Do("wait 2");
		Assert.Equal("MAIN MENU", Label("panel"));
	}

	[Fact]
	public void SplashKeepsManualGraphicsAndTakesLanguageUnits()
	{
		Engine.Reset();
		PlayerPrefs.SetInt("devicerangemanual", 1);
		PlayerPrefs.SetInt("devicerange", 3);
		Engine.SystemLanguage = SystemLanguage.German;
		try { Host.Start(); } finally { Engine.SystemLanguage = SystemLanguage.English; }
		Assert.Equal(3, PlayerPrefs.GetInt("devicerange"));
		Assert.Equal(0, PlayerPrefs.GetInt("speed"));
		Assert.Equal("German", Localization.language);
	}

	[Fact]
	public void SecondStartShowsSavedProgressAndCountsOneMorePlay()
	{
		string file = Path.Combine(Path.GetTempPath(), "prefs-job02.txt");
		File.Delete(file);
		Restart(file);
		Assert.Equal("0|10,000|0|1|0 Hours|0 KM|PLAYER", Labels());
		PlayerPrefs.SetInt("gold", 1234);
		PlayerPrefs.SetInt("xppoints", 4500);
		PlayerPrefs.SetInt("level", 2);
		PlayerPrefs.SetInt("totaltime", 600);
		PlayerPrefs.SetFloat("totaldistance", 12.2f);
		Restart(file);
		File.Delete(file);
		Assert.Equal("1,234|10,000|4,500|2|10 Mins|12 KM|PLAYER", Labels());
		Assert.Equal(0.5f, Object.FindObjectOfType<MainMenu>().progress_slider.value, 3);
		Assert.Equal(2, PlayerPrefs.GetInt("playtimes"));
	}

	void Restart(string file)
	{
		Engine.Reset();
		Engine.PlayerPrefsFile = file;
		Host.Start();
		Do("wait 3");
	}

	string Labels()
	{
		return string.Join("|", Label("val_coins"), Label("val_money"), Label("val_xp"), Label("progress_curr_level"), Label("progress_hoursplayer"), Label("progress_distance"), Label("mCarplate_label"));
	}

	[Fact]
	public void ButtonsBackAndEscapeSwitchPanels()
	{
		Do("wait 3", "click settings", "wait 1");
		Assert.Equal("SETTINGS", Label("panel"));
		Do("click back", "wait 1", "click stats", "wait 1");
		Assert.Equal("STATS", Label("panel"));
		Do("key Escape", "wait 1");
		Assert.Equal("MAIN MENU", Label("panel"));
		Do("key Escape", "wait 3", "key Escape", "wait 1");
		Assert.Equal("MAIN MENU", Label("panel"));
		Do("key Escape", "wait 1");
		Assert.Equal("QUIT GAME?", Label("panel"));
		Do("click quit");
		Assert.EndsWith("quit", printed.ToString().Trim());
	}
}
