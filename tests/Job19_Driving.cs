// Job 19: engine, pedals, steering by buttons, tilt and wheel, automatic, manual and H-shifter gears; speed, gear, rpm and distance on the dashboard.
using UnityEngine;
using Xunit;

/// <summary>
/// Starts a career session in a given driving mode with the popup skipped, then drives it through
/// pedals, steering and gears, checking the dashboard labels and the vehicle's state.
/// </summary>
public class Job19_Driving : Play
{
	MainGameplay m;
	float Speed() { return float.Parse(Label("val_speed")); }
	/// <summary>
	/// DeltaAngle maps a world yaw in [0,360) to (-180,180], so a slight left turn read back as 358
	/// gives -2.
	/// </summary>
	float Yaw() { return Mathf.DeltaAngle(0, m.vehicle.transform.eulerAngles.y); }

	void Go(int mode)
	{
		PlayerPrefs.SetInt("drivingpopup", 1);
		PlayerPrefs.SetInt("drivingmode", mode);
		Do(Job17_Session.Career);
		m = Object.FindObjectOfType<MainGameplay>();
	}

	[Fact]
	public void ButtonsDriveSteerBrakeAndReverse()
	{
		Go(1);
		Do("release start_engine");
		// The first release leaves engine_on false, and the second sets it true.
		Assert.False(m.engine_on);
		Do("release start_engine", "press accelerate", "wait 3");
		Assert.True(m.engine_on);
		Assert.InRange(Speed(), 10, 40);
		Assert.Equal("D", Label("val_gear"));
		Assert.NotEqual(0f, m.rpm_needle.eulerAngles.z);
		Assert.True(m.vehicle.distance > 10);
		Do("press steer_left", "wait 1", "release steer_left");
		Assert.True(Yaw() < -1);
		Do("release accelerate", "press brake", "wait 3");
		Assert.Equal(0f, Speed());
		// Pressing and releasing the gear button at standstill selects R, so the throttle now
		// reverses.
		Do("release brake", "press gear_change_auto", "release gear_change_auto", "press accelerate", "wait 1");
		Assert.Equal("R", Label("val_gear"));
		float z = m.vehicle.transform.position.z;
		Do("wait 1", "press handbrake");
		// Reversing moves the car back along world z.
		Assert.True(m.vehicle.transform.position.z < z);
		Do("wait 2");
		Assert.Equal(0f, Speed());
	}

	[Fact]
	public void EmptyTankWillNotStart()
	{
		// Slot 0 holds no fuel, so starting fails with the OUT OF FUEL title.
		Level.SetFuel(0, 0);
		Go(1);
		Do("release start_engine");
		Assert.False(m.engine_on);
		Assert.Equal("OUT OF FUEL", Label("title"));
	}

	[Fact]
	public void HShifterNeedsClutchAndTiltSteers()
	{
		Go(3);
		Do("press clutch", "drag hshifter gear_3", "release clutch", "tilt 0.5", "press accelerate", "wait 3");
		Assert.Equal(4, m.vController.drivetrain.gear);
		Assert.True(Speed() > 10);
		// Tilt 0.5 turns the car right, so yaw grows positive.
		Assert.True(Yaw() > 1);
		Do("drag hshifter gear_1");
		Assert.Equal(1, m.vController.drivetrain.gear);
	}

	[Fact]
	public void WheelSliderPedalsAndManualGears()
	{
		PlayerPrefs.SetInt("sliderpedals", 1);
		PlayerPrefs.SetInt("gear", 1);
		Go(2);
		Assert.Null(GameObject.Find("accelerate"));
		Assert.Equal("1", Label("val_gear_man"));
		// slider_gas at 0 gives throttle. The two touches drag the wheel rightwards, and touch up
		// lets it go.
		Do("slide slider_gas 0", "wait 2", "touch 134 220", "touch 240 114", "wait 1", "touch up");
		Assert.True(Speed() > 5);
		Assert.True(Yaw() > 1);
		Do("press gear_up");
		Assert.Equal("2", Label("val_gear_man"));
		Do("press gear_down", "press gear_down");
		// Two steps down from gear 2 pass 1 and reach N.
		Assert.Equal("N", Label("val_gear_man"));
		Do("slide slider_gas 1", "slide slider_brake 0", "wait 3");
		Assert.Equal(0f, Speed());
	}
}
