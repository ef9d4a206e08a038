// Jobs 8-9: career maps (level lock) and start via the loading scene; free-ride weather and time in gameplay; the garage camera's controller flag.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Jobs08to09_Career : Play
{
	[Fact]
	public void CareerMapsLockByLevelAndStartOnChosenMap()
	{
		Do("wait 3", "click free_ride", "click weather_fog", "click weather_night", "click back", "wait 1", "click career", "wait 1", "click vehicle_selected", "wait 1");
		Assert.Equal("MAP 0", Label("career_map0"));
		Do("click map_next");
		Assert.Equal("5", Label("unlock_level_needed"));
		Assert.Equal("no start_game", Do("click start_game"));
		Do("click map_next");
		Assert.Equal("MAP 2", Label("career_map2"));
		Assert.Null(Label("unlock_level_needed"));
		Assert.Equal("no start_game", Do("click start_game"));
		Do("click map_next", "click back", "wait 1");
		Assert.Equal("GARAGE", Label("panel"));
		PlayerPrefs.SetInt("level", 5);
		Do("click vehicle_selected", "wait 1", "click map_prev", "click map_prev");
		Assert.Equal("MAP 1", Label("career_map1"));
		Assert.Null(Label("unlock_level_needed"));
		Do("click start_game");
		string seen = ",";
		for (int i = 0; i < 250; i++, Engine.Frame())
			if (!seen.EndsWith("," + SceneManager.GetActiveScene().name + ",")) seen += SceneManager.GetActiveScene().name + ",";
		Assert.Equal(",MainMenu,LoadGameplay,Gameplay,", seen);
		Assert.Equal("map1", Object.FindObjectOfType<Map>().name);
		Assert.Equal(0, Level.GetWeather());
		Assert.Equal(12f, Object.FindObjectOfType<TOD_Sky>().Cycle.Hour);
	}

	[Fact]
	public void FreeRideWeatherAndNightReachGameplay()
	{
		Do("wait 3", "click free_ride", "wait 1", "click vehicle_selected", "wait 1");
		Assert.Equal("FREE RIDE", Label("panel"));
		Do("click weather_rain", "click weather_snow", "click weather_night");
		MainMenu mm = Object.FindObjectOfType<MainMenu>();
		Assert.Equal(mm.selected_color, mm.weather_snow.defaultColor);
		Assert.Equal(mm.selected_color, mm.weather_night.defaultColor);
		Assert.Equal(Color.white, mm.weather_rain.defaultColor);
		Assert.Equal(Color.white, mm.weather_day.defaultColor);
		Do("click map2", "wait 5");
		Assert.Equal("map2", Object.FindObjectOfType<Map>().name);
		Assert.Equal((int)MapLevel.WeatherType.Snowy, Level.GetWeather());
		Assert.Equal(TOD_CloudType.Overcast, Object.FindObjectOfType<TOD_Weather>().Clouds);
		Assert.Equal(1f, Object.FindObjectOfType<TOD_Sky>().Cycle.Hour);
	}

	[Fact]
	public void GarageCameraTurnsWithController()
	{
		Engine.Reset();
		Engine.JoystickNames = new[] { "pad" };
		Host.Start();
		Do("wait 3", "click garage", "wait 1");
		FieldInfo x = typeof(CamTouchGarage).GetField("x", BindingFlags.NonPublic | BindingFlags.Instance);
		object cam = Object.FindObjectOfType<CamTouchGarage>(), before = x.GetValue(cam);
		Do("axis CamX 1", "wait 0.2");
		Assert.NotEqual(before, x.GetValue(cam));
	}
}
