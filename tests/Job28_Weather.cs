// Job 28: free-ride weather from the menu with its effects, changed after 7 minutes of game time.
using UnityEngine;
using Xunit;

public class Job28_Weather : OnMap
{
	[Fact]
	public void FreeRideSnowChangesAfterSevenMinutes()
	{
		Begin("click free_ride", "wait 1", "click vehicle_selected", "wait 1", "click weather_snow", "click map0");
		Assert.Equal(3, Level.GetWeather());
		Assert.True(main.fx_snow.activeSelf && !main.fx_rain.activeSelf);
		Assert.Equal(100, main.snow_system.emissionRate);
		Time.timeScale = 50;
		Time.fixedDeltaTime = 0.5f;
		Do("wait 8");
		Assert.Equal(3, Level.GetWeather());
		Do("wait 1");
		Assert.Contains(Level.GetWeather(), new[] { 0, 2 });
		Assert.False(main.fx_snow.activeSelf);
		Assert.Equal(Level.GetWeather() == 2, main.fx_rain.activeSelf);
		Assert.Equal(Level.GetWeather() == 2 ? 100 : 0, main.rain_system.emissionRate);
	}
}
