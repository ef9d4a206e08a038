// Job 24: fuel burn, paid refuel at the gas station, empty tank, emergency refill, refusals without money.
using UnityEngine;
using Xunit;

public class Job24_Fuel : OnMap
{
	[Fact]
	public void ReverseIntoGasStationAndRefuel()
	{
		Career();
		float fuel = main.vehicle.current_fuel_left;
		Do("wait 3");
		Assert.Equal(fuel - 3, main.vehicle.current_fuel_left);
		Do("press gear_change_auto", "release gear_change_auto", "press accelerate");
		for (int i = 0; i < 50 && Label("title") != "STOP THE ENGINE TO REFUEL"; i++) Do("wait 0.2");
		Do("release accelerate", "press brake", "wait 4", "release brake", "release start_engine", "wait 1");
		int cost = (int)((600 - main.vehicle.current_fuel_left) * 0.7f);
		Assert.Equal("REFUEL", Label("title"));
		Assert.Equal(" $" + cost, Label("val_refill_cost"));
		Do("release refill", "wait 1");
		Assert.Equal("REFUELLING", Label("title"));
		Assert.Equal(600, main.vehicle.current_fuel_left);
		Assert.Equal(10000 - cost, Level.GetMoney());
	}

	[Fact]
	public void EmptyTankStopsEngineAndRefillsNeedMoney()
	{
		Career();
		main.vehicle.current_fuel_left = 2;
		Do("wait 3");
		Assert.False(main.engine_on);
		Assert.Equal("OUT OF FUEL", Label("title"));
		Level.SetMoney(2000);
		Do("press refill_sos");
		Assert.Equal("OUT OF FUEL", Label("title"));
		Level.SetMoney(2800);
		Do("press refill_sos");
		Assert.Null(Label("title"));
		Assert.True(main.engine_on);
		Assert.InRange(main.vehicle.current_fuel_left, 599, 600);
		Assert.Equal(300, Level.GetMoney());
		MoveTo(-25);
		main.vehicle.current_fuel_left = 100;
		Do("wait 1", "release start_engine", "wait 1");
		Assert.Equal(" $350", Label("val_refill_cost"));
		Do("release refill", "wait 1");
		Assert.Equal(300, Level.GetMoney());
		Assert.Equal(99, main.vehicle.current_fuel_left);
	}
}
