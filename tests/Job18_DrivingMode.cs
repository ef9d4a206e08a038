// Job 18: the driving mode chosen in the popup or the pause panel is saved and shows its controls.
using UnityEngine;
using Xunit;

/// <summary>
/// Picks a driving mode in the first-play popup, then changes it from the pause panel, checking the
/// saved drivingmode and the controls each mode shows.
/// </summary>
public class Job18_DrivingMode : Play
{
	[Fact]
	public void ChosenModeIsSavedAndShowsItsControls()
	{
		Do(Job17_Session.Career);
		Do("release options_wheels");
		Do(Job17_Session.Tutorial);
		MainGameplay m = Object.FindObjectOfType<MainGameplay>();
		// options_wheels saves mode 2, and finishing the tutorial saves the popup as seen.
		Assert.Equal(2, PlayerPrefs.GetInt("drivingmode"));
		Assert.Equal(1, PlayerPrefs.GetInt("drivingpopup"));
		Assert.True(m.steering_wheel.visible && m.steering_wheel.swheel_mode);
		Assert.Null(GameObject.Find("steer_left"));
		// The pause panel's butt choice saves mode 1, and glow1 marks it as the lit choice.
		Do("press pause", "click butt");
		Assert.Equal(1, PlayerPrefs.GetInt("drivingmode"));
		Assert.NotNull(GameObject.Find("glow1"));
		Assert.Null(GameObject.Find("glow2"));
		Do("release resume");
		Assert.NotNull(GameObject.Find("steer_right"));
		Assert.False(m.steering_wheel.visible);
		Do("press pause", "click manual", "release resume");
		Assert.NotNull(GameObject.Find("clutch"));
		Assert.NotNull(GameObject.Find("hshifter"));
		Assert.Null(GameObject.Find("steer_left"));
		Do("press pause", "click tilt", "release resume");
		Assert.Null(GameObject.Find("clutch"));
		Assert.Null(GameObject.Find("steer_left"));
		Assert.NotNull(GameObject.Find("gear_change_auto"));
		// Holding the throttle for 15 seconds in tilt mode must pass 50 on the dashboard.
		Do("press accelerate", "wait 15");
		Assert.True(int.Parse(Label("val_speed")) > 50);
	}
}
