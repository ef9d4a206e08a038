/*
 * Keeps pooled bike riders appearing along a waypoint route near the player. Go must run first: it
 * copies the settings and takes the container's children, in child order, as waypoints. Until then
 * player is null, so LateUpdate returns at once. LateUpdate runs at most every two seconds and
 * spawns a bike at each waypoint that lies strictly between the two distances from the player and
 * has no "Bike" collider within 15 units, until maxBikes are counted. Spawn raises the count and
 * DecreaseBikes lowers it.
 */
using PathologicalGames;
using UnityEngine;

public class AI_BikeTraffic : MonoBehaviour
{
	public MainGameplay main;
	public Transform[] waypoints;
	private GameObject player;
	private float minimumDistance;
	private float maximumDistance;
	private bool closedTrack;
	private int maxBikes;
	private int totalBikes;
	private float last_update;

	public void Go(MainGameplay m_main, GameObject m_waypointContainer, GameObject m_player, float minDist, float maxDist, bool closed, int mbikes)
	{
		main = m_main;
		player = m_player;
		minimumDistance = minDist;
		maximumDistance = maxDist;
		closedTrack = closed;
		maxBikes = mbikes;
		waypoints = new Transform[m_waypointContainer.transform.childCount];
		int i = 0;
		foreach (Transform z in m_waypointContainer.transform)
		{
			waypoints[i++] = z;
		}
	}

	void LateUpdate()
	{
		if (MainGameplay.paused || player == null || Time.time - last_update < 2)
		{
			return;
		}
		last_update = Time.time;
		// An open route has no waypoint after its last one to ride towards.
		for (int i = 0; i < waypoints.Length - (closedTrack ? 0 : 1) && totalBikes < maxBikes; i++)
		{
			// On an open route the loop ends before the last waypoint, so only closed routes wrap;
			// with 5 waypoints, i = 4 gives 0.
			int next_index = (i + 1) % waypoints.Length;
			float distance = Vector3.Distance(player.transform.position, waypoints[i].position);
			if (distance > minimumDistance && distance < maximumDistance && !CheckSomethingNear(waypoints[i]))
			{
				Spawn(waypoints[i], next_index);
			}
		}
	}

	bool CheckSomethingNear(Transform w)
	{
		Collider[] hitColliders = Physics.OverlapSphere(w.position, 15);
		for (int i = 0; i < hitColliders.Length; i++)
		{
			if (hitColliders[i].tag == "Bike")
			{
				return true;
			}
		}
		return false;
	}

	public void DecreaseBikes()
	{
		totalBikes--;
	}

	void Spawn(Transform pos, int next_waypoint)
	{
		totalBikes++;
		Quaternion rot = Quaternion.LookRotation(waypoints[next_waypoint].position - pos.position);
		// The bike starts 0.2 units above the waypoint, facing the next one.
		Transform clone = PoolManager.Pools["Traffic"].Spawn("bike", new Vector3(pos.position.x, pos.position.y + 0.2f, pos.position.z), rot);
		clone.GetComponent<BikeRider>().Initiate(this, closedTrack, waypoints, next_waypoint, player.transform);
	}
}
