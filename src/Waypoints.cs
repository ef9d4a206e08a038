/*
 * Unity component exposing max_cars, which defaults to 3, and three boolean flags.
 */
using UnityEngine;

public class Waypoints : MonoBehaviour {

	public int max_cars = 3;
	public bool closed;
	public bool Highway;
	public bool AllowTrucks;

}
