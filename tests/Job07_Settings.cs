// Job 7: settings write their keys and show their labels, in the chosen language; volume sets the listener; gameplay reads units, gears, steering, pedals.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the settings screen through its arrows, language button and volume slider, then checks
/// the labels, the saved PlayerPrefs keys, the listener volume and what a career session builds
/// from them.
/// </summary>
public class Job07_Settings : Play
{
	/// <summary>
	/// Joins six labels with single spaces, and an empty or null label adds nothing between them;
	/// "ON  BUTTONS" has two spaces because the tilt label is empty.
	/// </summary>
	string Shown() { return string.Join(" ", Label("metrics"), Label("transmission"), Label("graphics"), Label("pedals"), Label("steering_tilt"), Label("steering_buttons")); }

	[Fact]
	public void SettingsAreSavedShownAndUsedByGameplay()
	{
		Do("wait 3", "click settings", "wait 1");
		Assert.Equal("MPH AUTO HIGH OFF TILT ", Shown());
		Do("click settings_metrics_left", "click settings_transmission_right", "click settings_graphics_right", "click settings_pedals_left", "click settings_steeringmode_right", "click lang_ger", "slide volume 0.3");
		Assert.Equal("KMH MANUAL ULTRA ON  BUTTONS", Shown());
		// Saved ints in the order of the keys listed, so speed 0 goes with the KMH shown above.
		Assert.Equal("0 1 1 3 1 1 1", string.Join(" ", new[] { "speed", "metricsmanual", "gear", "devicerange", "devicerangemanual", "sliderpedals", "drivingmode" }.Select(k => PlayerPrefs.GetInt(k))));
		Assert.Equal("German German", PlayerPrefs.GetString("lang") + " " + Localization.language);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("volume"), 3);
		Assert.Equal(0.3f, AudioListener.volume, 3);
		Do("click settings_graphics_left", "click settings_steeringmode_left", "click settings_steeringmode_left");
		// The graphics label now shows in German after lang_ger, and two lefts move steering off
		// BUTTONS and TILT, leaving both labels empty and REAL shown.
		Assert.Equal("KMH MANUAL Hoch ON  ", Shown());
		Assert.Equal("REAL", Label("steering_real"));
		// Two rights step back from REAL through TILT to BUTTONS, which the session checks with
		// steer_left below.
		Do("click settings_steeringmode_right", "click settings_steeringmode_right", "click back", "wait 1", "click garage", "wait 1");
		Assert.Equal("Preis", Label("txt_xptounlock"));
		// Marks the driving-mode popup as seen, so the session starts without it.
		PlayerPrefs.SetInt("drivingpopup", 1);
		Do("click back", "wait 1", "click career", "wait 1", "click vehicle_selected", "wait 1", "click start_game", "wait 5");
		Assert.Equal("KM/H", Label("val_speed_metric"));
		Assert.NotNull(Label("val_gear_man"));
		Assert.Null(Label("val_gear"));
		Assert.NotNull(GameObject.Find("steer_left"));
		Assert.NotNull(GameObject.Find("slider_gas"));
		Assert.Null(GameObject.Find("accelerate"));
		Assert.Equal(0.3f, AudioListener.volume, 3);
	}
}
