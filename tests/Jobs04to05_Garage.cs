// Jobs 4-5: the garage walks vehicles with stats and price, saves the selected one for gameplay, buys or unlocks only when money or coins suffice.
using UnityEngine;
using Xunit;

public class Jobs04to05_Garage : Play
{
	string Shown() { return Label("val_horsepower") + " " + Label("val_weight") + " " + Label("val_xptounlock"); }

	[Fact]
	public void GarageWalksVehiclesAndSelectionReachesGameplay()
	{
		PlayerPrefs.SetInt("vehiclepurchased30", 1);
		Do("wait 3", "click garage", "wait 1");
		Assert.Equal("150 HP 1500KG Unlocked", Shown());
		string walk = "";
		for (int i = 0; i < 5; i++) walk += Do("click next_veh") + Label("val_horsepower") + ",";
		Assert.Equal("300 HP,350 HP,200 HP,250 HP,150 HP,", walk);
		Do("click prev_veh");
		Assert.Equal("250 HP 2500KG 65,000", Shown());
		Assert.Equal("no vehicle_selected", Do("click vehicle_selected"));
		Do("click next_veh", "click next_veh", "click vehicle_selected", "wait 1");
		Assert.Equal(3, PlayerPrefs.GetInt("vehicle"));
		Assert.Equal("MAIN MENU", Label("panel"));
		Do("click career", "wait 1");
		Assert.Equal("300 HP 3000KG Unlocked", Shown());
		Do("click vehicle_selected", "wait 1");
		Assert.Equal("CAREER", Label("panel"));
		Do("click start_game", "wait 5");
		Assert.Equal(3, Object.FindObjectOfType<Vehicle>().id);
	}

	[Fact]
	public void BuyingTakesMoneyOrCoinsOnlyWhenEnough()
	{
		Do("wait 3", "click garage", "wait 1", "click next_veh", "click purchase_vehicle");
		Assert.Equal("NOT ENOUGH", Label("container_notenough_coins"));
		Assert.Equal("10,000", Label("val_money"));
		PlayerPrefs.SetInt("money", 20000);
		Do("click close_notenough", "click purchase_vehicle");
		Assert.Null(Label("container_notenough_coins"));
		Assert.Equal("1,500", Label("val_money"));
		Assert.Equal("Unlocked", Label("val_xptounlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("vehiclepurchased30"));
		Assert.Equal("no purchase_vehicle", Do("click purchase_vehicle"));
		Do("click next_veh", "click unlock_veh");
		Assert.Equal("NOT ENOUGH", Label("container_notenough_coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("vehiclepurchased40"));
		PlayerPrefs.SetInt("gold", 400);
		Do("click close_notenough", "click unlock_veh");
		Assert.Equal("50", Label("val_coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("vehiclepurchased40"));
		Assert.Equal("1,500", Label("val_money"));
	}
}
