// Job 6: a typed plate (symbols stripped, 14 characters) is saved and shown in the menu, showroom and truck; an empty one is refused.
using UnityEngine;
using Xunit;

public class Job06_Plate : Play
{
	[Fact]
	public void PlateIsSavedAndShownOnShowroomAndTruck()
	{
		Do("wait 3", "type mInput [ff0000][-]", "type mInput");
		Assert.Equal("PLAYER", Label("mCarplate_label"));
		Assert.Equal("PLAYER", Object.FindObjectOfType<ShowroomVehicle>().numberplate_text.text);
		Do("type mInput TAXI [00ff00]42[-] LONDON CITY");
		Assert.Equal("TAXI 42 LONDON", Label("mCarplate_label"));
		Assert.Equal("TAXI 42 LONDON", PlayerPrefs.GetString("licenseplatetxt"));
		Assert.Equal("TAXI 42 LONDON", Object.FindObjectOfType<ShowroomVehicle>().numberplate_text.text);
		Do("click career", "wait 1", "click vehicle_selected", "wait 1", "click start_game", "wait 5");
		Assert.Equal("TAXI 42 LONDON", Object.FindObjectOfType<Vehicle>().nameplate_text.text);
	}
}
