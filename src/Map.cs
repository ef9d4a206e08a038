/*
 * Scene references for one map: spawn point, waypoint sets, finish and pickup points, and a
 * highway flag.
 */
using UnityEngine;


public class Map : MonoBehaviour 
{
	public Transform spawn_point;
	public Waypoints[] waypoints;
	public Waypoints[] bike_waypoints;
	public Waypoints[] humans_waypoints;
	public FinishPoint[] finish_points;
	public Transform[] pickup_points;
	public bool isHighway = false;
}
