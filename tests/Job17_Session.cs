// Job 17: a session starts on the chosen map with the vehicle and its saved fuel, the speed units, the driving-mode popup on first play, traffic, bikes and pedestrians.
using UnityEngine;
using Xunit;

public class Job17_Session : Play
{
	public static readonly string[] Career = { "wait 3", "click career", "click vehicle_selected", "click start_game", "wait 6" };
	public static readonly string[] Tutorial = { "release tut_next", "release tut_next", "release tut_next", "release close" };

	[Fact]
	public void FirstPlayShowsPopupFillsTankAndStartsTheWorld()
	{
		Do(Career);
		MainGameplay m = Object.FindObjectOfType<MainGameplay>();
		Assert.Equal("DRIVING MODE", Label("title"));
		Assert.Null(Label("val_speed"));
		Assert.Equal("map0", m.map.name);
		Assert.InRange(m.vehicle.current_fuel_left, 590, 599);
		Assert.NotEmpty(Object.FindObjectsOfType<AI_Car>());
		Assert.NotEmpty(Object.FindObjectsOfType<BikeRider>());
		Assert.NotEmpty(Object.FindObjectsOfType<AI_Human>());
		Do("release options_buttons", "wait 2");
		Assert.Equal("TUTORIAL 1", Label("title"));
		Do(Tutorial);
		Assert.Equal("MPH", Label("val_speed_metric"));
	}

	[Fact]
	public void LaterPlayTakesSavedFuelAndUnitsWithoutPopup()
	{
		PlayerPrefs.SetInt("drivingpopup", 1);
		PlayerPrefs.SetInt("speed", 0);
		Level.SetFuel(0, 100);
		Do(Career);
		Assert.Null(Label("title"));
		Assert.Equal("KM/H", Label("val_speed_metric"));
		Assert.InRange(Object.FindObjectOfType<Vehicle>().current_fuel_left, 90, 99);
	}
}
