/*
 * Drives one pooled pedestrian. It walks a spline path, pauses while something blocks the way
 * ahead, and returns itself to the pool when it is far from the player or unseen. On request it
 * waves for a taxi, walks into a vehicle, and later gets out. AI_Pedestrians spawns it from the
 * "Humans" pool and calls Initiate; KillMe hands it back and lowers that spawner's count. Callers
 * switch on the state flags (hit, go_to_wave_pos, waving_for_taxi, entering_car, exiting_car), and
 * LateUpdate reads them every frame to pick behaviour. Hit switches the body over to ragdoll
 * physics.
 */
using UnityEngine;
using SWS;
using PathologicalGames;

public class AI_Human : MonoBehaviour
{
    [HideInInspector]
    public MainGameplay main;
    /// <summary>
    /// Cleared by the path-walking Initiate and set by EnterCar.
    /// </summary>
    public bool been_taken;

    public Animator animator;
    public GameObject human;
    public SkinnedMeshRenderer mesh_renderer;
    public AI_Pedestrians traffic_script;
    public int sex;
    public splineMove path_script;
    /// <summary>
    /// LateUpdate does nothing beyond stopping a hit pedestrian's path while this is null.
    /// </summary>
    Transform player;

    /// <summary>
    /// True while the path is running, so the pause and resume branches each fire once per change
    /// rather than every frame.
    /// </summary>
    bool moving = true;
    bool obstacle;
    public Transform ray_F;
    /// <summary>
    /// Beyond this many units from the player, the periodic check in LateUpdate despawns the
    /// pedestrian regardless of visibility.
    /// </summary>
    float despawn_distance = 200;
    public LayerMask myLayerMask;
    public Collider main_collider;

    /// <summary>
    /// Master switch for LateUpdate; both Initiate overloads set it and KillMe clears it, so a
    /// pooled instance is idle until initiated again.
    /// </summary>
    bool go;
    /// <summary>
    /// Time of the last despawn check, which runs at most every 3 seconds.
    /// </summary>
    float lastTime;

    [HideInInspector]
    public bool hit;

    public Transform look_at_point;

    /// <summary>
    /// Local y of the arrow at initiation; the waving bob is added on top of it rather than
    /// accumulating.
    /// </summary>
    float init_arrow_pos;

    bool waving_for_taxi;


    public GameObject taxi_enter_point;
    public Transform arrow;

    /// <summary>
    /// EnterCar and ExitCar move the enter_path_0..5 transforms before following this path.
    /// </summary>
    public PathManager path_enter_car;
    bool entering_car;
    /// <summary>
    /// 0 while walking to the door, 1 while the enter animation plays, 2 for the single frame that
    /// seats the pedestrian.
    /// </summary>
    int enter_car_state;

    bool exiting_car;
    /// <summary>
    /// 0 waits for the exit animation and then walks, 1 walks to last_exitpoint, 2 is the exit
    /// animation with no walk (parameterless ExitCar).
    /// </summary>
    int exit_car_state;
    Vehicle vehicle;

    public Transform enter_path_0;
    public Transform enter_path_1;
    public Transform enter_path_2;
    public Transform enter_path_3;
    public Transform enter_path_4;
    public Transform enter_path_5;
    public Transform wave_pos;

    public Transform human_pos;
    public Transform entercar_finish_pos;

    /// <summary>
    /// End of the exit walk; getting within 0.1 units of it finishes exiting.
    /// </summary>
    Vector3 last_exitpoint;

    /// <summary>
    /// Starts with ragdoll physics off so the animator drives the body from the first frame.
    /// </summary>
    void Awake()
    {
        SetRagdoll(false);
        animator.enabled = true;
    }

