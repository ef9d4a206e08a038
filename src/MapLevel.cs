/*
 * Per-level settings: spawn points, starting hour and weather, XP thresholds for one to three
 * stars, and an exam flag.
 */
using UnityEngine;

public class MapLevel : MonoBehaviour 
{
	public Transform SpawnPoint;
	public float hour = 12f;
	public WeatherType weather;
	public enum WeatherType
	{
		Sunny,
		Foggy,
		Rainy,
		Snowy
	}

	public Transform[] multiplayer_spawnpoints;

	public int xp_3_stars = 10000;
	public int xp_2_stars = 7500;
	public int xp_1_stars = 3000;

	public bool exam = false;
}
