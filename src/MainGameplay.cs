/*
 * Runs one taxi-driving session. It loads the chosen map scene on top of the current one, spawns
 * the player vehicle, starts AI traffic and pedestrians, then runs the dashboard, input, weather,
 * fuel and passenger-ride loop every frame. Init and Init2 run once and end by setting go, which
 * gates all per-frame work in LateUpdate; Update only reads keyboard and gamepad input. A ride
 * passes from WaveForTaxi or the tablet offer to a waving pedestrian, then a random finish point,
 * EnteredFinish and finally WinFail, which pays out, saves progress through Level and SaveGame,
 * and resets the ride flags. Most delays compare Time.time against a last_update_* stamp rather
 * than using coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class MainGameplay : MonoBehaviour
{
    /// <summary>
    /// XP already added to Level's stored total. WinFail adds only the part of curr_xp above this
    /// value, and both Pause and WinFail raise it to curr_xp, so the same XP is never credited
    /// twice.
    /// </summary>
    public int tempp;
    public GameObject highLight;
    public GameObject lowLight;
    public GameObject offLight;
    //Dashboard
    //UI
    public GameObject rightBlinker1;
    public GameObject leftBlinker1;

    //debug stuff
    public bool testmode;
	public int testmode_veh;
	public int testmode_cat;

	//Controllers & Scripts
    [HideInInspector]public bool go;
	public MainLoader mainLoader;
	public CameraController main_camera;
	public VehicleController vController;
	public Vehicle vehicle;
    GameObject tempVehicle;
    GameObject tempMap;
    GameObject tempLevel;
    [HideInInspector]public Transform spawnPos;
    public Gameplay_GPGS multiplayer_gpgs;
	public Popup popup;
    private SoundController soundController;
    public Minimap minimap;
    private Color temp_ambient_color;
    bool set_initial_gear;
    public Light sun_light;
    public Transform sky_transform;
    public TOD_Sky sky_script;
    public Light sky_light;
    public TOD_Weather weather_script;

    public Skidmarks skidmarks;

    public HShifter hShifter;

    public Map map;

    List<AI_Traffic> traffic_scripts;

    //Game vars
    public static bool controller_connected;
	[HideInInspector]public bool photomode;
	/// <summary>
	/// Static pause flag. Update flips it on Escape or the Pause button and passes the new value to
	/// Pause, which refuses the change while a ride result is on screen.
	/// </summary>
	public static bool paused;
    public FlyPanel Panel_Dashboard;
    public FlyPanel Panel_ControllerMapping;
    public FlyPanel Panel_Left;
	public FlyPanel Panel_Right;
	public FlyPanel Panel_Pause;
	public FlyPanel[] Panels_Tutorial;
	public FlyPanel Panel_DrivingMode;
	public FlyPanel Panel_LevelComplete;
    public FlyPanel Panel_Exam;
    public FlyPanel Panel_OutOfFuel;
    public FlyPanel Panel_Fuel_0;
    public FlyPanel Panel_Fuel_1;
    public FlyPanel Panel_Fuel_Wait;
    public FlyPanel Panel_Tablet;
    public FlyPanel Panel_MpStats;
    public UIWidget transition;
	public UIWidget transition2;
	bool fade_to_transparent;
	bool fade_to_black;

	//UI
    public GameObject btn_steer_left;
    public GameObject btn_steer_right;
    public TouchSteeringWheel steering_wheel;
    public GameObject automatic_gearbox;
    public GameObject manual_gearbox;
    public GameObject hshifter_gearbox;
    public GameObject btn_clutch;
    /// <summary>
    /// 0 is automatic, 1 is sequential manual with auto clutch, and 2 is the H-shifter with a
    /// manual clutch. SetGUISteering sets it, and LateUpdate reads it every frame to configure the
    /// drivetrain and choose which gear label to write.
    /// </summary>
    int transmission_mode;
    /// <summary>
    /// When true, LateUpdate slides the automatic gearbox knob to its top position and forces the
    /// drivetrain back into gear 0 whenever it leaves reverse.
    /// </summary>
    [HideInInspector]public bool gear_reverse;
    public Transform auto_gearbox_knob;
    public Transform auto_gearbox_top_pos;
    public Transform auto_gearbox_down_pos;
    public GameObject dashboard;
    public GameObject dashboard_hidden;
    public Transform rpm_needle;
    public UILabel val_speed_metric;
    public UILabel val_gear;
    public UILabel val_gear_man;
    public UISprite blink_left;
    public UISprite blink_right;
    public Transform headlights_indicator;
    public UISprite hazards;
    public UILabel val_reward;
    public UILabel val_ride_time;
    public UILabel val_speed;
    public UILabel val_finish_xp;
    public UILabel val_finish_time;
    public GameObject btn_start_stop;
    public GameObject btn_sharefb;
    public GameObject btn_sharegoogle;
    public GameObject btn_sportmode;
    public UILabel winfail_title;
    public GameObject txt_received_coins;
    public GameObject btn_handbrake;
    public UIProgressBar fuel_progress;
    public UISprite fuel_pump;
    public UIProgressBar pass_mood;
    public UILabel val_refill_cost;
    public UILabel val_timer;
    public UILabel val_curr_fare;
    public UILabel val_ontime_bonus;
    public UILabel val_mood_bonus;
    public GameObject btn_mpstats;

    public GameObject container_normalpedals;
    public GameObject container_sliderpedals;
    public GameObject container_normalpedals2;
    public GameObject container_sliderpedals2;
	public UILabel val_curr_earnings;
	public UILabel val_carried_people;
	public UILabel val_tot_money;
	public UILabel val_curr_xp;

    public UISlider slider_gas;
    public UISlider slider_brake;
    public UISlider slider_clutch;
	//Stuff for this level
	[HideInInspector]public int weather;
	bool isRaining;
	bool isSnowing;
    float last_update_random_weather;
	public GameObject fx_rain;
    public ParticleSystem rain_system;
    public GameObject fx_snow;
    public ParticleSystem snow_system;
    public AudioSource rain_sound;

    float last_update_rearcams_color;

	//privates
	float initial_last_update;
	bool hide_transition_init;
	bool doneOnce;
	bool disable_fog;
    [HideInInspector]public bool engine_on;
    bool ignited_engine;
    float engine_last_update;

    bool sky_updated;

    float last_update_playedsecs;
    int total_played_seconds;
    float saved_distance_km;

    System.DateTime start_game_time;
    bool paused_once;
    bool pressed_blink;
    bool pressed_ehz;
    /// <summary>
    /// Cycles 0, 1, 2 through HeadlightsPhase. StartStopEngine resets it to 0 when the engine
    /// stops, so the next press starts again at phase 1.
    /// </summary>
    int headlights_phase;
    public GameObject led_engine_on;
    public GameObject led_engine_off;
    public GameObject led_cruisecontrol_on;
    public GameObject led_cruisecontrol_off;
    float last_update_fwgear;
    bool fwgearset;
    float last_update_finish;
    float last_update_swheel;
    bool enteredfinish;
    bool show_winfail;
    [HideInInspector]public int curr_tut;
    bool swheel_set;
    bool show_fullad;
    float last_update_showfullad;
    float last_update_wf;
    bool headlights_set_when_night;

    //fuel station
    int current_point_id;
    bool refilling;
    int refill_cost;

    //passenger
    float last_update_check_out_path;
    bool out_of_path;
    bool fail_if_stop;
    [HideInInspector]public float last_update_started_waving;
    [HideInInspector]public bool tablet_shown;
    bool find_pickup_pos;
    [HideInInspector]public bool can_show_tablet;
    float last_update_showtablet;
    AI_Human selected_human;
    public Transform pointing_arrow;
    float last_update_speeding;
    /// <summary>
    /// Index into map.finish_points of the current drop-off, or -1 when there is none. The arrow
    /// and finish logic check for -1 before indexing.
    /// </summary>
    [HideInInspector]public int active_finish_point = -1;
    [HideInInspector]public bool search_finish_point;
    bool show_arrow_to_finish;
    bool play_random_human_sound;
    float last_update_rndsoundhuman;
    /// <summary>
    /// Snapshot of every AI_Human under the "Humans" pool, taken by WaveForTaxi and scanned by
    /// LateUpdate for a free pedestrian to wave.
    /// </summary>
    public AI_Human[] current_humans;
    bool search_random_human;
    int qty;
    float currentAverageFPS;
    private int frameCount;
    private float dt;
    private float fps;
    private float updateRate = 4f;
    private float last_update_devicerange_fps;
    bool done_fps_test;

    //pedestrians
    private float last_update_search_waving_pass;
    public AI_Pedestrians pedestrians;

    [HideInInspector]public bool passenger_onboard;
    [HideInInspector]public bool passenger_waving;
    [HideInInspector]public bool park_in_reverse;
    float last_update_speedlimit;
    [HideInInspector]public int curr_speed_limit = 50;
    [HideInInspector]public float acceleration_factor = 1f;
    float init_hp;
    float init_torque;
    [HideInInspector]public float init_gearup_rpm;
    float init_geardown_rpm;
    float init_shift_time;
    public bool sport_mode;
    public GameObject led_sport_on;
    public GameObject led_sport_off;
    /// <summary>
    /// Passenger mood from 0 to 1, starting at 1. DecreaseMood lowers it, the on-screen bar eases
    /// toward it, and WinFail pays 250 times it as a bonus before resetting it to 1.
    /// </summary>
    float mood_pass_value = 1f;

    //Money & Experience
    [HideInInspector]public int curr_xp;
    [HideInInspector]public int curr_money;
    [HideInInspector]public int carried_people;

    int tot_mistakes;
    bool win_or_fail;
    [HideInInspector]public int curr_reward;
    /// <summary>
    /// Fare meter state. fare_dist is the vehicle distance scaled by 0.15, and one coin is added
    /// each time it passes last_fare_add by more than 1.
    /// </summary>
    float fare_dist;
    float last_fare_add;

    float last_update_timer;
    float last_update_refilling;
    /// <summary>
    /// timer_seconds counts down the time left to reach the drop-off, set by
    /// ActivateRandomFinishPoint. tot_seconds counts the ride's elapsed seconds for the result
    /// screen.
    /// </summary>
    int timer_seconds;
    int tot_seconds;

    //sounds
    public AudioSource fuel_refill_audio;
	public AudioSource level_complete;
    public AudioSource level_failed;
    public AudioSource sound_private_ride_eng;
    public AudioSource[] male_sounds;
    public AudioSource[] female_sounds;

    [HideInInspector]public Color color_green = Color.green;
    [HideInInspector]public Color color_white = Color.white;
    [HideInInspector]public Color color_red = Color.red;

    void Awake()
	{
        // Starts at the saved volume, but Init mutes it almost at once. LateUpdate restores it 0.5
        // seconds after Init2 finishes.
        AudioListener.volume = Level.GetVolume();
        Debug.Log("加了一句声音代码,并把所有当前类里的audiolistener赋值为1f的全部改成这个");
        last_update_random_weather = Time.time;
        // Both fade overlays start active so the scene is hidden while the map loads.
        // FadeIn/FadeOuter later remove them.
        transition.gameObject.SetActive(true);
        transition2.gameObject.SetActive(true);
        search_finish_point = false;
        // Init runs until its first yield, the scene load, and then returns. The category set
        // below is therefore already in place when Init resumes and reads it in
        // LoadSteeringWheelTexture and Init2.
        StartCoroutine(Init());
		if (testmode)
		{
			Level.SetVehicle(testmode_veh);
			Level.SetCategory(testmode_cat);
		}
		Level.SetCategory(0);
	}
	IEnumerator Init()
	{
        paused = false;
		// Kept silent until LateUpdate's one-time step, so loading and spawning make no audible
		// noise.
		AudioListener.volume = 0f;
        // Culling distances, fog and physics step are set before the map loads, so the first
        // rendered frames already use the device tier.
        DeviceRange();
        // Map ids are offset by 4 to get the scene build index. For example, map 2 loads build
        // index 6. The offset is undone right after the load so Level.map keeps its plain id.
        Level.map += 4;
        Debug.Log("每个场景号加4,作为加载时的索引号");

        if (Level.multiplayer == 0)
		{
            AsyncOperation loadLevel = SceneManager.LoadSceneAsync(Level.map, LoadSceneMode.Additive);
            yield return loadLevel;
            // The loaded scene must contain a root object named exactly like the scene. Its Map
            // component supplies the spawn point, waypoints, pickup and finish points.
            tempMap = GameObject.Find(SceneManager.GetSceneByBuildIndex(Level.map).name);
            btn_mpstats.SetActive(false);
        }
		else if (Level.multiplayer == 1)
		{
            AsyncOperation loadLevel = SceneManager.LoadSceneAsync(Level.map, LoadSceneMode.Additive);
            yield return loadLevel;
            tempMap = GameObject.Find(SceneManager.GetSceneByBuildIndex(Level.map).name);
            btn_mpstats.SetActive(false);
        }
        Level.map -= 4;
        map = tempMap.GetComponent<Map>();
        spawnPos = map.spawn_point;

        // Every finish point starts hidden, so only the one chosen by ActivateRandomFinishPoint is
        // visible and can be driven into.
        for(int e = 0; e < map.finish_points.Length; e++)
        {
            map.finish_points[e].gameObject.SetActive(false);
        }

        //Set up players (the taxi and the network players when multiplayer on)
        if (Level.multiplayer == 1)
        {
            multiplayer_gpgs.SetupPlayers(GameObject.Find("MP_Players"));
        }

		if (Level.multiplayer == 0)
		{
            // Vehicle prefabs are loaded by id. For example, vehicle 3 loads "Vehicles/car3" from
            // Resources at the map's spawn point.
            tempVehicle = (GameObject)Instantiate(Resources.Load("Vehicles/car" + Level.GetVehicle()), spawnPos.position, spawnPos.rotation);
            vehicle = tempVehicle.GetComponent<Vehicle>();
            // A stored fuel of -1 means nothing was saved for this vehicle yet, so the tank starts
            // full. Otherwise the saved level is restored.
            if(Level.GetFuel(Level.GetVehicle()) == -1f)
            {
                vehicle.current_fuel_left = vehicle.fuel_tank_capacity;
            }
            else
            {
                vehicle.current_fuel_left = Level.GetFuel(Level.GetVehicle());
            }
        }
        else
        {
            tempVehicle = (GameObject)Instantiate(Resources.Load("Vehicles/car" + Level.GetVehicle()), spawnPos.position, spawnPos.rotation);
            vehicle = tempVehicle.GetComponent<Vehicle>();
        }
        vController = tempVehicle.GetComponent<VehicleController>();
        soundController = tempVehicle.GetComponent<SoundController>();
        LoadSteeringWheelTexture();

        // The car is frozen as kinematic with the handbrake on. StartStopEngine(true), called by
        // LateUpdate 0.5 s after Init2, turns physics back on and releases it.
        vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
        vehicle.GetComponent<Rigidbody>().isKinematic = true;

        vController.handbrakeValue = 1f;
        vController.gas = 0f;
        vehicle.main = this;

        main_camera.main = this;
        main_camera.veh_cameras = vehicle.gameObject.GetComponent<VehicleCameras>();
        main_camera.UpdateTargets();

        //Setup spawn filters
        Level.SetWeather(Level.multiplayer == 1 ? (int)Level.multiplayer_weather : Level.freeride == 1 ? (int)Level.freeride_weather : 0);
        if (Level.multiplayer == 1 || Level.freeride == 1) sky_script.Cycle.Hour = Level.multiplayer == 1 ? Level.multiplayer_day_night_time : Level.freeride_day_night_time;
        Weather();
        //WORLD CREATOR
        int min_spawn_dist = 120;
        int max_spawn_dist = 250;
        if (map.isHighway)
        {
            min_spawn_dist = 200;
            max_spawn_dist = 400;
        }

        traffic_scripts = new List<AI_Traffic>();

        //Set up traffic vehicles
        for (int i = 0; i < map.waypoints.Length; i++)
        {
            if (Level.multiplayer == 0)
            {
                AI_Traffic script = gameObject.AddComponent<AI_Traffic>();
                script.Go(this, map.waypoints[i].gameObject, vehicle.gameObject, min_spawn_dist, max_spawn_dist, map.waypoints[i].closed, map.waypoints[i].Highway, map.waypoints[i].max_cars, false, false);
                traffic_scripts.Add(script);
            }
        }

        for (int i = 0; i < map.bike_waypoints.Length; i++)
        {
            if (Level.multiplayer == 0)
            {
                AI_BikeTraffic script = gameObject.AddComponent<AI_BikeTraffic>();
                script.Go(this, map.bike_waypoints[i].gameObject, vehicle.gameObject, min_spawn_dist, max_spawn_dist, map.bike_waypoints[i].closed, map.bike_waypoints[i].max_cars);
            }
        }

        //ASSETS CREATOR
        List<PathManager> list_pathmanager = new List<PathManager>();
        List<GameObject> list_wpContainers = new List<GameObject>();
        List<bool> list_closedPath = new List<bool>();
        for (int i = 0; i < map.humans_waypoints.Length; i++)
        {
            list_pathmanager.Add(map.humans_waypoints[i].gameObject.GetComponent<PathManager>());
            list_wpContainers.Add(map.humans_waypoints[i].gameObject);
            list_closedPath.Add(map.humans_waypoints[i].closed);
        }
        

        // Pedestrians spawn between 40 and 140 units from the car, with 10 passed as the last
        // parameter.
        pedestrians.Go(this, list_pathmanager, list_wpContainers, vehicle.gameObject, 40f, 140f, list_closedPath, 10);
        // Starts the 3-second wait before LateUpdate first calls WaveForTaxi.
        last_update_search_waving_pass = Time.time;
        Init2();
		yield break;
	}
	void Init2()
	{
        if (skidmarks)
        {
            // A skidmarks copy is created per session and handed to the car's physics, so marks
            // are drawn into this scene's instance.
            Skidmarks tsk = Instantiate(skidmarks, Vector3.zero, Quaternion.identity);
            vehicle.transform.GetComponent<CarDynamics>().skidmarks = tsk;
        }
        Time.timeScale = 1f;

        if (Level.GetSpeed() == 0)
        {
            val_speed_metric.text = "KM/H";
        }
        else
        {
            val_speed_metric.text = "MPH";
        }

        start_game_time = System.DateTime.Now;
        soundController.playsounds = false;

        // The stock drivetrain values are captured only for category 0 and before SportMode
        // changes them. SportMode's restore branch writes these back.
        if (Level.GetCategory() == 0)
        {
            init_hp = vController.drivetrain.maxPower;
            init_torque = vController.drivetrain.maxTorque;
            init_gearup_rpm = vController.drivetrain.shiftUpRPM;
            init_geardown_rpm = vController.drivetrain.shiftDownRPM;
            init_shift_time = vController.drivetrain.shiftTime;

            // Setting the flag and then calling SportMode runs its first branch. The car therefore
            // starts with the reduced power and shift points, and sport_mode ends up false.
            sport_mode = true;
            SportMode();
            if (sport_mode)
            {
                led_sport_on.SetActive(false);
                led_sport_off.SetActive(true);
            }
        }

        // Gamepad detection happens once at startup. Any listed joystick switches the whole UI to
        // controller mode for the session.
        if (Input.GetJoystickNames().Length > 0)
        {
            controller_connected = true;
            Debug.Log ("原本会弹出手柄界面按钮，隐藏了");
        }
        else
        {
            controller_connected = false;
        }

        steering_wheel.visible = false;
        // On the first run with touch controls, the driving-mode chooser is shown instead of the
        // steering UI. DrivingModeSet records the choice and continues.
        if (Level.GetSetDrivingPopup() == 0 && !controller_connected)
        {
            HideMainPanels(false);
            Panel_DrivingMode.Show(false);
        }
        else
        {
            SetGUISteering();
        }
        // The default speed limit depends on units: 50 for km/h, 30 for mph.
        if (Level.GetSpeed() == 0)
        {
            curr_speed_limit = 50;
        }
        else
        {
            curr_speed_limit = 30;
        }

        //Exam
        can_show_tablet = false;
        pass_mood.gameObject.SetActive(false);

        last_update_fwgear = Time.time;

        last_update_devicerange_fps = Time.time;

        // The minimap needs the scene object named "minimap". LateUpdate reads its children as
        // route nodes.
        minimap.SetMinimapTransform(GameObject.Find("minimap").transform);

        InputController.RestartPressed();
        // Time stamp for the 0.5 s delayed engine start in LateUpdate. fade_to_black starts the
        // fade chain, and go enables LateUpdate's per-frame work.
        initial_last_update = Time.time;
        fade_to_black = true;
        go = true;
    }
    void Start()
    {
        // An incentivized ad is prefetched only when ads are not removed and no gamepad is used,
        // the same condition LateUpdate uses around full-screen ads.
        if (Level.GetRemoveAds() == 0 && !controller_connected)
        {
            HZIncentivizedAd.Fetch();
        }
    }

	/// <summary>
	/// Persists only what changed since the last save. For example, with 12.5 km driven in-game and
	/// 10 km already saved, 2.5 km is added to the total, and the played seconds are added and
	/// zeroed. Position, rotation and fuel are stored as-is.
	/// </summary>
	public void SaveGame ()
	{
        Level.SetVehiclePos(vehicle.transform.position);
        Level.SetVehicleRot(vehicle.transform.eulerAngles);
        Level.SetTotalDistance(Level.GetTotalDistance() + vehicle.distance_in_game_km - saved_distance_km);
        saved_distance_km = vehicle.distance_in_game_km;
        start_game_time = System.DateTime.Now;
        Level.SetTotalTime(Level.GetTotalTime() + total_played_seconds);
        total_played_seconds = 0;
        Level.SetFuel(Level.GetVehicle(), vehicle.current_fuel_left);
        Level.SetSavedOnce(1);
    }
    /// <summary>
    /// Shows the touch controls that match the saved driving mode and pedal style, or hides them
    /// all when a gamepad is connected. It then picks the gearbox widget and transmission_mode.
    /// </summary>
    void SetGUISteering()
    {
        if (!controller_connected)
        {
            if (Level.GetDrivingMode() == (int)Level.DrivingMode.TIT)
            {
                btn_steer_left.SetActive(false);
                btn_steer_right.SetActive(false);
                steering_wheel.visible = false;
                btn_clutch.SetActive(false);
                steering_wheel.swheel_mode = false;
            }
            else if (Level.GetDrivingMode() == (int)Level.DrivingMode.BUTT)
            {
                btn_steer_left.SetActive(true);
                btn_steer_right.SetActive(true);
                steering_wheel.visible = false;
                btn_clutch.SetActive(false);
                steering_wheel.swheel_mode = false;
            }
            else if (Level.GetDrivingMode() == (int)Level.DrivingMode.STEER)
            {
                btn_steer_left.SetActive(false);
                btn_steer_right.SetActive(false);
                btn_clutch.SetActive(false);
                // The wheel appears only after LateUpdate's 2-second delay sets swheel_set. Until
                // then the timer is restarted and the wheel stays hidden.
                if (swheel_set)
                {
                    steering_wheel.visible = true;
                    steering_wheel.swheel_mode = true;
                }
                else
                {
                    steering_wheel.visible = false;
                    last_update_swheel = Time.time;
                }
            }
            else if (Level.GetDrivingMode() == (int)Level.DrivingMode.MANUAL)
            {
                btn_steer_left.SetActive(false);
                btn_steer_right.SetActive(false);
                steering_wheel.visible = false;
                btn_clutch.SetActive(true);
                steering_wheel.swheel_mode = false;
            }
            //Pedals
            if (Level.GetSliderPedals() == 0)
            {
                container_normalpedals.SetActive(true);
                container_normalpedals2.SetActive(true);
                container_sliderpedals.SetActive(false);
                container_sliderpedals2.SetActive(false);
            }
            else
            {
                container_normalpedals.SetActive(false);
                container_normalpedals2.SetActive(false);
                container_sliderpedals.SetActive(true);
                container_sliderpedals2.SetActive(true);
            }
        }
        else
        {
            btn_steer_left.SetActive(false);
            btn_steer_right.SetActive(false);
            steering_wheel.visible = false;
            btn_clutch.SetActive(false);
            container_normalpedals.SetActive(false);
            container_normalpedals2.SetActive(false);
            container_sliderpedals.SetActive(false);
            container_sliderpedals2.SetActive(false);
        }

        //Gearbox
        if (Level.GetDrivingMode() == (int)Level.DrivingMode.MANUAL)
        {
            manual_gearbox.SetActive(false);
            automatic_gearbox.SetActive(false);
            hshifter_gearbox.SetActive(true);
            transmission_mode = 2;
            vController.drivetrain.canStall = false;

        }
        else
        {
            vController.drivetrain.canStall = true;
            if (Level.GetGear() == 0)
            {
                automatic_gearbox.SetActive(true);
                manual_gearbox.SetActive(false);
                hshifter_gearbox.SetActive(false);
                transmission_mode = 0;
            }
            else if (Level.GetGear() == 1)
            {
                manual_gearbox.SetActive(true);
                automatic_gearbox.SetActive(false);
                hshifter_gearbox.SetActive(false);
                transmission_mode = 1;
            }
        }
    }
    /// <summary>
    /// Passing true shows the dashboard and side panels, false hides them. The dashboard is left
    /// alone while camera 1 is active. In touch mode the steering UI is rebuilt each call.
    /// </summary>
    public void HideMainPanels(bool on)
    {
        if (!controller_connected)
        {
            if (on)
            {
                if (main_camera.curr_cam != 1)
                {
                    Panel_Dashboard.Show(false);
                }
            
                Panel_Left.Show(false);
                Panel_Right.Show(false);
            }
            else
            {
                if (main_camera.curr_cam != 1)
                {
                    Panel_Dashboard.Hide(false);
                }
            
                Panel_Left.Hide(false);
                Panel_Right.Hide(false);
            }
            SetGUISteering();
            // Re-applied after SetGUISteering because that call shows the wheel whenever
            // swheel_set is true, even when the panels are being hidden.
            if (Level.GetDrivingMode() == (int)Level.DrivingMode.STEER)
            {
                if(on){ steering_wheel.visible = true; }else{ steering_wheel.visible = false; }
            }

        }
        else
        {
            // With a gamepad the side panels hold touch controls, so they stay hidden in both
            // cases and only the dashboard follows the flag.
            if (on)
            {
                if (main_camera.curr_cam != 1)
                {
                    Panel_Dashboard.Show(false);
                }
                
                Panel_Left.Hide(false);
                Panel_Right.Hide(false);
            }
            else
            {
                if (main_camera.curr_cam != 1)
                {
                    Panel_Dashboard.Hide(false);
                }
                
                Panel_Left.Hide(false);
                Panel_Right.Hide(false);
            }
        }
    }
	/// <summary>
	/// Mirrors the vehicle's blinker state on the dashboard icons every frame, then handles pause
	/// and gamepad input. All other per-frame logic lives in LateUpdate.
	/// </summary>
	void Update()
	{

        if (vehicle != null)
        {
            if (vehicle.leftBlinkers)
            {
                leftBlinker1.SetActive(true);
                rightBlinker1.SetActive(false);
                Debug.Log("修改了方向灯UI显示");
            }
            else if (vehicle.rightBlinkers)
            {
                leftBlinker1.SetActive(false);
                rightBlinker1.SetActive(true);
                Debug.Log("修改了方向灯UI显示");
            }
            else
            {
                leftBlinker1.SetActive(false);
                rightBlinker1.SetActive(false);
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            paused = !paused;
            Pause(paused);
        }
        
        if (controller_connected)
        {
            vController.gas = Input.GetAxis("Throttle");
            vController.brakeValue = Input.GetAxis("Brake");
            if (Input.GetButtonUp("Camera"))
            {
                main_camera.NextCamera();
            }
            //Blinker
            if (Input.GetAxis("Blinker") > 0.5f)
            {
                if (!pressed_blink)
                {
                    TurnSignals(1);
                    pressed_blink = true;
                }
            }
            else if (Input.GetAxis("Blinker") < -0.5f)
            {
                if (!pressed_blink)
                {
                    TurnSignals(-1);
                    pressed_blink = true;
                }
            }
            else if (Input.GetAxis("Blinker") > -0.1f && Input.GetAxis("Blinker") < 0.1f && pressed_blink)
            {
                pressed_blink = false;
            }
            //Gear forward
            if (Input.GetButtonUp("GearForward"))
            {
                if (transmission_mode == 0)
                {//Automatic
                    AutoGearSwitch(1);
                }
                else
                {//Manual
                    vController.ManualUp();
                }
            }

            //Gear reverse
            if (Input.GetButtonUp("GearReverse") && !Panel_ControllerMapping.active)
            {
                if (transmission_mode == 0)
                {//Automatic
                    AutoGearSwitch(-1);
                }
                else
                {//Manual
                    vController.ManualDown();
                }
            }

            //Pause
            if (Input.GetButtonUp("Pause"))
            {
                paused = !paused;
                Pause(paused);
            }

            //Headlights
            if (Input.GetButtonUp("LightsSwitch"))
            {
                HeadlightsPhase();
            }

            //Cruise control
            if (Input.GetButtonUp("CruiseControl"))
            {
                if (vehicle.cruiseControl)
                {
                    vehicle.CruiseControl(false);
                }
                else
                {
                    vehicle.CruiseControl(true);
                }
            }

            //Horn
            if (Input.GetButtonDown("Horn"))
            {
                vehicle.Horn(true);
            }
            if (Input.GetButtonUp("Horn"))
            {
                vehicle.Horn(false);
            }

            //Emergency Hazards
            if (Input.GetAxis("EngineHazards") > 0.5f)
            {
                if (!pressed_ehz)
                {
                    vehicle.Hazards();
                    pressed_ehz = true;
                }
            }
            else if (Input.GetAxis("EngineHazards") < -0.5f)
            {
                if (!pressed_ehz)
                {
                    if (engine_on)
                    {
                        StartStopEngine(false);
                    }
                    else
                    {
                        StartStopEngine(true);
                    }
                    pressed_ehz = true;
                }
            }
            else if (Input.GetAxis("EngineHazards") > -0.1f && Input.GetAxis("EngineHazards") < 0.1f && pressed_ehz)
            {
                pressed_ehz = false;
            }
        }

    }
	/// <summary>
	/// Runs the whole session loop only after Init2 sets go. It contains timed checks, dashboard
	/// updates, the passenger and ride state machine, the fade chain, weather effects and minimap
	/// tracking.
	/// </summary>
	void LateUpdate()
	{
		if (go)
		{
            // show_fullad is cleared one second after WinFail sets it.
            if (show_fullad && Level.GetRemoveAds() == 0 && !controller_connected)
            {
                if (Time.time - last_update_showfullad > 1f)
                {
                    show_fullad = false;
                }
            }

            //stations
            if (current_point_id != 0 && !engine_on)
            {
                if (current_point_id == 1)
                {
                    PointFuel();
                }
                current_point_id = 0;
            }

            //passengers
            if(Level.freeride == 0 && Level.multiplayer == 0 && !passenger_waving && !passenger_onboard && !tablet_shown && !vehicle.pass_is_entering && Time.time - last_update_search_waving_pass > 3f)
            {
                WaveForTaxi();
                passenger_waving = true;
            }

            // Once, 0.1 s after the first LateUpdate, cars set to the sequential gearbox are put
            // into forward gear. The driving-mode popup must already be answered and the mode must
            // not be MANUAL.
            if (!fwgearset && Time.time - last_update_fwgear > 0.1f && Level.GetSetDrivingPopup() == 1)
            {
                if (Level.GetGear() == 1 && Level.GetDrivingMode() != (int)Level.DrivingMode.MANUAL)
                {
                    AutoGearSwitch(1);
                }
                fwgearset = true;
            }

            // Ignition lasts 1.25 s. Then the running-engine sounds start and the starter request
            // is cleared.
            if (ignited_engine && Time.time - engine_last_update > 1.25f)
            {
                ignited_engine = false;
                soundController.playsounds = true;
                vController.start_engine = false;
            }

            //Hack for setting up the visibility of swheel (i wanted here it to be centered in the swheel mode)
            if (!swheel_set && Time.time - last_update_swheel > 2f)
            {
                if (Level.GetDrivingMode() == (int)Level.DrivingMode.STEER)
                {
                    steering_wheel.visible = true;
                    steering_wheel.swheel_mode = true;
                }
                swheel_set = true;
            }

            // Counts whole seconds of play. SaveGame adds them to the stored total and resets the
            // count.
            if (Time.time - last_update_playedsecs > 1f)
            {
                // Update the mount seconds executed over the game play
                total_played_seconds++;
                last_update_playedsecs = Time.time;
            }
            int speed = (int)vController.vehicleSpeed;
            val_speed.text = speed.ToString();
            if (Level.GetSpeed() == 1)
            {
                val_speed_metric.text = "MPH";
            }
            else
            {
                val_speed_metric.text = "KM/H";
            }
            
            // The needle maps 0 to 8000 rpm onto 0 to -90 degrees. For example, 4000 rpm gives
            // -45. While cranking or after engine-off it eases back to 0 instead.
            if (engine_on)
            {
                if (ignited_engine)
                {
                    rpm_needle.eulerAngles = new Vector3(0f, 180f, Mathf.LerpAngle(rpm_needle.eulerAngles.z, 0f, Time.deltaTime * 2f));
                }
                else
                {
                    if (vController.drivetrain.rpm > 0)
                    {
                        rpm_needle.eulerAngles = new Vector3(0f, 180f, -(90f * vController.drivetrain.rpm / 8000f));
                    }
                }
            }
            else
            {
                rpm_needle.eulerAngles = new Vector3(0f, 180f, Mathf.LerpAngle(rpm_needle.eulerAngles.z, 0f, Time.deltaTime * 1f));
            }
            // Drivetrain gear 0 is reverse and 1 is neutral. Automatic shows "D" for any forward
            // gear, and manual shows gear minus one, so gear 3 reads "2".
            if (transmission_mode == 0)
            {
                if (vController.drivetrain.gear == 0)
                {
                    val_gear.text = "R";
                }
                else if (vController.drivetrain.gear == 1)
                {
                    val_gear.text = "N";
                }
                else if (vController.drivetrain.gear >= 2)
                {
                    val_gear.text = "D";
                }
            }
            else if (transmission_mode == 1)
            {
                if (vController.drivetrain.gear == 0)
                {
                    val_gear_man.text = "R";
                }
                else if (vController.drivetrain.gear == 1)
                {
                    val_gear_man.text = "N";
                }
                else
                {
                    val_gear_man.text = (vController.drivetrain.gear - 1).ToString();
                }
            }
     
            // The knob eases toward its top or bottom marker at a rate of 2 per second, so the
            // drive/reverse switch animates over several frames.
            if (!gear_reverse)
            {
                auto_gearbox_knob.position = Vector3.Lerp(auto_gearbox_knob.position, auto_gearbox_down_pos.position, Time.deltaTime * 2f);
            }
            else
            {
                auto_gearbox_knob.position = Vector3.Lerp(auto_gearbox_knob.position, auto_gearbox_top_pos.position, Time.deltaTime * 2f);
            }

            // The drivetrain flags are re-applied every frame from transmission_mode: automatic
            // with auto clutch, manual with auto clutch, or manual with manual clutch.
            if (transmission_mode == 1)
            {
                if (vController.drivetrain != null)
                {
                    vController.drivetrain.automatic = false;
                    vController.drivetrain.autoClutch = true;
                }
            }
            else if (transmission_mode == 2)
            {
                if (vController.drivetrain != null)
                {
                    vController.drivetrain.automatic = false;
                    vController.drivetrain.autoClutch = false;
                }
            }
            else
            {
                if (vController.drivetrain != null)
                {
                    vController.drivetrain.automatic = true;
                    vController.drivetrain.autoClutch = true;
                }
            }

            // Keeps the car in reverse while gear_reverse is set, even if the drivetrain shifted
            // itself.
            if (gear_reverse && vController.drivetrain.gear != 0)
            {
                vController.GearReverse();
            }

            // The out-of-fuel panel opens once, guarded by its active flag, and a running engine
            // is stopped.
            if (vehicle.current_fuel_left <= 0 && !Panel_OutOfFuel.active) {
                Debug.Log("m没油不能走了");
                Panel_OutOfFuel.Show(false);
                if (engine_on)
                {
                    StartStopEngine(false);
                }
            }

            // Each frame one random finish point is tried, and the search stops only when one is
            // more than 600 units from the car. Rides therefore always have a minimum
            // straight-line length.
            if (search_finish_point)
            {
                int p = UnityEngine.Random.Range(0, map.finish_points.Length);
                if (Vector3.Distance(vehicle.transform.position, map.finish_points[p].transform.position) > 600)
                {
                    ActivateRandomFinishPoint(p);
                    search_finish_point = false;
                }
            }

            //passenger mood
            if (passenger_onboard)
            {
                if (!pass_mood.gameObject.activeSelf)
                {
                    pass_mood.gameObject.SetActive(true);
                }

                pass_mood.value = Mathf.Lerp(pass_mood.value, mood_pass_value, Time.deltaTime * 1f);
                
                // For example, at 20 units of distance fare_dist is 3.0. If last_fare_add is 1.9,
                // then 3.0 > 2.9, so one coin is added and the mark moves to 3.0. Off-route
                // driving moves the mark without paying.
                fare_dist = vehicle.distance * 0.15f;
                if (fare_dist > last_fare_add + 1f)
                {
                    if (!out_of_path)
                    {
                        curr_reward += 1;
                    }
                    last_fare_add = fare_dist;
                }
                val_curr_fare.text = curr_reward.ToString();
                if (vehicle.money_text != null)
                {
                    vehicle.money_text.text = curr_reward.ToString();
                }

                // The countdown ticks once per second and stops once the ride is decided. For
                // example, 125 s left shows "02:05". WinFail pays the on-time bonus only while it
                // is still above zero.
                if (Time.time - last_update_timer > 1f && !win_or_fail && Level.multiplayer == 0)
                {
                    tot_seconds++;
                    timer_seconds--;
                    int mm = timer_seconds / 60;
                    int ss = timer_seconds % 60;
                    val_timer.text = mm.ToString("D2") + ":" + ss.ToString("D2");
                    last_update_timer = Time.time;
                }
            }
            else
            {
                val_curr_fare.text = "----";
                val_timer.text = "--:--";
                if (vehicle.money_text != null)
                {
                    vehicle.money_text.text = "----";
                }
            }

            if (engine_on)
            {
                // The gauge eases toward the fuel fraction. LerpAngle behaves like a plain lerp
                // here because 0 to 1 is far below 180. Below 15% the pump icon turns orange.
                fuel_progress.value = Mathf.LerpAngle(fuel_progress.value, vehicle.fuel_percent, Time.deltaTime * 1.5f);
                if (vehicle.fuel_percent < 0.15f)
                {
                    fuel_pump.color = new Color(1f, 0.549f, 0f);//orange;
                }
                else
                {
                    fuel_pump.color = Color.white;
                }
            }
            else
            {
                fuel_progress.value = Mathf.LerpAngle(fuel_progress.value, 0f, Time.deltaTime * 1.5f);
            }

            // The refill wait lasts 5 s from Refill. Then the sound stops and the driving panels
            // return.
            if (refilling && Time.time - last_update_refilling > 5f)
            {
                fuel_refill_audio.Stop();
                refilling = false;
                Panel_Fuel_Wait.Hide(true);
                HideMainPanels(true);
            }

            if (passenger_onboard && minimap.myLine != null)
            {
                // Every 5 s the car's GPS marker is compared with every route point. The nearest
                // distance drives two flags: over 300 stops the fare meter, and over 500 fails the
                // ride once the car stops.
                if (Time.time - last_update_check_out_path > 5f)
                {
                    float min_dist_to_path = 10000000f;
                    List<Vector3> vec = minimap.myLine.points3;
                    for (int m = 0; m < vec.Count; m++)
                    {
                        float dist = Vector3.Distance(minimap.gps_player.position, vec[m]);
                        if (dist < min_dist_to_path)
                        {
                            min_dist_to_path = dist;
                        }
                    }
                    last_update_check_out_path = Time.time;
                    // A route with one point or none is treated as on-route, so a missing line
                    // never fails the ride.
                    if (vec.Count > 1)
                    {
                        if (min_dist_to_path > 300f)
                        {
                            out_of_path = true;
                        }
                        else
                        {
                            out_of_path = false;
                        }
                        if (min_dist_to_path > 500f)
                        {
                            fail_if_stop = true;
                        }
                        else
                        {
                            fail_if_stop = false;
                        }
                        show_arrow_to_finish = true;
                    }
                    else
                    {
                        out_of_path = false;
                        fail_if_stop = false;
                        show_arrow_to_finish = true;
                    }
                }
            }
            else if(passenger_onboard && !win_or_fail)
            {
                show_arrow_to_finish = true;
            }
            // Stopping below 1 km/h while too far from the route ends the ride as a failure. The
            // car is frozen and the passenger gets out here.
            if (passenger_onboard && !win_or_fail && fail_if_stop)
            {
                if(vController.vehicleSpeed_Km < 1f)
                {
                    passenger_onboard = false;
                    vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    vehicle.GetComponent<Rigidbody>().isKinematic = true;
                    vController.brakeValue = 1f;
                    vController.handbrakeValue = 1f;
                    vController.gas = 0f;
                    vehicle.current_human.ExitCar();
                    active_finish_point = -1;
                    Debug.Log("Exit from car, too far from route...");
                    WinFail(false);
                }
            }

            //passing arrows
            if (passenger_waving && selected_human != null)
            {
                if (!pointing_arrow.gameObject.activeSelf)
                {
                    pointing_arrow.gameObject.SetActive(true);
                }

                if (main_camera.curr_cam == 0)
                {
                    pointing_arrow.position = vehicle.arrow_ext.position;
                }
                else
                {
                    pointing_arrow.position = vehicle.arrow_int.position;
                }

                Vector3 targetDir = selected_human.transform.position - pointing_arrow.position;
                // Height is dropped so LookRotation only turns the arrow around the vertical axis.
                // The arrow then gets a fixed pitch of 15 degrees outside or -15 degrees inside.
                targetDir.y = 0f;
                Quaternion targetRot = Quaternion.LookRotation(targetDir);
                pointing_arrow.rotation = Quaternion.Slerp(pointing_arrow.rotation, targetRot, Time.deltaTime * 3f);
                if (main_camera.curr_cam != 0) {
                    pointing_arrow.rotation = Quaternion.Euler(-15f, pointing_arrow.eulerAngles.y, pointing_arrow.eulerAngles.z);
                }
                else
                {
                    pointing_arrow.rotation = Quaternion.Euler(15f, pointing_arrow.eulerAngles.y, pointing_arrow.eulerAngles.z);
                }
            }
            else if(show_arrow_to_finish && active_finish_point != -1)
            {
                if (!pointing_arrow.gameObject.activeSelf)
                {
                    pointing_arrow.gameObject.SetActive(true);
                }

                if (main_camera.curr_cam == 0)
                {
                    pointing_arrow.position = vehicle.arrow_ext.position;
                }
                else
                {
                    pointing_arrow.position = vehicle.arrow_int.position;
                }
                Vector3 targetDir = map.finish_points[active_finish_point].transform.position - pointing_arrow.position;
                targetDir.y = 0f;
                Quaternion targetRot = Quaternion.LookRotation(targetDir);
                pointing_arrow.rotation = Quaternion.Slerp(pointing_arrow.rotation, targetRot, Time.deltaTime * 3f);
                if (main_camera.curr_cam != 0) {
                    pointing_arrow.rotation = Quaternion.Euler(-15f, pointing_arrow.eulerAngles.y, pointing_arrow.eulerAngles.z);
                }
                else
                {
                    pointing_arrow.rotation = Quaternion.Euler(15f, pointing_arrow.eulerAngles.y, pointing_arrow.eulerAngles.z);
                }
            }
            else if(pointing_arrow.gameObject.activeSelf)
            {
                pointing_arrow.gameObject.SetActive(false);
            }
            //exam
            if (Level.freeride == 0 && Level.multiplayer == 0 && !tablet_shown && !passenger_onboard && can_show_tablet && Time.time - last_update_showtablet > 5f)
            {
                ShowTabletRide();
            }

            //check if exit a passenger far away
            if(Level.freeride == 0 && Level.multiplayer == 0 && !passenger_onboard && !vehicle.pass_is_entering && selected_human != null && !tablet_shown && Time.time - last_update_started_waving > 45f && Vector3.Distance(vehicle.transform.position, selected_human.transform.position) > 80f)
            {
                selected_human.StopWavingAndContinuePath();
                WaveForTaxi();
            }

            // After a tablet ride is accepted, a random pickup point more than 700 units away is
            // chosen, retrying each frame until one qualifies.
            if (find_pickup_pos)
            {
                int p = UnityEngine.Random.Range(0, map.pickup_points.Length);
                if (Vector3.Distance(map.pickup_points[p].position, vehicle.transform.position) > 700)
                {
                    SpawnHumanToPickup(p);
                    find_pickup_pos = false;

                    //ACTIVATE MINIMAP ROUTE
                    float closest_way = 1000000f;
                    Transform closest_point = null;
                    minimap.map_transform = GameObject.Find("minimap").transform;
                    foreach (Transform w in minimap.map_transform)
                    {
                        float d = Vector3.Distance(new Vector3(map.pickup_points[p].position.x, 1000f, map.pickup_points[p].position.z), w.position);
                        if (d < closest_way)
                        {
                            closest_way = d;
                            closest_point = w;
                        }
                    }
                    minimap.NewDestination(closest_point.position, new Vector3(map.pickup_points[p].position.x, 1004f, map.pickup_points[p].position.z));
                }
            }

            //speed
            if (vController.vehicleSpeed_Km > 90f && Time.time - last_update_speeding > 6f)
            {
                DecreaseMood(0.1f);
                last_update_speeding = Time.time;
            }

            if(search_random_human)
            {
                // The scan starts at a random index and runs to the end of the array. If no free
                // pedestrian is found, the flag stays set and the next frame tries from a new
                // random start.
                int r = UnityEngine.Random.Range(0, current_humans.Length);
                for(int m = r; m < current_humans.Length && search_random_human; m++)
                {
                    if(!current_humans[m].hit && !current_humans[m].been_taken && current_humans[m].gameObject.activeSelf)
                    {
                        selected_human = current_humans[m];
                        if (selected_human != null)
                        {
                            selected_human.WaveTaxi(vehicle.transform, true);
                        }
                        last_update_started_waving = Time.time;
                        search_random_human = false;
                    }
                }
            }

            //transitions
            if (fade_to_black)
            {
                StartCoroutine(FadeIn(transition, 1f));
                fade_to_black = false;
            }

            if (fade_to_transparent)
            {
                StartCoroutine(FadeOuter(transition, 3f));
                fade_to_transparent = false;
            }

            if (hide_transition_init && transition.gameObject.activeSelf)
            {
                if (transition.color.a <= 0.1f)
                {
                    transition.gameObject.SetActive(false);
                    hide_transition_init = false;
                }
            }

            // Runs once, 0.5 s after Init2. Audio is restored and the engine is started.
            if (Time.time - initial_last_update > 0.5f && !doneOnce)
            {
                doneOnce = true;
                AudioListener.pause = false;
                AudioListener.volume = Level.GetVolume();
                StartStopEngine(true);
            }

            //Weather change time
            if (Level.multiplayer == 0 && Time.time - last_update_random_weather > 420f)
            {
                // Every 420 s in single player the weather is rerolled. Random.Range(0, 2) yields
                // 0 or 1, which become sunny (0) or rainy (2).
                last_update_random_weather = Time.time;
                weather = UnityEngine.Random.Range(0, 2);
                if (weather == 0)
                {
                    Level.SetWeather(0);
                }
                else
                {
                    Level.SetWeather(2);
                }
                Weather();

            }

            //Sky
            if (vehicle != null)
            {
                // The sky dome follows the camera so the camera never reaches its edge.
                sky_transform.position = main_camera.transform.position;
            }

            // Rain and snow emitters run at rate 100 and follow 10 units above the car. When their
            // weather ends they are stopped, and the object is deactivated after that.
            if (isRaining)
            {
                if (!fx_rain.activeSelf)
                {
                    fx_rain.SetActive(true);
                }
                if (rain_system.emissionRate < 100)
                {
                    rain_system.emissionRate = 100f;
                    rain_sound.volume = 0.75f;
                }
                fx_rain.transform.position = new Vector3(vehicle.transform.position.x, vehicle.transform.position.y + 10f, vehicle.transform.position.z);
            }
            else if (rain_system.emissionRate > 0)
            {
                rain_system.emissionRate = 0f;
                rain_sound.volume = 0f;
            }
            else if (fx_rain.activeSelf)
            {
                fx_rain.SetActive(false);
            }

            //snow
            if (isSnowing)
            {
                if (!fx_snow.activeSelf)
                {
                    fx_snow.SetActive(true);
                }
                if (snow_system.emissionRate < 100)
                {
                    snow_system.emissionRate = 100;
                }
                fx_snow.transform.position = new Vector3 (vehicle.transform.position.x, vehicle.transform.position.y + 10f, vehicle.transform.position.z);
            }
            else
            {
                if (snow_system.emissionRate > 0)
                {
                    snow_system.emissionRate = 0;
                }
                if (fx_snow.activeSelf)
                {
                    fx_snow.SetActive(false);
                }
            }

            if ((Time.time - 5f) > last_update_rearcams_color)
            {
                vehicle.RearCamL.backgroundColor = sky_script.SampleSkyColor();
                vehicle.RearCamR.backgroundColor = sky_script.SampleSkyColor();
            }

            //Update Start/Stop Engine Button
            if (vController.vehicleSpeed > 5)
            {
                if (btn_start_stop.activeSelf)
                {
                    btn_start_stop.SetActive(false);
                }
            }
            else
            {
                if (!btn_start_stop.activeSelf)
                {
                    btn_start_stop.SetActive(true);
                }
            }

            //Update Minimap
            minimap.gps_player.position = new Vector3(vehicle.transform.position.x, minimap.gps_player.position.y, vehicle.transform.position.z);
            minimap.gps_player.eulerAngles = new Vector3(0f, vehicle.transform.eulerAngles.y, 0f);

            if (play_random_human_sound)
            {
                // A passenger voice clip of the matching sex plays 1 s after PlayRandomHumanSound
                // asked for one. A missing passenger cancels it silently.
                if (Time.time - last_update_rndsoundhuman > 1f)
                {
                    if (vehicle.current_human != null)
                    {
                        if (vehicle.current_human.sex == 0)
                        {
                            //play male
                            int r = UnityEngine.Random.Range(0, male_sounds.Length);
                            male_sounds[r].Play();
                        }
                        else
                        {
                            //play female
                            int r = UnityEngine.Random.Range(0, female_sounds.Length);
                            female_sounds[r].Play();
                        }
                    }
                    play_random_human_sound = false;
                }
            }

            // 1.5 s after EnteredFinish the car is frozen, a door is opened and the passenger
            // walks to the finish point. WinFail(true) follows 1 s later.
            if(enteredfinish && Time.time - last_update_finish > 1.5f)
            {
                vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
                vehicle.GetComponent<Rigidbody>().isKinematic = true;
                vController.brakeValue = 1f;
                vController.handbrakeValue = 1f;
                vController.gas = 0f;

                vehicle.Door(1, 2);

                vehicle.current_human.ExitCar(map.finish_points[active_finish_point]);
                active_finish_point = -1;
                last_update_wf = Time.time;
                show_winfail = true;
                enteredfinish = false;
            }

            if(show_winfail && Time.time - last_update_wf > 1f)
            { 
                WinFail(true);
                show_winfail = false; 
            }
        }
    }
    IEnumerator WaitForAnimation(UnityEngine.Animation animation, int tot_stars, int c_star)
    {
        // Yields once per frame until the animation stops. The do-while always waits at least one
        // frame.
        do
        {
            yield return null;
        } while (animation.isPlaying);
    }
	/// <summary>
	/// Does nothing while a ride result is showing. Single player freezes time and audio. Pausing
	/// also fills the statistics labels and hides the gameplay panels. Unpausing restores panels,
	/// steering and time.
	/// </summary>
	public void Pause(bool on)
	{
		if (!win_or_fail)
		{
			paused = on;
			if (on)
			{
				if(Level.multiplayer == 0){
					Time.timeScale = 0f;
					AudioListener.pause = true;
				}

                // The "#,###" format turns 0 into an empty string, so zero values get explicit
                // placeholder text. For example, 12345 shows as "12,345".
                if (Level.GetMoney() != 0)
                {
                    val_tot_money.text = " $" + Level.GetMoney().ToString("#,###");
                }
                else
                {
                    val_tot_money.text = "$ 0000";
                }
                if (curr_money != 0)
                {
                    val_curr_earnings.text = " $" + curr_money.ToString("#,###");
                }
                else
                {
                    val_curr_earnings.text = "$ 0000";
                }
                if (curr_xp != 0)
                {
                    // Raising the credited-XP baseline here means XP already earned is not counted
                    // again by the next WinFail.
                    tempp = curr_xp;
                    val_curr_xp.text = curr_xp.ToString("#,###")+" XP";
                }
                else
                {
                    val_curr_xp.text = "0000 XP";
                }
                if (carried_people != 0)
                {
                    val_carried_people.text = carried_people.ToString("#,###");
                }
                else
                {
                    val_carried_people.text = "0";
                }


				popup.HideWhenPaused();
				transition.gameObject.SetActive(false);
				Panel_ControllerMapping.Hide(false);
                HideMainPanels(false);
				HidePoints();
                CytarenSdk.Instance.ShowInterstitial();
                Panel_Pause.Show(false);
				steering_wheel.visible = false;
			}
			else
			{
                // Clears the UI selection so the pause button does not stay highlighted after
                // resuming.
                UICamera.selectedObject = null;
                Panel_Pause.Hide(false);
                HideMainPanels(true);
                SetGUISteering();
                Time.timeScale = 1f;
				AudioListener.pause = false;
			}
		}
	}

	//MAIN PANELS
    public void StartStopEngine(bool start)
    {
        if (start)
        {
            if (vehicle.current_fuel_left > 0f)
            {
                ignited_engine = true;
                engine_on = true;
                vehicle.start_engine.Play();
                engine_last_update = Time.time;
                vController.handbrakeValue = 0f;
                vehicle.GetComponent<Rigidbody>().isKinematic = false;
                led_engine_on.SetActive(true);
                led_engine_off.SetActive(false);
                // The starter is requested only when the engine is nearly still, below 100 rpm.
                if (vController.drivetrain.rpm < 100)
                {
                    vController.start_engine = true;
                }
            }
            else
            {
                vehicle.sound_start_no_fuel.Play();
            }
        }
        else
        {
            engine_on = false;
            soundController.playsounds = false;
            if (vehicle.stop_engine != null)
            {
                vehicle.stop_engine.Play();
            }
            vehicle.cruiseControl = false;
            vController.gas = 0f;
            vController.handbrakeValue = 1f;
            vehicle.Headlights(0);
            headlights_phase = 0;
            led_engine_on.SetActive(false);
            led_engine_off.SetActive(true);
        }
    }
    /// <summary>
    /// 1 selects drive and -1 selects reverse. Any other value changes nothing.
    /// </summary>
    public void AutoGearSwitch(int g)
    {
        if (g == 1)
        {//Forward
            gear_reverse = false;
            vController.GearForward();

        }
        else if (g == -1)
        {//reverse
            gear_reverse = true;
            vController.GearReverse();
        }
    }
    /// <summary>
    /// Closes every tutorial, exam, fuel and result panel that is open. The first four entries of
    /// Panels_Tutorial must exist. Closing the result panel also releases the car and clears
    /// win_or_fail, so a new ride can be decided.
    /// </summary>
    public void HidePoints()
    {
		if (Panels_Tutorial[0].active)
		{
			Panels_Tutorial[0].Hide(true);
		}
        if (Panels_Tutorial[1].active)
        {
            Panels_Tutorial[1].Hide(true);
        }
        if (Panels_Tutorial[2].active)
        {
            Panels_Tutorial[2].Hide(true);
        }
        if (Panels_Tutorial[3].active)
        {
            Panels_Tutorial[3].Hide(true);
        }
		if (Panel_Exam.active)
		{
			Panel_Exam.Hide(true);
		}
        if (Panel_Fuel_0.active)
        {
            Panel_Fuel_0.Hide(true);
        }
        if (Panel_Fuel_1.active)
        {
            Panel_Fuel_1.Hide(true);
        }
        if (Panel_LevelComplete.active)
        {
            Panel_LevelComplete.Hide(true);
            vehicle.GetComponent<Rigidbody>().isKinematic = false;
            vController.brakeValue = 0f;
            vController.handbrakeValue = 0f;
            vController.gas = 0f;
			win_or_fail = false;
        }
        Panel_ControllerMapping.Hide(true);
        
        // Clears the menu press so the same input does not reopen a menu.
        InputController.menuPressed = false;
    }
    /// <summary>
    /// Only records the time. LateUpdate performs the drop-off 1.5 s later.
    /// </summary>
    public void EnteredFinish()
    {
        last_update_finish = Time.time;
        enteredfinish = true;
    }

    /// <summary>
    /// Settles a ride once per decision, in single player only. A win adds XP, level progress,
    /// on-time and mood bonuses and money. A fail shows zeros. Both reset the ride state, freeze
    /// the car, show the result panel and save.
    /// </summary>
    public void WinFail(bool win)
	{
        if (!win_or_fail && Level.multiplayer == 0)
        {
            win_or_fail = true;
            popup.HideWhenPaused();
            last_update_showfullad = Time.time;
            show_fullad = true;
            if (win)
            {
                Level.SetTotalRidesComplete(Level.GetTotalRidesComplete() + 1);
                winfail_title.text = Localization.Get("levelcomplete");
                winfail_title.color = color_white;
                btn_sharefb.SetActive(true);
                btn_sharegoogle.SetActive(true);
                // A ride adds 1000 XP, capped at 1250 above the credited baseline tempp. Only the
                // difference from tempp is added to the stored total.
                curr_xp = curr_xp + 1000;

                if (curr_xp - tempp >  1250)
                {
                    curr_xp = tempp + 1250;
                }
                int prev_xp = curr_xp;
                
                Level.SetTotalXP(Level.GetTotalXP() + prev_xp - tempp);
                // Levels up when total XP exceeds level times 3000. For example, at level 2 with
                // 6100 XP the level becomes 3. Only one level is gained per ride.
                if (Level.GetTotalXP() > Level.GetLevel() * 3000 && Level.GetLevel() < (Level.GetLevel() + 1))
                {
                    Level.SetLevel(Level.GetLevel() + 1);
                }

                level_complete.Play();
                prev_xp = prev_xp - tempp;
                val_finish_xp.text = prev_xp.ToString("#,###") + " XP";
                int mm = tot_seconds / 60;
                int ss = tot_seconds % 60;
                val_finish_time.text = mm.ToString("D2") + ":" + ss.ToString("D2");
                // The on-time bonus of 500 is paid only if the countdown has not reached zero.
                if (timer_seconds > 0)
                {
                    curr_reward = curr_reward + 500;
                    val_ontime_bonus.text = "$500";
                }
                else
                {
                    val_ontime_bonus.text = "$ 0";
                }
                // For example, mood 0.7 pays (int)(250 × 0.7) = 175 on top of the fare.
                int mood_increment = (int)(250f * mood_pass_value);
                curr_reward = curr_reward + mood_increment;
                val_mood_bonus.text = " $" + mood_increment.ToString();
                val_reward.text = " $" + curr_reward.ToString("#,###");
                Level.SetMoney(Level.GetMoney() + curr_reward);
                curr_money = curr_money + curr_reward;
                curr_reward = 0;
                carried_people = carried_people + 1;
                passenger_waving = false;
                passenger_onboard = false;
            }
            else
            {
                level_failed.Play();
                winfail_title.text = Localization.Get("levelfail");
                winfail_title.color = popup.color_red;
                btn_sharefb.SetActive(false);
                btn_sharegoogle.SetActive(false);
                val_finish_xp.text = "0000 XP";
                int mm = tot_seconds / 60;
                int ss = tot_seconds % 60;
                val_finish_time.text = mm.ToString("D2") + ":" + ss.ToString("D2");
                val_reward.text = "$ 0000";
                val_mood_bonus.text = "$ 0000";
            }

            show_arrow_to_finish = false;
            search_finish_point = false;
            pass_mood.gameObject.SetActive(false);
            mood_pass_value = 1f;
            
            passenger_onboard = false;
            fail_if_stop = false;
            out_of_path = false;
            tablet_shown = false;
            tot_seconds = 0;
            // The baseline becomes the new XP, so only XP earned after this point counts for the
            // next ride.
            tempp = curr_xp;
            Level.SetTotalDistance(Level.GetTotalDistance() + vehicle.distance_in_game_km - saved_distance_km);
            saved_distance_km = vehicle.distance_in_game_km;
            Level.SetTotalTime(Level.GetTotalTime() + tot_seconds);

            // On every second carried passenger, for example after rides 2 and 4, the tablet offer
            // is enabled for LateUpdate to show 5 s later.
            if (carried_people % 2 == 0)
            {
                last_update_showtablet = Time.time;
                can_show_tablet = true;
            }

            vehicle.TaxiSign(false);
            minimap.DestroyLine();
            minimap.DisableFinishPoint();
            HideMainPanels(false);
            CytarenSdk.Instance.ShowInterstitial();
            Panel_LevelComplete.Show(true);
            vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
            vehicle.GetComponent<Rigidbody>().isKinematic = true;
            vController.brakeValue = 1f;
            vController.handbrakeValue = 1f;
            vController.gas = 0f;
            SaveGame();
        }
	}
	/// <summary>
	/// Called once the player picks a driving mode. The choice is stored so the popup is not shown
	/// again, steering is refreshed and the first tutorial panel opens.
	/// </summary>
	public void DrivingModeSet()
    {
        Level.SetSetDrivingPopup(1);
        Panel_DrivingMode.Hide(true);
        vController.RefreshSteeringMode();
        HideMainPanels(false);
        Panels_Tutorial[0].Show(false);
    }

    /// <summary>
    /// Random.Range(1, 8) picks one of the pool entries "human1" to "human7". The pedestrian is
    /// spawned 0.2 units above the pickup point and starts waving at the car.
    /// </summary>
    private void SpawnHumanToPickup(int pickup_pos_id)
    {
        int r = 7;
        int human_n = UnityEngine.Random.Range(1, r + 1);

        GameObject clone = PoolManager.Pools["Humans"].Spawn("human" + human_n + "", new Vector3(map.pickup_points[pickup_pos_id].position.x, map.pickup_points[pickup_pos_id].position.y + 0.2f, map.pickup_points[pickup_pos_id].position.z), map.pickup_points[pickup_pos_id].rotation).gameObject;
        clone.SetActive(true);
        selected_human = clone.GetComponent<AI_Human>();
        selected_human.main = this;
        selected_human.Initiate(vehicle.transform);
        selected_human.WaveTaxi(vehicle.transform, true);
    }

    public void ShowTabletRide()
    {
        if(Level.freeride == 0 && Level.multiplayer == 0 && !vehicle.pass_is_entering && !passenger_onboard)
        {
            // The spoken offer plays only for English or an unset language. Other languages get
            // the panel without sound.
            if (Localization.language == string.Empty || Localization.language == "English")
            {
                sound_private_ride_eng.Play();
            }
            Panel_Tablet.Show(true);
            tablet_shown = true;
        }
    }   
    /// <summary>
    /// Accepting cancels any current waving pedestrian and sets find_pickup_pos, so LateUpdate
    /// spawns a new passenger at a distant pickup point.
    /// </summary>
    public void TakeTabletRide()
    {
        Panel_Tablet.Hide(false);
        passenger_waving = false;
        if (selected_human != null)
        {
            selected_human.StopWavingAndContinuePath();
        }
        find_pickup_pos = true;
    }
    public void DeclineTabletRide()
    {
        Panel_Tablet.Hide(false);
    }
    /// <summary>
    /// dir is -1 for left and 1 for right. Pressing the side already blinking cancels it. Pressing
    /// the other side while one blinks switches sides. With none blinking, the requested side
    /// starts.
    /// </summary>
    public void TurnSignals(int dir)
    {
        if(vehicle.leftBlinkers && dir == -1)
        {
            vehicle.TurnSignals(0);
        }else if(vehicle.rightBlinkers && dir == 1)
        {
            vehicle.TurnSignals(0);
        }
        else if(vehicle.leftBlinkers && dir == 1)
        {
            vehicle.TurnSignals(1);
        }
        else if(vehicle.rightBlinkers && dir == -1)
        {
            vehicle.TurnSignals(-1);
        }else if(!vehicle.rightBlinkers && !vehicle.leftBlinkers)
        {
            vehicle.TurnSignals(dir);
        }
    }
    public void HeadlightsPhase()
    {
        // Phases cycle 0 → 1 → 2 → 0. The vehicle gets the phase number and the matching dashboard
        // icon is shown: 0 off, 1 the highLight icon, 2 the lowLight icon.
        headlights_phase = ( headlights_phase + 1 ) % 3;
        vehicle.Headlights(headlights_phase);
        if(headlights_phase == 0)
        {
            
            offLight.SetActive(true);
            highLight.SetActive(false);
            lowLight.SetActive(false);
        }
        else if (headlights_phase == 1)
        {
            highLight.SetActive(true);
            offLight.SetActive(false);
            lowLight.SetActive(false);
        }
        else if(headlights_phase == 2)
        {
            lowLight.SetActive(true);
            highLight.SetActive(false);
            offLight.SetActive(false);
        }
    }
    public void PlayRandomHumanSound()
    {
        // Only queues the request. LateUpdate plays the clip 1 s later if a passenger is still
        // aboard.
        if (passenger_onboard)
        {
            last_update_rndsoundhuman = Time.time;
            play_random_human_sound = true;
        }
    }
    /// <summary>
    /// A toggle. When the flag is set, power and torque are scaled by the vehicle's
    /// normalmode_decrease_factor and fixed shift points are applied, then the flag clears. For
    /// example, 200 hp at 0.8 becomes 160. Otherwise the values captured in Init2 are restored. The
    /// init_* fields must be captured first.
    /// </summary>
    public void SportMode()
    {
        if (sport_mode)
        {
            vController.drivetrain.maxPower = init_hp * vehicle.normalmode_decrease_factor;
            vController.drivetrain.maxTorque = init_torque * vehicle.normalmode_decrease_factor;
            vController.drivetrain.shiftUpRPM = 3500;
            vController.drivetrain.shiftDownRPM = 1000;
            vController.throttleTime = 1f;
            vController.drivetrain.shiftTime = 0.5f;
            acceleration_factor = 0.85f;
            sport_mode = false;
            led_sport_on.SetActive(false);
            led_sport_off.SetActive(true);
        }
        else
        {
            vController.drivetrain.maxPower = init_hp;
            vController.drivetrain.maxTorque = init_torque;
            vController.drivetrain.shiftUpRPM = init_gearup_rpm;
            Debug.Log("this.vController.drivetrain.shiftUpRPM = this.init_gearup_rpm;" + vController.drivetrain.shiftUpRPM);
            vController.drivetrain.shiftDownRPM = init_geardown_rpm;
            vController.throttleTime = 0.1f;
            vController.drivetrain.shiftTime = init_shift_time;
            acceleration_factor = 1f;
            sport_mode = true;
            led_sport_on.SetActive(true);
            led_sport_off.SetActive(false);
        }
    }

    /// <summary>
    /// Shows finish point p and routes the minimap to it. The countdown is then derived from the
    /// route length.
    /// </summary>
    public void ActivateRandomFinishPoint(int p)
    {
        map.finish_points[p].gameObject.SetActive(true);
        active_finish_point = p;
        //Activate minimap route
        minimap.NewDestination(map.finish_points[active_finish_point].minimap_point.position, map.finish_points[active_finish_point].exact_point.position);

        if (minimap.myLine != null)
        {
            float total_dist = 0f;
            List<Vector3> vec = minimap.myLine.points3;

            // The route length is the sum of the segment lengths between consecutive route points.
            for (int m = 0; m < vec.Count - 1; m++)
            {
                total_dist = total_dist + Vector3.Distance(vec[m], vec[m + 1]);
            }

            // If the route is nearly empty, 10 units or less, twice the straight-line distance is
            // used instead. For example, 500 units straight becomes 1000.
            if(total_dist <= 10f)
            {
                total_dist = Vector3.Distance(vehicle.transform.position, map.finish_points[active_finish_point].transform.position) * 2f;
            }

            // Allows a quarter second per unit. For example, a 1000-unit route gives 250 s, shown
            // as 04:10.
            timer_seconds = (int)((total_dist) * 0.25f);
        }
    }
    public void LoadSteeringWheelTexture()
    {
        Texture2D t;
        // Both categories load the same texture path.
        if (Level.GetCategory() == 0)
        {
            t = (Texture2D)Resources.Load("SteeringWheels/wheel");
        }
        else
        {
            t = (Texture2D)Resources.Load("SteeringWheels/wheel");
        }
        steering_wheel.wheelTexture = t;
    }
    public void PointFuel()
    {
        // With the engine running, a hint panel shows for 5 s and the request is parked in
        // current_point_id. LateUpdate calls this again once the engine is off.
        if (engine_on)
        {
            current_point_id = 1;
            Panel_Fuel_0.Show(true);
            Invoke("OffPanelFuel", 5);
            return;
        }

        // Only the missing fuel is paid for, at 0.7 per unit. For example, a 60-unit tank with 20
        // left costs (int)(40 × 0.7) = 28.
        refill_cost = (int)((vehicle.fuel_tank_capacity - vehicle.current_fuel_left) * 0.7f);
        val_refill_cost.text = " $" + refill_cost.ToString();
        Debug.Log("加油站加油需要的钱文本显示");

        HideMainPanels(false);
        // The pending hint timeout is cancelled before the hint is hidden here directly.
        CancelInvoke("OffPanelFuel");
        Panel_Fuel_0.Hide(true);
        Panel_Fuel_1.Show(true);
    }
    public void OffPanelFuel()
    {
        Panel_Fuel_0.Hide(true);
    }
    /// <summary>
    /// Does nothing if the money is short. Otherwise it fills the tank at once, charges the quoted
    /// cost, saves, and starts the 5 s wait that LateUpdate ends.
    /// </summary>
    public void Refill()
    {
        if(Level.GetMoney() >= refill_cost)
        {
            fuel_refill_audio.Play();
            Level.SetMoney(Level.GetMoney() - refill_cost);
            last_update_refilling = Time.time;
            refilling = true;
            Panel_Fuel_1.Hide(true);
            Panel_Fuel_Wait.Show(true);
            vehicle.current_fuel_left = vehicle.fuel_tank_capacity;
            SaveGame();
        }
    }
    /// <summary>
    /// The roadside refill has a flat price of 2500, fills the tank and restarts the engine. It
    /// does nothing when money is below 2500.
    /// </summary>
    public void RefillEmergency()
    {
        if(Level.GetMoney() >= 2500)
        {
            Level.SetMoney(Level.GetMoney() - 2500);
            vehicle.current_fuel_left = vehicle.fuel_tank_capacity;
            SaveGame();
            if (!engine_on)
            {
                StartStopEngine(true);
            }
            Panel_OutOfFuel.Hide(false);
        }
    }
    /// <summary>
    /// Clears the current pick and re-reads the pedestrian pool. The actual choice is made by
    /// LateUpdate's scan, starting on the next frame.
    /// </summary>
    public void WaveForTaxi()
    {
        selected_human = null;
        current_humans = PoolManager.Pools["Humans"].GetComponentsInChildren<AI_Human>();
        search_random_human = true;
    }
    /// <summary>
    /// Applies only while a passenger is aboard and only if the result stays at 0 or above. For
    /// example, at 0.05 a 0.1 penalty is skipped and the mood stays 0.05.
    /// </summary>
    public void DecreaseMood(float m)
    {
        if (passenger_onboard && (mood_pass_value - m) >= 0f)
        {
            mood_pass_value = mood_pass_value - m;
        }
    }
    #region transitions
    /// <summary>
    /// Raises the overlay's alpha from 0 to 1 over the duration using scaled time, so it stalls
    /// while timeScale is 0. At the end it hides the second overlay and asks LateUpdate to start
    /// FadeOuter.
    /// </summary>
    IEnumerator FadeIn(UIWidget w, float durationInSeconds)
    {
        float currentTime = 0f;
        while (currentTime < durationInSeconds)
        {
            w.alpha = Mathf.Lerp(0f, 1f, currentTime / durationInSeconds);
            currentTime += Time.deltaTime;
            yield return null;
        }
        w.alpha = 1f;

        hide_transition_init = true;
        transition2.gameObject.SetActive(false);

        fade_to_transparent = true;
        yield break;
    }
    /// <summary>
    /// Lowers alpha from its current value to 0 over the duration, then deactivates the overlay.
    /// </summary>
    IEnumerator FadeOuter(UIWidget w, float durationInSeconds)
    {
        float startA = w.alpha;
        float currentTime = 0f;
        while (currentTime < durationInSeconds)
        {
            w.alpha = Mathf.Lerp(startA, 0f, currentTime / durationInSeconds);
            currentTime += Time.deltaTime;
            yield return null;
        }
        w.alpha = 0f;
        transition.gameObject.SetActive(false);
        yield break;
    }
    /// <summary>
    /// Fades the global volume up to the saved level or down to 0 over the duration. The end value
    /// is set exactly after the loop, because the last lerp step stops short of 1.
    /// </summary>
    IEnumerator VolumeFader(bool on, float durationInSeconds)
    {
        if (on)
        {
            float currentTime = 0f;
            while (currentTime < durationInSeconds)
            {
                AudioListener.volume = Mathf.Lerp(0f, Level.GetVolume(), currentTime / durationInSeconds);
                currentTime += Time.deltaTime;
                yield return null;
            }
            AudioListener.volume = Level.GetVolume();
        }
        else
        {
            float startA = AudioListener.volume;
            float currentTime = 0f;
            while (currentTime < durationInSeconds)
            {
                AudioListener.volume = Mathf.Lerp(startA, 0f, currentTime / durationInSeconds);
                currentTime += Time.deltaTime;
                yield return null;
            }
            AudioListener.volume = 0f;
        }
        yield break;
    }
    #endregion
    /// <summary>
    /// Slider values are inverted. For example, a gas slider at 0.2 gives 0.8 throttle. The same
    /// applies to brake and clutch. Nothing happens before the vehicle exists.
    /// </summary>
    public void SliderGas()
    {
        if (vController != null)
        {
            vController.gas = 1f - slider_gas.value;
        }
    }
    public void SliderBrake()
    {
        if (vController != null)
        {
            vController.brakeValue = 1f - slider_brake.value;
        }
    }
    public void SliderClutch()
    {
        if (vController != null)
        {
            vController.clutch = 1f - slider_clutch.value;
        }
    }
    void Weather()
    {
        // Level weather ids 0 to 3 map to sunny, foggy, rainy and snowy. Any other id stays sunny.
        MapLevel.WeatherType weather_type = MapLevel.WeatherType.Sunny;
        if (Level.GetWeather() == 0)
        {
            weather_type = MapLevel.WeatherType.Sunny;
        }
        else if (Level.GetWeather() == 1)
        {
            weather_type = MapLevel.WeatherType.Foggy;
        }
        else if (Level.GetWeather() == 2)
        {
            weather_type = MapLevel.WeatherType.Rainy;
        }
        else if (Level.GetWeather() == 3)
        {
            weather_type = MapLevel.WeatherType.Snowy;
        }
        if (weather_type == MapLevel.WeatherType.Sunny)
        {
            weather_script.Clouds = TOD_CloudType.Few;

            weather_script.Weather = TOD_WeatherType.Clear;
            weather = 0;
        }
        else if (weather_type == MapLevel.WeatherType.Foggy)
        {
            weather_script.Clouds = TOD_CloudType.Scattered;

            weather_script.Weather = TOD_WeatherType.Dust;
            RenderSettings.fogStartDistance = 50;
            RenderSettings.fogDensity = 0.008f;
            weather = 1;
        }
        else if (weather_type == MapLevel.WeatherType.Rainy)
        {
            weather_script.Clouds = TOD_CloudType.Overcast;

            weather_script.Weather = TOD_WeatherType.Dust;
            sky_light.color = Color.red;
            weather = 2;
        }
        else if (weather_type == MapLevel.WeatherType.Snowy)
        {
            weather_script.Clouds = TOD_CloudType.Overcast;

            weather_script.Weather = TOD_WeatherType.Dust;
            weather = 3;
        }
        // The weather field then sets the rain and snow flags that LateUpdate uses for particles
        // and sound. Snow also calls vehicle.Raining(true).
        if (weather == 0)
        {//SUNNY
            isRaining = false;
            isSnowing = false;
            vehicle.Raining(false);
        }
        else if (weather == 1)
        {//FOGGY
            isRaining = false;
            isSnowing = false;
            vehicle.Raining(false);
        }
        else if (weather == 2)
        {//RAINY
            isRaining = true;
            isSnowing = false;
            vehicle.Raining(true);
        }
        else if (weather == 3)
        {//SNOWY
            isRaining = false;
            isSnowing = true;
            vehicle.Raining(true);
        }
    }
    public static string GetMapName(string m)
    {
        // Returns string.Empty for any argument.
        return string.Empty;
    }
	public void PopupXP(string s, int xp)
	{
        // Shows s through the popup with a fixed second argument of 0.
        popup.PopupText(s, 0);
		Debug.Log("不管是不是免费模式，都显示警告POPUp的UI");
	}
    public float GetDistanceToPoint(Transform t)
    {
        // Straight-line distance scaled by 0.0614. For example, 1000 units returns 61.4.
        return (Vector3.Distance(vehicle.transform.position, t.position) * 0.0614f);
    }
    void CameraCullDistances(float d_main, float d_buildings, float d_traffic, float d_vegetation, float d_streetobjects, float d_roads)
    {
        // Sets the camera's far plane and per-layer cull distances. Layers left at 0 fall back to
        // the far plane. Pedestrians cull 50 units closer than traffic, so 110 gives 60. Fog ends
        // at the far plane and the sky dome is sized just inside it.
        Camera c = main_camera.gameObject.GetComponent<Camera>();
        c.farClipPlane = d_main;
        float[] ncd = new float[32];
        ncd[4] = 200f;//water
        ncd[14] = d_buildings;//buildingbig and buildingsmall
        ncd[11] = d_traffic;//vehicles
        ncd[16] = d_vegetation;//vegetation
        ncd[15] = d_streetobjects;//streetobjects
        ncd[17] = d_roads;//roads
        ncd[23] = d_traffic-50;//pedestrians
        ncd[28] = 200f;

        ncd[26] = 100f;
        c.layerCullDistances = ncd;

        RenderSettings.fogStartDistance = 80f;
        RenderSettings.fogEndDistance = d_main;

        sky_transform.localScale = new Vector3(d_main-2, d_main - 2, d_main - 2);
    }
    void DeviceRange()
    {
        // Four device tiers, 0 to 3, widen view distances from 120 to 220. Tier 0 also turns fog
        // off. Tiers 0 and 1 force quality level 0. Every tier disables sun shadows and uses a
        // 0.035 s physics step, about 28.6 steps per second.
        if (Level.GetDeviceRange() == 0)
        {
            CameraCullDistances(120f, 120f, 110f, 70f, 70f, 120f);
            disable_fog = true;
            RenderSettings.fog = false;
            sun_light.shadows = LightShadows.None;
            QualitySettings.SetQualityLevel(0, true);
            Time.fixedDeltaTime = 0.035f;
        }
        else if (Level.GetDeviceRange() == 1)
        {
            CameraCullDistances(150f, 150f, 135f, 70f, 70f, 150f);
            disable_fog = false;
            sun_light.shadows = LightShadows.None;
            QualitySettings.SetQualityLevel(0, true);
            Time.fixedDeltaTime = 0.035f;
        }
        else if (Level.GetDeviceRange() == 2)
        {
            CameraCullDistances(170f, 170f, 150f, 70f, 70f, 160f);
            disable_fog = false;
            sun_light.shadows = LightShadows.None;
            Time.fixedDeltaTime = 0.035f;
        }
        else if (Level.GetDeviceRange() == 3)
        {
            CameraCullDistances(220f, 220f, 180f, 100f, 100f, 220f);
            disable_fog = false;
            sun_light.shadows = LightShadows.None;
            Time.fixedDeltaTime = 0.035f;
        }
        // disable_fog is also set when the graphics device name contains "nvidia" in lower or
        // upper case.
        if (SystemInfo.graphicsDeviceName.Contains("nvidia") || SystemInfo.graphicsDeviceName.Contains("NVIDIA"))
        {
            disable_fog = true;
        }
    }

    public static Color HexToColor(string hex)
    {
        // Reads three hex pairs with no leading '#'. For example, "FF8800" gives 255, 136, 0 with
        // alpha fixed at 255. Shorter strings throw.
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, 255);
    }
    Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        // The new texture has mipmaps. GetPixels(0) returns only the top level of targetWidth ×
        // targetHeight pixels.
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
        Color[] rpixels = result.GetPixels(0);
        // Both factors reduce to 1/target size. Pixel index px samples the source bilinearly at u
        // = (px mod width)/width and v = floor(px/width)/height. For example, in a 4×2 target, px
        // 5 samples (0.25, 0.5).
        float incX = (1.0f / source.width) * ((float)source.width / (float)targetWidth);
        float incY = (1.0f / source.height) * ((float)source.height / (float)targetHeight);
        for (int px = 0; px < rpixels.Length; px++)
        {
            rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth), incY * (Mathf.Floor(px / targetWidth)));
        }
        result.SetPixels(rpixels, 0);
        result.Apply();
        return result;
    }
    private float UpdateCumulativeMovingAverageFPS(float newFPS)
    {
        // Cumulative moving average. For example, after one sample of 30, a new sample of 60 gives
        // 30 + (60 - 30)/2 = 45.
        qty++;
        currentAverageFPS += (newFPS - currentAverageFPS) / qty;
        return currentAverageFPS;
    }
}