    /// <summary>
    /// Called by AI_Pedestrians.Spawn right after the pool hands out this object. It resets the
    /// per-use flags, since pooled instances keep state from their last life.
    /// </summary>
    public void Initiate(AI_Pedestrians tScript, PathManager path, int curr_waypoint, bool closed, Transform m_player)
    {
        been_taken = false;
        traffic_script = tScript;
        player = m_player;

        // Replaces any splineMove left from a previous use with a fresh CatmullRom one.
        RecreateSplineScript(false);
        path_script.pathContainer = path;

        // Starts one waypoint behind the requested one, clamped at 0. For example, curr_waypoint 3
        // gives startPoint 2, while 0 stays 0.
        if (curr_waypoint > 0)
        {
            path_script.startPoint = curr_waypoint - 1;
        }
        else
        {
            path_script.startPoint = 0;
        }
        

        path_script.currentPoint = (path.GetWaypointIndex(curr_waypoint)) + 1;
        if (closed)
        {
            path_script.loopType = splineMove.LoopType.loop;
        }
        else
        {
            path_script.loopType = splineMove.LoopType.none;
        }
        // The loop type chosen from closed is in place when movement starts. Just after, closeLoop
        // and loop are set whatever closed was.
        path_script.StartMove();

        path_script.closeLoop = true;
        path_script.loopType = splineMove.LoopType.loop;


        SetRagdoll(false);
        
        animator.enabled = true;

        // Gives the 10 second grace period before off-screen despawning can apply.
        spawn_time = Time.time;

        init_arrow_pos = arrow.localPosition.y;

        taxi_enter_point.SetActive(false);

        // Integer Random.Range excludes the upper bound, so this picks walking0 to walking3.
        int n = Random.Range(0, 4);
        animator.CrossFade("walking" + n.ToString(), 0.1f);
        hit = false;

        entered_car = false;

        go = true;
    }

