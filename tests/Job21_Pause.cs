// Job 21: pause shows the session summary and freezes time; resume; restart and next level reload the same map; the main menu saves.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Job21_Pause : Play
{
	[Fact]
	public void PauseResumeRestartNextLevelAndMenu()
	{
		// Marks the driving-mode popup as already seen, so the session starts without it.
		PlayerPrefs.SetInt("drivingpopup", 1);
		Do(Job17_Session.Career);
		Do("press accelerate", "wait 2", "press pause");
		Assert.Equal("PAUSED", Label("title"));
		// The four summary labels are joined by single spaces so one comparison checks them all.
		Assert.Equal("$10,000 $ 0000 0000 XP 0", string.Join(" ", Label("val_tot_money").Trim(), Label("val_curr_earnings"), Label("val_curr_xp"), Label("val_carried_people")));
		Transform truck = Object.FindObjectOfType<Vehicle>().transform;
		Vector3 at = truck.position;
		Do("wait 2");
		// Two seconds passed while paused without moving the truck, which shows time is frozen.
		Assert.Equal(at, truck.position);
		Do("release resume", "wait 1");
		Assert.NotEqual("PAUSED", Label("title"));
		Assert.True(truck.position.z > at.z);
		Do("key Escape");
		// Escape also pauses the game, stopping scaled time.
		Assert.Equal(0f, Time.timeScale);
		Do("key Escape", "press pause", "release restart", "wait 6");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("map0", Object.FindObjectOfType<Map>().name);
		Assert.Equal(0, Level.map);
		// Ends the ride directly, with no driving.
		Object.FindObjectOfType<MainGameplay>().WinFail(false);
		Do("wait 1", "release next_level", "wait 6");
		Assert.Equal(1, Level.map_level);
		Assert.True(SceneManager.GetSceneByBuildIndex(4).isLoaded);
		// The level counter advanced, yet the same map was loaded again.
		Assert.Equal("map0", Object.FindObjectOfType<Map>().name);
		Do("press pause", "release main_menu", "wait 5");
		Assert.Equal("MAIN MENU", Label("panel"));
		// This saved flag shows that going to the main menu saved progress.
		Assert.Equal(1, PlayerPrefs.GetInt("savedonce"));
	}
}
