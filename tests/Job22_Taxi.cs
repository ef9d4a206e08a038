// Job 22: taxi ride: boarding, route, fare, timer, reward, level; stopped far off the route: fail.
using UnityEngine;
using Xunit;

public class Job22_Taxi : OnMap
{
	[Fact]
	public void PassengerRideEarnsRewardXpAndLevel()
	{
		PlayerPrefs.SetInt("xppoints", 2000);
		Career();
		AI_Human h = Waving;
		Do("press accelerate");
		for (int i = 0; i < 100 && Truck.position.z < h.transform.position.z - 35; i++) Do("wait 0.2");
		Do("release accelerate", "press brake");
		for (int i = 0; i < 30 && !main.passenger_onboard; i++) Do("wait 1");
		Do("release brake");
		Assert.Equal(Truck, h.transform.parent);
		Vector3 finish = main.map.finish_points[main.active_finish_point].transform.position;
		Vector3 end = main.minimap.myLine.points3[main.minimap.myLine.points3.Count - 1];
		Assert.Equal(finish.z, end.z);
		Assert.Matches("^[0-9]+$", Label("val_curr_fare"));
		string timer = Label("val_timer");
		Do("wait 2");
		Assert.NotEqual(timer, Label("val_timer"));
		DropOff();
		Assert.Equal("Level complete", Label("winfail_title"));
		Assert.Equal("$500", Label("val_ontime_bonus"));
		Assert.Equal(" $250", Label("val_mood_bonus"));
		Assert.Equal(" $" + (Level.GetMoney() - 10000), Label("val_reward"));
		Assert.Null(h.transform.parent);
		Assert.Equal(1, Level.GetTotalRidesComplete());
		Assert.Equal(3250, Level.GetTotalXP());
		Assert.Equal(2, Level.GetLevel());
		Assert.InRange(Level.GetFuel(0), main.vehicle.current_fuel_left, 599f);
		Do("release close", "wait 6");
		PickUp();
		Do("press pause", "release resume");
		DropOff();
		Assert.Equal("1,250 XP", Label("val_finish_xp"));
		Assert.Equal(4500, Level.GetTotalXP());
	}

	[Fact]
	public void StoppedFarOffTheRouteThePassengerLeaves()
	{
		Career();
		PickUp();
		AI_Human h = Waving;
		MoveTo(-450);
		Do("wait 6");
		Assert.Equal("Level failed", Label("winfail_title"));
		Assert.Null(h.transform.parent);
		Assert.Equal(10000, Level.GetMoney());
		Assert.Equal(0, Level.GetTotalRidesComplete());
	}

	[Fact]
	public void StoppedOnTheRoadHalfWayTheRideGoesOn()
	{
		Career();
		PickUp();
		MoveTo((Truck.position.z + main.map.finish_points[main.active_finish_point].transform.position.z) / 2);
		Do("wait 6");
		Assert.False(Get<bool>(main, "out_of_path"));
	}
}