    /// <summary>
    /// Sets up a pedestrian placed for a special pickup. There is no path;
    /// waiting_for_special_pickup keeps it out of the despawn checks until KillMe.
    /// </summary>
    public void Initiate(Transform m_player)
    {
        waiting_for_special_pickup = true;
        init_arrow_pos = arrow.localPosition.y;
        player = m_player;
        taxi_enter_point.SetActive(false);

        SetRagdoll(false);
        animator.enabled = true;

        go = true;
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so the old component still exists for the
    /// rest of this frame next to the new one. linear selects straight segments, otherwise
    /// CatmullRom curves; speed is 1.5 with X rotation locked.
    /// </summary>
    void RecreateSplineScript(bool linear)
    {
        if (path_script != null)
        {
            Destroy(path_script);
        }

        path_script = gameObject.AddComponent<splineMove>();
        path_script.pathMode = DG.Tweening.PathMode.Full3D;
        
        
        if (linear)
        {
            path_script.pathType = DG.Tweening.PathType.Linear;
        }
        else
        {
            path_script.pathType = DG.Tweening.PathType.CatmullRom;
        }
        path_script.speed = 1.5f;
        path_script.lockRotation = DG.Tweening.AxisConstraint.X;
    }

    bool closedTrack = false;

    float last_update_resume_movement;
    bool resumed_movement;

    bool go_to_wave_pos;

    bool entered_car;

    public bool debug_obstacle;

    /// <summary>
    /// Once go is set and the game is not paused, the sections below run in order each frame: stop
    /// if hit, obstacle pause/resume, despawn check, walk to wave spot, waving, boarding, exiting.
    /// Each section is gated by its own flag.
    /// </summary>
    void LateUpdate ()
    {
        if (!MainGameplay.paused)
        {
            if (go)
            {
                // Stops the path on every frame after a hit; all other behaviour sits under the
                // !hit branch below.
                if (hit)
                {
                    if (path_script != null)
                    {
                        path_script.Stop();
                    }
                }

                if (player == null)
                {
                    return;
                }

                if (!hit)
                {
                    // Obstacle handling only applies to plain path walking, not while waving,
                    // boarding, heading to the wave spot or seated.
                    if (!waving_for_taxi && !entering_car && !go_to_wave_pos && !entered_car)
                    {
                        CheckInFront();

                        if (debug_obstacle)
                        {
                            Debug.Log("Obstacle: " + obstacle);
                        }

                            if (obstacle)
                        {
                            // Pauses once per blocked spell. The idle animation (idle0 to idle5)
                            // only plays within 120 units of the player; farther away, playback is
                            // just stopped.
                            if (moving)
                            {
                                resumed_movement = false;

                                if (path_script != null)
                                {
                                    path_script.Pause();
                                }

                                int n = Random.Range(0, 6);

                                if (Vector3.Distance(player.transform.position, transform.position) < 120)

                                {
          

                                    animator.CrossFade("idle" + n.ToString(), 0.1f);

                                }
                                else
                                {
                                    animator.StopPlayback();
                                }

                                    moving = false;
                            }

                        }
                        else
                        {
                            // Movement resumes only after the way has been clear for over a
                            // second. The first clear frame records the time, and any new obstacle
                            // resets resumed_movement, which restarts the wait. Example: clear
                            // from t=10.0, resume on the first frame after t=11.0.
                            if (!resumed_movement)
                            {
                                last_update_resume_movement = Time.time;
                                resumed_movement = true;
                            }
                            else
                            {
                                if (Time.time - last_update_resume_movement > 1)
                                {
                                    if (!moving)
                                    {
                                        // path_script is used here without a null check, unlike
                                        // the pause above.
                                        path_script.Resume();
                                        
                                        int n = Random.Range(0, 4);



                                        if (Vector3.Distance(player.transform.position, transform.position) < 120)

                                        {


                                            animator.CrossFade("walking" + n.ToString(), 0.01f);

                                        }
                                        else
                                        {
                                            animator.StopPlayback();
                                        }


                                            moving = true;

                                        
                                    }
                                }
                            }
                        }

                    }



                    

                    

                    // Every 3 seconds, unless waiting for a special pickup or waving. Beyond
                    // despawn_distance it is always removed. After 10 seconds alive, it is also
                    // removed when no camera renders it and it is more than 50 units away.
                    // Example: 60 units off-screen at 12 s is removed; 40 units is kept.
                    if (Time.time - lastTime > 3 && !waiting_for_special_pickup && !waving_for_taxi)
                    {
                        lastTime = Time.time;

                        if (Vector3.Distance(player.transform.position, transform.position) > despawn_distance)
                        {
                            KillMe();
                        }
                        else if (Time.time - spawn_time > 10)
                        {
                            if (!mesh_renderer.isVisible)
                            {
                                if (Vector3.Distance(player.transform.position, transform.position) > 50)
                                {
                                    KillMe();
                                }
                            }

                        }
                    }

                    if (go_to_wave_pos)
                    {
                     
                            
                    

                        // Translate moves along the local forward axis at 1 unit per second, so
                        // the path follows the facing being slerped toward wave_pos.
                        if (Vector3.Distance(transform.position, wave_pos.position) > 0.1f)
                        {
                            transform.Translate(Vector3.forward * Time.deltaTime);

                            Vector3 lookPos = wave_pos.position - transform.position;
                            lookPos.y = 0;
                            Quaternion rotation = Quaternion.LookRotation(lookPos);
                            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 3);
                        }
                        else
                        {
                            // Within 0.1 units it picks wave0 to wave2 and hands over to the
                            // waving state.
                            int n = Random.Range(0, 3);

                            animator.CrossFade("wave" + n.ToString(), 0.1f);
                            go_to_wave_pos = false;
                            waving_for_taxi = true;
                        }
                        
                    }


                    if (waving_for_taxi)
                    {
                        // PingPong bobs the arrow between init_arrow_pos and init_arrow_pos + 0.3.
                        arrow.localPosition = new Vector3(arrow.localPosition.x, init_arrow_pos + Mathf.PingPong(Time.time, 0.3f), arrow.localPosition.z);

                        Vector3 lookPos = look_at_point.position - transform.position;
                        lookPos.y = 0;
                        Quaternion rotation2 = Quaternion.LookRotation(lookPos);
                        transform.rotation = Quaternion.Slerp(transform.rotation, rotation2, Time.deltaTime * 3);

                        // Plays one call sound per waving spell; KillMe resets the flag.
                        // sounds_call_taxi needs at least one entry, because with none, index 0 is
                        // out of range.
                        if (!played_call_sound)
                        {
                            int v = Random.Range(0, sounds_call_taxi.Length);
                            sounds_call_taxi[v].Play();

                            played_call_sound = true;
                        }
                    }


                    if (entering_car)
                    {
                        if (enter_car_state == 0)
                        {
                            // The linear boarding path ends at the door point. Reaching it within
                            // 0.1 stops the path and snaps the model to the door's pose so the
                            // enter animation lines up.
                            if (Vector3.Distance(vehicle.human_enter_door_point2.position, transform.position) < 0.1f)
                            {
                                path_script.Stop();

                                vehicle.Door(1, 1);

                                human.transform.position = vehicle.human_enter_door_point2.position;
                                human.transform.rotation = vehicle.human_enter_door_point2.rotation;

                                animator.CrossFade("enter_car_r2", 0.01f);
                                enter_car_state = 1;
                            }
                        }
                        else if (enter_car_state == 1)
                        {
                            if (animator.GetCurrentAnimatorStateInfo(0).IsName("enter_car_r2"))
                            {
                                // normalizedTime above 1 means one full play of the clip.
                                // Parenting to the vehicle makes the pedestrian ride along with
                                // it.
                                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
                                {
                                    mesh_renderer.enabled = false;
                                    animator.CrossFade("sitting_car", 0);

                                    transform.parent = vehicle.transform;
                                    enter_car_state = 2;
                                }
                            }

                        }
                        else if (enter_car_state == 2)
                        {
                            // Runs on a later frame than the switch to sitting. It places the
                            // seated model, shows it again and tells the vehicle boarding is
                            // complete; entered_car keeps obstacle logic off while aboard.
                            human.transform.position = vehicle.human_enter_inside_point.position;
                            human.transform.rotation = vehicle.human_enter_inside_point.rotation;

                            mesh_renderer.enabled = true;
                            vehicle.PassengerFinishedEntering();
                            entered_car = true;
                            entering_car = false;
                        }
                    }

                    if (exiting_car)
                    {

                        if (exit_car_state == 0)
                        {
                            if (animator.GetCurrentAnimatorStateInfo(0).IsName("exit_car_r2"))
                            {
                                // Once the exit clip has played through, it builds a fresh
                                // non-looping CatmullRom path along the points ExitCar placed. It
                                // then unparents from the car and resets the model's local offset
                                // that boarding changed.
                                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
                                {
                                    vehicle.pass_is_exiting = false;

                                    moving = true;


                                    RecreateSplineScript(false);

                                    path_script.closeLoop = false;
                                    path_script.loopType = splineMove.LoopType.none;
                                    path_script.SetPath(path_enter_car);
                                    path_script.StartMove();

                                    animator.CrossFade("walking0", 0);

                                    transform.parent = null;

                                    human.transform.localPosition = Vector3.zero;
                                    human.transform.localRotation = Quaternion.identity;

                                    entered_car = false;

                                    exit_car_state = 1;
                                }
                            }
                        }

                        // This is a separate if, not an else, so the arrival check can run in the
                        // same frame that state 0 switches to 1.
                        if (exit_car_state == 1)
                        {
                            
                                if (Vector3.Distance(last_exitpoint, transform.position) < 0.1f)
                                    {
                                    animator.CrossFade("idle0", 0.01f);
                                    path_script.Stop();

                                    exiting_car = false;
                                }
                            
                        }

                        // The parameterless exit: once the clip finishes, it only idles and
                        // unparents, with no walk.
                        if (exit_car_state == 2)
                        {
                            if (animator.GetCurrentAnimatorStateInfo(0).IsName("exit_car_r2"))
                            {
                                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
                                {
                                    animator.CrossFade("idle0", 0);

                                    transform.parent = null;

                                    human.transform.localPosition = Vector3.zero;
                                    human.transform.localRotation = Quaternion.identity;

                                        exiting_car = false;
                                }
                            }
                        }

                    }
                }
                
            }
        
        }
        
    }
    
