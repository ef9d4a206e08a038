// Job 20: blinkers, hazards, headlight phases, horn, cruise control, sport mode, wipers, hiding the dashboard, cameras and mirrors.
using UnityEngine;
using Xunit;

/// <summary>
/// Starts a session with the popup skipped and works each dashboard switch in turn. Each check
/// reads the vehicle's flags, the lit sprites and lights, and the drivetrain. Lit samples 50 frames
/// so that a blinking sprite is caught.
/// </summary>
public class Job20_Dashboard : Play
{
	// Whether the sprite shows that colour at some time within one blink period.
	static bool Lit(UISprite s, Color c)
	{
		bool lit = false;
		// The loop's increment calls Engine.Frame after each check, so the 50 samples come from 50
		// successive frames.
		for (int i = 0; i < 50; i++, Engine.Frame()) lit |= s.color == c;
		return lit;
	}

	[Fact]
	public void DashboardSwitchesWork()
	{
		PlayerPrefs.SetInt("drivingpopup", 1);
		Do(Job17_Session.Career);
		MainGameplay m = Object.FindObjectOfType<MainGameplay>();
		Vehicle v = m.vehicle;
		Do("press blink_left");
		Assert.True(v.leftBlinkers && m.leftBlinker1.activeSelf && Lit(m.blink_left, Color.green));
		Do("press blink_right", "release hazards");
		// Turning on the hazards turns off both blinkers, and the right blink sprite never shows
		// green.
		Assert.False(v.leftBlinkers || v.rightBlinkers || Lit(m.blink_right, Color.green));
		Assert.True(Lit(m.hazards, Color.red));
		Do("release hazards");
		Assert.False(Lit(m.hazards, Color.red));
		string phases = "" + m.offLight.activeSelf + m.highLight.activeSelf + m.lowLight.activeSelf + ",";
		for (int i = 0; i < 3; i++) phases += Do("press lights_switch") + v.headlight_phase + m.offLight.activeSelf + m.highLight.activeSelf + m.lowLight.activeSelf + ",";
		// Each press steps headlight_phase 0 to 1 to 2 and back to 0, showing high, then low, then
		// off.
		Assert.Equal("TrueFalseFalse,1FalseTrueFalse,2FalseFalseTrue,0TrueFalseFalse,", phases);
		Do("press horn");
		Assert.True(v.sound_horn.isPlaying);
		Do("release horn", "release cruisecontrol");
		Assert.False(v.cruiseControl);
		Do("press accelerate", "wait 3", "release accelerate", "release cruisecontrol", "wait 2");
		// Cruise control holds the speed reached after the throttle is released, and braking
		// cancels it below.
		Assert.True(v.cruiseControl && m.led_cruisecontrol_on.activeSelf);
		Assert.InRange(m.vController.vehicleSpeed, 14, 40);
		Do("press brake");
		Assert.False(v.cruiseControl);
		float power = m.vController.drivetrain.maxPower;
		Do("release sportmode");
		Assert.True(m.sport_mode && m.led_sport_on.activeSelf);
		// Sport mode raises the drivetrain's maxPower above the value read before.
		Assert.True(m.vController.drivetrain.maxPower > power);
		Do("press wipers", "press wipers");
		Assert.Equal(2, v.wipers.wipering);
		Do("release hide_dashboard");
		Assert.Null(Label("val_speed"));
		Do("release hide_dashboard");
		Assert.NotNull(Label("val_speed"));
		string cams = "";
		for (int i = 0; i < 3; i++) cams += Do("press camera") + m.main_camera.curr_cam + v.RearCamL.enabled + v.mirrors[0].GetComponent<Renderer>().material.mainTexture.name + ",";
		// Camera presses cycle 1, 2, 0. Only view 1 turns on the rear camera and puts the interior
		// texture on the mirror.
		Assert.Equal("1Trueinterior,2Falseexterior,0Falseexterior,", cams);
	}
}
