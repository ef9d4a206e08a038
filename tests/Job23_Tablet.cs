// Job 23: the tablet ride after every second passenger: take it (far pickup, routed) or decline it.
using UnityEngine;
using Xunit;

public class Job23_Tablet : OnMap
{
	[Fact]
	public void SecondPassengerBringsTabletRideToFarPickup()
	{
		Career();
		PickUp();
		DropOff();
		Do("release close", "wait 6");
		Assert.DoesNotContain("PRIVATE RIDE", Show());
		PickUp();
		DropOff();
		Do("release close", "wait 6");
		Assert.Contains("title: PRIVATE RIDE", Show());
		Do("press take_tablet_ride", "wait 1");
		Assert.DoesNotContain("PRIVATE RIDE", Show());
		AI_Human h = Waving;
		Transform p = System.Array.Find(main.map.pickup_points, t => Vector3.Distance(t.position, h.transform.position) < 3);
		Assert.True(Vector3.Distance(p.position, Truck.position) > 700);
		Vector3 end = main.minimap.myLine.points3[main.minimap.myLine.points3.Count - 1];
		Assert.Equal(p.position.z, end.z);
		PickUp();
		Assert.Equal(Truck, h.transform.parent);
	}

	[Fact]
	public void DeclinedTabletLeavesTheWavingPassenger()
	{
		Career();
		main.carried_people = 1;
		PickUp();
		DropOff();
		Do("wait 6");
		Assert.Contains("title: PRIVATE RIDE", Show());
		AI_Human h = Waving;
		Do("press decline_tablet_ride", "wait 10");
		Assert.DoesNotContain("PRIVATE RIDE", Show());
		Assert.Equal(h, Waving);
		Assert.True(h.taxi_enter_point.activeSelf);
	}
}