    /// <summary>
    /// Casts a 2-unit ray forward from ray_F against myLayerMask and stores the result in obstacle.
    /// The drawn ray only appears in the editor's scene view.
    /// </summary>
    void CheckInFront()
    {
        Vector3 fwd = ray_F.TransformDirection(Vector3.forward);

        if (Physics.Raycast(ray_F.position, fwd, 2, myLayerMask))
        {
            obstacle = true;
        }
        else
        {
            obstacle = false;
        }

       

        Debug.DrawRay(ray_F.position, fwd * 2, Color.green);
        
    }

    float spawn_time;

    public AudioSource[] sounds_call_taxi;

    bool played_call_sound = false;

    /// <summary>
    /// Starts boarding. sel_coll picks the route around the vehicle through its help points. Values
    /// 0, 1 and -1 go straight; 2 and 3 pass points 3 then 2; 4 passes points 0 then 1; 5 goes
    /// straight then point 1. Any other value leaves enter_path_1 and enter_path_2 where they were.
    /// Values 2 to 4 need at least four help points.
    /// </summary>
    public void EnterCar(Vehicle veh, int sel_coll)
    {
        Debug.Log("进车");

        been_taken = true;
        enter_car_state = 0;

        main_collider.enabled = false;
        waving_for_taxi = false;

        go_to_wave_pos = false;

        taxi_enter_point.SetActive(false);

        vehicle = veh;

        // The path's first point is the current position, so the walk begins exactly where the
        // pedestrian stands.
        enter_path_0.position = transform.position;
        entering_car = true;
        if (sel_coll == 0 || sel_coll == 1 || sel_coll == -1)
        {
            enter_path_1.position = transform.position;
            enter_path_2.position = transform.position;
        }
        else if (sel_coll == 2 || sel_coll == 3)
        {
            enter_path_1.position = vehicle.human_help_points[3].position;
            enter_path_2.position = vehicle.human_help_points[2].position;
        }
        else if (sel_coll == 4)
        {
            enter_path_1.position = vehicle.human_help_points[0].position;
            enter_path_2.position = vehicle.human_help_points[1].position;
        }
        else if (sel_coll == 5)
        {
            enter_path_1.position = transform.position;
            enter_path_2.position = vehicle.human_help_points[1].position;
        }

        enter_path_3.position = vehicle.human_enter_door_point.position;
        enter_path_4.position = vehicle.human_enter_door_point2.position;

        enter_path_5.position = vehicle.human_enter_inside_point.position;

        // Linear mode makes the walk go in straight segments between the placed points; the
        // non-looping settings are applied after StartMove.
        RecreateSplineScript(true);
        path_script.SetPath(path_enter_car);
        path_script.StartMove();
        path_script.closeLoop = false;
        path_script.pathType = DG.Tweening.PathType.Linear;
        path_script.loopType = splineMove.LoopType.none;

        animator.CrossFade("walking0", 0.01f);
       
    }

