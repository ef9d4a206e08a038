/*
 * Spawns pooled traffic cars along a single loop of waypoints, judging distance from a target
 * transform held in truck. Go reads the waypoints, limits and options, then does an initial pass
 * that fills the 15 to 50 unit band near the target. After that, MyUpdate runs about every 2
 * seconds using the configured distance band. Spawn raises totalCars, and AI_Car calls
 * DecreaseCars to lower it, so the count stays at or under maxCars.
 */
using PathologicalGames;
using System.Collections;
using UnityEngine;

public class AI_Traffic : MonoBehaviour
{
    public MainGameplay main;

    public GameObject waypointContainer;

    public GameObject truck;

    public Transform[] waypoints;

    /// <summary>
    /// Go replaces this with its argument and then may cap it by device range.
    /// </summary>
    int maxCars = 2;
    int totalCars;

    float minimumDistance = 200;
    float maximumDistance = 350;

    /// <summary>
    /// Holds up to three candidates and three recent waypoints for IsNotChoosen and IsNotLast.
    /// </summary>
    Transform[] possibleWaypoints;
    int[] pWNumber;
    int pCounter;

    Transform[] lastWaypoints;
    int lCounter;

    bool highway;
    bool main_menu;

    bool headlights_on;

    bool closedTrack = true;
    /// <summary>
    /// Must run before spawning, since waypoints, the target and the limits all come from here.
    /// allow_trucks is read from the container's Waypoints component.
    /// </summary>
    public void Go(MainGameplay m_main, GameObject m_waypointContainer, GameObject m_truck, float minDist, float maxDist, bool closed, bool hw, int mcars, bool mm, bool lights_on)
    {
        main = m_main;
        waypointContainer = m_waypointContainer;
        truck = m_truck;
        closedTrack = closed;

        GetWaypoints();

        possibleWaypoints = new Transform[3];
        lastWaypoints = new Transform[3];
        pWNumber = new int[3];

        minimumDistance = minDist;
        maximumDistance = maxDist;

        maxCars = mcars;
        main_menu = mm;

        headlights_on = lights_on;

        allow_trucks = waypointContainer.GetComponent<Waypoints>().AllowTrucks;

        // Device range 0 allows 1 car, ranges 1 and 2 allow 2; any other range keeps mcars.
        if (Level.GetDeviceRange() == 0)
        {
            maxCars = 1;
        }
        else if (Level.GetDeviceRange() == 1 || Level.GetDeviceRange() == 2)
        {
            maxCars = 2;
        }
        
        highway = hw;
        SpawnAroundPlayer();
    }

    /// <summary>
    /// Compares by position, and only among the first pCounter candidates.
    /// </summary>
    bool IsNotChoosen(Vector3 wayp)
    {
        bool status = true;
        if (pCounter > 0)
        {
            for (int i = 0; i < pCounter; i++)
            {
                if (wayp == possibleWaypoints[i].position)
                {
                    status = false;
                }
            }
        }

        return status;
    }

    /// <summary>
    /// Compares by reference across all three slots; empty slots never match a real waypoint.
    /// </summary>
    bool IsNotLast(Transform wayp)
    {
        bool status = true;

        for (int i = 0; i < lastWaypoints.Length; i++)
        {
            if (wayp == lastWaypoints[i])
            {
                status = false;
            }
        }

        return status;
    }

    float last_update;
    void LateUpdate()
    {
        if (Time.time - last_update > 2)
        {
            StartCoroutine(MyUpdate());
            last_update = Time.time;
        }
    }



    /// <summary>
    /// Runs once from Go to place cars close to the target.
    /// </summary>
    void SpawnAroundPlayer()
    {
        for (int i = 0; i < waypoints.Length && totalCars < maxCars; i++)
        {
            Transform t_actual_wp = waypoints[i];

            int next_index;

            if ((i + 1) <= (waypoints.Length - 1))
            {
                next_index = i + 1;
            }
            else
            {
                next_index = 0;
            }

            if (t_actual_wp != null && waypoints[next_index] != null)
            {
                float distance_truck_wp_1 = Vector3.Distance(truck.transform.position, t_actual_wp.position);
                float distance_truck_wp_2 = Vector3.Distance(truck.transform.position, waypoints[next_index].position);
               
                float dis_a;
                float dis_b;

                // A coin flip decides which way the car must be heading. With 0, the next waypoint
                // must be farther from the target than the current one, so the car moves away.
                // Otherwise the current one must be farther, so it approaches. Example: current
                // 30, next 35 passes only on 0, so cars appear both ways with equal chance.
                if (Random.Range(0,2) == 0)
                {
                    dis_a = distance_truck_wp_2;
                    dis_b = distance_truck_wp_1;
                    
                }
                else
                {
                    dis_a = distance_truck_wp_1;
                    dis_b = distance_truck_wp_2;
                }
              


                // Fixed 15 to 50 unit band for the initial fill, unlike the configurable band in
                // MyUpdate.
                if (distance_truck_wp_1 > 15 && distance_truck_wp_1 < 50 && dis_a > dis_b && !CheckSomethingNear(t_actual_wp))
                {
                    Spawn(t_actual_wp, next_index);
                }

            }


        }

    }

    

