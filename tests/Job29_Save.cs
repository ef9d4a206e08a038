// Job 29: saving writes the truck's position, rotation, distance, time played and fuel.
using UnityEngine;
using Xunit;

public class Job29_Save : OnMap
{
	[Fact]
	public void MenuSavesPositionRotationDistanceTimeAndFuel()
	{
		PlayerPrefs.SetInt("drivingpopup", 1);
		Do(Job17_Session.Career);
		Do("tilt 0.5", "press accelerate", "wait 4", "press pause");
		Vehicle v = Object.FindObjectOfType<Vehicle>();
		Vector3 at = v.transform.position, rot = v.transform.eulerAngles;
		float km = v.distance_in_game_km, fuel = v.current_fuel_left;
		Assert.True(at.magnitude > 10 && rot.y > 5 && km > 1);
		Do("release main_menu", "wait 5");
		Assert.Equal(at, Level.GetVehiclePos());
		Assert.Equal(rot, Level.GetVehicleRot());
		Assert.Equal(km, Level.GetTotalDistance());
		Assert.InRange(Level.GetTotalTime(), 9, 11);
		Assert.Equal(fuel, Level.GetFuel(0));
		Assert.Equal(((int)km) + " KM", Label("progress_distance"));
	}

	[Fact]
	public void RideEndAndMenuEachSaveOnlyWhatIsNew()
	{
		Career();
		PickUp();
		DropOff();
		Do("release close", "press pause");
		float km = main.vehicle.distance_in_game_km, played = Time.time - Get<float>(main, "initial_last_update");
		Do("release main_menu", "wait 5");
		Assert.Equal(km, Level.GetTotalDistance(), 2);
		Assert.InRange(Level.GetTotalTime(), played - 2, played + 1);
	}
}