    /// <summary>
    /// Starts exiting at a finish point. Points 1 to 4 all collapse onto exitpoint_0, so the later
    /// walk goes from the current spot to that one point. The walk itself waits in LateUpdate until
    /// the exit animation ends. The finish point is switched off and the model is lowered 0.12
    /// units before the animation.
    /// </summary>
    public void ExitCar(FinishPoint finish_point)
    {
        exit_car_state = 0;
        exiting_car = true;

        enter_path_0.position = transform.position;
        enter_path_1.position = finish_point.exitpoint_0.position;
        enter_path_2.position = finish_point.exitpoint_0.position;
        enter_path_3.position = finish_point.exitpoint_0.position;
        enter_path_4.position = finish_point.exitpoint_0.position;


        last_exitpoint = finish_point.exitpoint_0.position;

        finish_point.gameObject.SetActive(false);

        human.transform.position = new Vector3(human.transform.position.x, human.transform.position.y - 0.12f, human.transform.position.z);

        path_script.pathType = DG.Tweening.PathType.CatmullRom;

        animator.CrossFade("exit_car_r2", 0.01f);
    }

    /// <summary>
    /// Exit without a walk: state 2 just plays the exit animation and unparents in LateUpdate.
    /// </summary>
    public void ExitCar()
    {
        exit_car_state = 2;

        enter_path_0.position = transform.position;
        animator.CrossFade("exit_car_r2", 0.01f);

        exiting_car = true;
    }