    /// <summary>
    /// Same scan as SpawnAroundPlayer, but it uses the configured band and skips the scan when the
    /// target is null.
    /// </summary>
    IEnumerator MyUpdate()
    {
        if (!MainGameplay.paused)
        {
            if (totalCars < maxCars)
            {
                for (int i = 0; i < waypoints.Length && totalCars < maxCars; i++)
                {
                    Transform t_actual_wp = waypoints[i];

                    int next_index;

                    if ((i + 1) <= (waypoints.Length - 1))
                    {
                        next_index = i + 1;
                    }
                    else
                    {
                        next_index = 0;
                    }

                    if (t_actual_wp != null && waypoints[next_index] != null && truck != null)
                    {
                        float distance_truck_wp_1 = Vector3.Distance(truck.transform.position, t_actual_wp.position);
                        float distance_truck_wp_2 = Vector3.Distance(truck.transform.position, waypoints[next_index].position);

                        float dis_a;
                        float dis_b;

                        if (Random.Range(0, 2) == 0)
                        {
                            dis_a = distance_truck_wp_2;
                            dis_b = distance_truck_wp_1;

                        }
                        else
                        {
                            dis_a = distance_truck_wp_1;
                            dis_b = distance_truck_wp_2;
                        }



                        if (distance_truck_wp_1 > minimumDistance && distance_truck_wp_1 < maximumDistance && dis_a > dis_b && !CheckSomethingNear(t_actual_wp))
                        {
                            Spawn(t_actual_wp, next_index);

                            
                        }

                    }


                }
            }
            

            yield return null;
        }
       
    }

    /// <summary>
    /// True if any collider tagged "Traffic" lies within 15 units of the waypoint, or 30 on a
    /// highway.
    /// </summary>
    bool CheckSomethingNear(Transform w)
    {
        bool found = false;
        float check_radius = 15;

        if (highway)
        {
            check_radius = 30;
        }

        Collider[] hitColliders = Physics.OverlapSphere(w.position, check_radius);

        for (int i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].tag == "Traffic")
            {
                found = true;
            }
        }

        return found;
    }

    public void DecreaseCars()
    {
        totalCars--;
    }

    bool allow_trucks = false;



    void Spawn(Transform pos, int next_waypoint)
    {
        if (pos == null)
        {
            return;
        }

        totalCars++;

        // Turns the waypoint toward the next one so the car spawns facing along the route.
        pos.LookAt(waypoints[next_waypoint]);

        int totalTypes = 13;

        if (allow_trucks)
        {
            totalTypes = 15;
        }

        if (Level.map == 1)
        {
            totalTypes = 20;
        }
      
      // This last assignment sets totalTypes to 6, so n ends up between 1 and 6 whatever the
      // earlier branches chose.
      totalTypes = 6;


        int n = Random.Range(1, totalTypes + 1);


        // The prefab name comes from n, and the car spawns 0.2 units above the waypoint with the
        // waypoint's rotation.
        GameObject clone = PoolManager.Pools["Traffic"].Spawn("traffic" + n.ToString(), new Vector3(pos.position.x, pos.position.y + 0.2f, pos.position.z), pos.rotation).gameObject;
        AI_Car ai = clone.GetComponent<AI_Car>();

        bool can_be_last = false;

        if (n>=10)
        {
            can_be_last = true;
        }

        ai.Initiate(this, closedTrack, waypoints, next_waypoint, truck.transform, highway, headlights_on, can_be_last);

        // On map 1, every car except type 15 has its reverser mirrored on the x axis.
        if (Level.map == 1 && n != 15)
        {
            ai.reverser.localScale = new Vector3(-1, 1, 1);
        }

    }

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

    void GetWaypoints()
    {
        waypoints = GetAllChildren(waypointContainer.transform);
    }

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

    /// <summary>
    /// Finds every AI_Car under the "Traffic" pool object and despawns it through KillMe.
    /// </summary>
    public void KillAllCars()
    {
      
        AI_Car[] cars = PoolManager.Pools["Traffic"].GetComponentsInChildren<AI_Car>();

        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].KillMe();
        }

        
    }

    /// <summary>
    /// Changes the spawn target and points every car under the pool at the new transform.
    /// </summary>
    public void ChangeTarget(Transform p)
    {
        truck = p.gameObject;

        AI_Car[] cars = PoolManager.Pools["Traffic"].GetComponentsInChildren<AI_Car>();

        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].player = p;
        }

    }
}
