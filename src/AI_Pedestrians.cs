/*
 * Keeps a population of pooled pedestrians on a set of waypoint paths around the player. Go stores
 * the paths and limits and turns each container's children into a waypoint array. About every 2
 * seconds MyUpdate scans each path and spawns at waypoints within the distance band from the
 * player, skipping waypoints with another human nearby. Spawn raises totalHumans, and
 * AI_Human.KillMe lowers it through DecreaseHumans, which keeps the total under maxHumans.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using System.Collections;
using SWS;

public class AI_Pedestrians : MonoBehaviour
{
    public MainGameplay main;

    public List<PathManager> list_path_script;

    public List<GameObject> list_waypointContainer;

    /// <summary>
    /// Built by GetWaypoints in the same order as list_waypointContainer; the same index is used
    /// into list_path_script and list_closedPath.
    /// </summary>
    public List<Transform[]> list_waypoints;

    public List<bool> list_closedPath;

    public GameObject player;

    float minimumDistance;
    float maximumDistance;
    int maxHumans;

    int totalHumans;

    float last_update;

    /// <summary>
    /// Waypoint index of the latest spawn. It is shared by all paths, so that index is skipped on
    /// every path until another spawn replaces it.
    /// </summary>
    int last_wp = -1;

    /// <summary>
    /// Stores all settings and builds list_waypoints. Until it runs, maxHumans is 0 and MyUpdate
    /// spawns nothing.
    /// </summary>
    public void Go(MainGameplay m_main, List<PathManager> m_list_path_script, List<GameObject> m_list_waypointContainer, GameObject m_player, float minDist, float maxDist, List<bool> m_list_closedPath, int mhumans)
    {
        main = m_main;
        list_path_script = m_list_path_script;
        list_waypointContainer = m_list_waypointContainer;
        player = m_player;
        list_closedPath = m_list_closedPath;
        minimumDistance = minDist;
        maximumDistance = maxDist;
        maxHumans = mhumans;

        list_waypoints = new List<Transform[]>();

        GetWaypoints();

        SpawnAroundPlayer();
    }

    /// <summary>
    /// Throttles spawning to one pass about every 2 seconds.
    /// </summary>
    void LateUpdate()
    {
        if (Time.time - last_update > 2)
        {
            StartCoroutine(MyUpdate());
            last_update = Time.time;
        }
    }

    void SpawnAroundPlayer()
    {
    }

    /// <summary>
    /// The whole pass runs right away up to the single yield. i counts paths so Spawn can find the
    /// matching PathManager.
    /// </summary>
    IEnumerator MyUpdate()
    {
        if (!MainGameplay.paused)
        {
            if (totalHumans < maxHumans)
            {
                int i = 0;
                foreach (Transform[] path in list_waypoints)
                {

                    // max limits each path to 3 spawns per pass, and the loop also stops once
                    // totalHumans reaches maxHumans.
                    for (int v = 0, max = 0; v < path.Length && totalHumans < maxHumans && max < 3; v++)
                    {
                        Transform t_actual_wp = path[v];

                        int next_index;

                        // Wraps to the first waypoint after the last one. For a 5-waypoint path,
                        // v=4 gives next_index 0.
                        if ((v + 1) <= (path.Length - 1))
                        {
                            next_index = v + 1;
                        }
                        else
                        {
                            next_index = 0;
                        }

                        if (t_actual_wp != null && path[next_index] != null && player != null)
                        {
                            if (v != last_wp)
                            {
                                float distance_player_wp_1 = Vector3.Distance(player.transform.position, t_actual_wp.position);

                                // A waypoint qualifies only if it lies strictly between the
                                // minimum and maximum distance from the player and no human is
                                // close to it.
                                if (distance_player_wp_1 > minimumDistance && distance_player_wp_1 < maximumDistance && !CheckSomethingNear(t_actual_wp))
                                {
                                    last_wp = v;

                                    max++;

                                    Spawn(i, t_actual_wp, next_index, path[next_index]);
                                }
                            }
                            
                        }

                    }

                    i++;

                }
            }

            yield return null;
        }
    }

    /// <summary>
    /// True if any collider tagged "human" lies within 20 units of the waypoint, on any layer.
    /// </summary>
    bool CheckSomethingNear(Transform w)
    {
        bool found = false;
        float check_radius = 20;

        Collider[] hitColliders = Physics.OverlapSphere(w.position, check_radius);

        for (int i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].tag == "human")
            {
                found = true;
            }
        }

        return found;
    }

    public void DecreaseHumans()
    {
        totalHumans--;
    }

    void Spawn(int pathscript_index, Transform pos, int next_waypoint, Transform t_next_waypoint)
    {
        if (pos == null )
        {
            return;
        }

        // The counter rises before the pool spawn, matching the DecreaseHumans call in KillMe.
        totalHumans++;

        // Turns the waypoint itself toward the next one so the spawned human starts facing along
        // the path.
        pos.LookAt(t_next_waypoint);


        int totalTypes = 7;
        
        // Picks prefabs human1 to human7, since the integer upper bound is exclusive; the spawn is
        // raised 0.2 units above the waypoint.
        int n = Random.Range(1 , totalTypes + 1);

        GameObject clone = PoolManager.Pools["Humans"].Spawn("human" + n.ToString(), new Vector3(pos.position.x, pos.position.y + 0.2f, pos.position.z), pos.rotation).gameObject;

        AI_Human ai = clone.GetComponent<AI_Human>();
        ai.Initiate(this, list_path_script[pathscript_index], next_waypoint, list_closedPath[pathscript_index], player.transform);
    }

    /// <summary>
    /// Returns a reversed copy, for example [a, b, c] becomes [c, b, a]; the input array is not
    /// changed.
    /// </summary>
    public Transform[] InvertWaypoints(Transform[] w)
    {
        Transform[] inverted = new Transform[w.Length];

        int counter = 0;
        for (int i = w.Length - 1; i >= 0; i--)
        {
            inverted[counter] = w[i];
            counter++;
        }

        return inverted;
    }

    /// <summary>
    /// Collects the direct children in hierarchy order; grandchildren are not included.
    /// </summary>
    Transform[] GetAllChildren(Transform t)
    {
        Transform[] children = new Transform[t.childCount];
        int i = 0;
        foreach (Transform z in t)
        {
            children[i++] = z;
        }

        return children;
    }

    void GetWaypoints()
    {
        foreach (var wp in list_waypointContainer)
        {
            list_waypoints.Add(GetAllChildren(wp.transform));
        }
    }
}