    bool waiting_for_special_pickup;

    /// <summary>
    /// Pauses the path and detaches wave_pos, then places it one unit to the pedestrian's right so
    /// it stays fixed while the pedestrian moves. need_to_move_to_wavepos chooses between walking
    /// there first and waving on the spot.
    /// </summary>
    public void WaveTaxi(Transform t, bool need_to_move_to_wavepos)
    {
        look_at_point = t;
        if (path_script!=null)
        {
            path_script.Pause();
        }

        wave_pos.parent = null;
        wave_pos.position = transform.position + transform.right;

        moving = false;

        taxi_enter_point.SetActive(true);


        if (need_to_move_to_wavepos)
        {
            go_to_wave_pos = true;
        }
        else
        {
            waving_for_taxi = true;
        }
    }

    /// <summary>
    /// Goes back to path walking with a random walking0 to walking3 animation. It does not clear
    /// go_to_wave_pos or played_call_sound.
    /// </summary>
    public void StopWavingAndContinuePath()
    {
        waving_for_taxi = false;
        if (path_script != null)
        {
            path_script.Resume();
        }

        int n = Random.Range(0, 4);
        animator.CrossFade("walking" + n.ToString(), 0.1f);
        moving = true;

        

        taxi_enter_point.SetActive(false);
    }

    /// <summary>
    /// If waving, it removes the minimap line through the spawner's MainGameplay and through main,
    /// and hides the tablet. It then turns the animator off and the ragdoll on so physics takes
    /// over the body. Setting hit makes LateUpdate stop the path from now on.
    /// </summary>
    public void Hit()
    {
        if (waving_for_taxi)
        {
            if (traffic_script != null)
            {
                traffic_script.main.minimap.DestroyLine();
            }

            if (main != null)
            {
                if (main.tablet_shown)
                {
                    main.tablet_shown = false;
                }
                main.minimap.DestroyLine();
            }
            
        }
        
        animator.StopPlayback();
        animator.enabled = false;
        main_collider.enabled = false;

        SetRagdoll(true);

        if (path_script != null)
        {
            path_script.Stop();
        }

        waving_for_taxi = false;

        if (traffic_script!=null)
        {
            traffic_script.main.passenger_waving = false;
        }

        arrow.gameObject.SetActive(false);
        

        hit = true;
    }

    /// <summary>
    /// Resets the per-use flags and lowers the spawner's count, then destroys the spline component
    /// and returns the object to the "Humans" pool. traffic_script is only set by the path-walking
    /// Initiate.
    /// </summary>
    public void KillMe()
    {
        waiting_for_special_pickup = false;
        played_call_sound = false;
        waving_for_taxi = false;

        animator.StopPlayback();
        if (path_script != null)
        {
            path_script.Stop();
        }

        traffic_script.DecreaseHumans();
        hit = false;

        go = false;

        Destroy(path_script);

        PoolManager.Pools["Humans"].Despawn(transform);
    }


    /// <summary>
    /// on enables every collider under human and makes its rigidbodies non-kinematic, and disables
    /// main_collider; false does the reverse.
    /// </summary>
    public void SetRagdoll(bool on)
    {

        Collider[] ragCols = human.GetComponentsInChildren<Collider>();

        for (int i = 0; i < ragCols.Length; i++)
        {
            ragCols[i].enabled = on;
        }

        on = !on;

        main_collider.enabled = on;

        Rigidbody[] bodies = human.GetComponentsInChildren<Rigidbody>();

        for (int i = 0; i < bodies.Length; i++)
        {
            bodies[i].isKinematic = on;
        }
    }
}
