// Host content: the Gameplay scene (3), the map scenes (4+N) and the prefabs gameplay loads by name.
using System;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Each builder goes to Engine as a delegate, so Register itself creates nothing. A builder makes
/// objects with O, wires fields by hand, then calls Done so every reference still unset gets a
/// placeholder.
/// </summary>
static class GameScenes
{
	/// <summary>
	/// Gameplay assigns this first, and Btn and Slider read it to wire each InputController and
	/// slider callback. It stays null until Gameplay has run.
	/// </summary>
	static MainGameplay main;

	public static void Register()
	{
		Engine.RegisterScene(3, "Gameplay", Gameplay);
		// One pass registers map0 to map9 as scenes 4 to 13, car0 to car4 in three vehicle
		// folders, human1 to human7 and traffic1 to traffic6.
		for (int n = 0; n < 10; n++)
		{
			// A C# for loop shares one variable, so lambdas capturing n would all see its final
			// value 10 when they are called; m gives each lambda its own copy.
			int m = n;
			Engine.RegisterScene(4 + n, "map" + n, () => Map(m));
			if (n < 5)
			{
				Engine.RegisterPrefab("Vehicles/car" + n, () => Truck(m));
				Engine.RegisterPrefab("VehiclesMultiplayer/car" + n, () => Remote(m));
				Engine.RegisterPrefab("VehiclesGarage/car" + n, () => Showroom(m));
			}
			if (n > 0 && n < 8) Engine.RegisterPrefab("human" + n, () => Human(m));
			if (n > 0 && n < 7) Engine.RegisterPrefab("traffic" + n, () => Car(m));
		}
		Engine.RegisterPrefab("bike", Bike);
		Engine.RegisterPrefab("player", () => Done(Build.Add<UI_MenuPlayer>(O("player", null)).gameObject));
		// This entry yields a blank 256 by 256 texture rather than a GameObject.
		Engine.RegisterPrefab("SteeringWheels/wheel", () => new Texture2D(256, 256));
		foreach (string p in LevelPrefabs())
		{
			string name = p;
			// Builds a root named after the entry with one child named model, and returns that
			// root through the child's parent. Unlike the other prefabs, it gets no Done pass.
			Engine.RegisterPrefab("PrefabsLevels/" + name, () => O("model", O(name, null)).transform.parent.gameObject);
		}
	}

	/// <summary>
	/// Text "a,b," trims to "a,b" and splits into {"a","b"}, and a missing asset gives an empty
	/// array. Doubled commas or empty text still yield empty entries, which Map skips.
	/// </summary>
	static string[] LevelPrefabs()
	{
		TextAsset t = Resources.Load("Texts/prefabs_levels") as TextAsset;
		return t == null ? new string[0] : t.text.Trim().TrimEnd(',').Split(',');
	}

	// ---- helpers ----
	static GameObject O(string name, GameObject parent, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		GameObject g = Build.Obj(name, parent == null ? null : parent.transform, tag);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static T A<T>(GameObject g) where T : Component { return Build.Add<T>(g); }

	/// <summary>
	/// Build.Add reuses an existing BoxCollider, so a second Box call on the same object resizes
	/// that collider instead of adding another.
	/// </summary>
	static BoxCollider Box(GameObject g, float x, float y, float z, bool trigger)
	{
		BoxCollider b = A<BoxCollider>(g);
		b.size = new Vector3(x, y, z);
		b.isTrigger = trigger;
		return b;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel l = A<UILabel>(O(name, parent));
		l.text = text;
		return l;
	}

	// One button per InputController flag, named after it.
	static GameObject Btn(string flag, GameObject parent)
	{
		// flag must name a public field of InputController that accepts a bool; otherwise GetField
		// returns null and SetValue throws. Only that one field is set true.
		InputController ic = A<InputController>(O(flag, parent));
		ic.main = main;
		typeof(InputController).GetField(flag).SetValue(ic, true);
		return ic.gameObject;
	}

	static void Btns(GameObject parent, params string[] flags)
	{
		foreach (string f in flags) Btn(f, parent);
	}

	/// <summary>
	/// A hidden panel starts with its content inactive, matching start_hidden, while the FlyPanel
	/// object itself stays active.
	/// </summary>
	static FlyPanel Panel(string name, GameObject parent, bool hidden, out GameObject content)
	{
		FlyPanel p = A<FlyPanel>(O(name, parent));
		content = O("main_obj", p.gameObject);
		A<Animation>(content);
		p.main_obj = content;
		p.start_hidden = hidden;
		content.SetActive(!hidden);
		return p;
	}

	/// <summary>
	/// The callback names a method on main by string, so main must already be set.
	/// </summary>
	static UISlider Slider(string name, GameObject parent, string method)
	{
		UISlider s = A<UISlider>(O(name, parent));
		s.onChange.Add(new EventDelegate(main, method));
		return s;
	}

	static VehicleLight[] Lights(GameObject parent, string name)
	{
		GameObject g = O(name, parent);
		A<MeshRenderer>(g);
		return new[] { A<VehicleLight>(g) };
	}

	// Fill, then take back the placeholders of game classes that the code sets at run time.
	static GameObject Done(GameObject root)
	{
		// Placeholders are recognised by the way Blank makes them: a child of the owner's object,
		// named after the field. A link set by hand, such as cc.main, points at the Main root and
		// not at a child of the camera, so it fails the test and is kept. Passing true to
		// GetComponentsInChildren also visits inactive script placeholders and the nested ones
		// Fill made under them.
		Build.Fill(root);
		foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>(true))
			foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type t = f.FieldType;
				// Only these types are taken back; a field of any other game type keeps its
				// placeholder.
				if (t != typeof(MainGameplay) && t != typeof(Vehicle) && t != typeof(VehicleController) && t != typeof(AI_Human)
					&& t != typeof(AI_Pedestrians) && t != typeof(AI_Traffic) && t != typeof(AI_BikeTraffic) && t != typeof(Trailer) && t != typeof(TrailerMultiplayer)) continue;
				Component c = f.GetValue(b) as Component;
				if (c != null && c.transform.parent == b.transform && c.name == f.Name)
				{
					UnityEngine.Object.DestroyImmediate(c.gameObject);
					f.SetValue(b, null);
				}
			}
		return root;
	}

	/// <summary>
	/// Points run every 20 units from z0 toward z1 at a fixed x. The count is abs(z1-z0) cast to
	/// int, divided by 20, plus one. From -400 to 3000 that gives 3400/20+1 = 171 points, the last
	/// at 3000. From 20 to 3000 it gives 150 points, the last at 20+20*149 = 3000.
	/// </summary>
	static Waypoints Lane(string name, GameObject parent, float x, float z0, float z1, int cars)
	{
		Waypoints w = A<Waypoints>(O(name, parent));
		w.max_cars = cars;
		for (int i = 0; i <= (int)Mathf.Abs(z1 - z0) / 20; i++) O("wp" + i, w.gameObject, x, 0, z0 + Mathf.Sign(z1 - z0) * 20 * i);
		return w;
	}

	// ---- Gameplay scene ----
	static void Gameplay()
	{
		GameObject m = O("Main", null);
		// main is set before any Btn or Slider call below, since both read it.
		main = A<MainGameplay>(m);
		main.multiplayer_gpgs = A<Gameplay_GPGS>(m);
		main.multiplayer_gpgs.main_gameplay = main;
		main.pedestrians = A<AI_Pedestrians>(m);
		main.pedestrians.main = main;
		main.mainLoader = A<MainLoader>(O("MainLoader", null));
		// These pool roots are not in the Done list at the end, so they get no placeholders.
		O("Humans", null).AddComponent<PathologicalGames.SpawnPool>();
		O("Traffic", null).AddComponent<PathologicalGames.SpawnPool>();

		// The camera scripts share this one object, and each gets main by hand.
		GameObject cam = O("Main Camera", null, 0, 5, -10, "MainCamera");
		A<Camera>(cam);
		CameraController cc = main.main_camera = A<CameraController>(cam);
		cc.main = main;
		cc.cam_exterior = A<CamTouchExt>(cam);
		cc.cam_exterior.main = main;
		cc.cam_interior = A<CamTouchInt>(cam);
		cc.cam_interior.main = main;
		cc.cam_fixed = A<CamFixed>(cam);

		GameObject sky = O("Sky", null);
		main.sky_script = A<TOD_Sky>(sky);
		main.weather_script = A<TOD_Weather>(sky);
		main.sky_transform = sky.transform;
		main.male_sounds = new[] { A<AudioSource>(O("male_sound", m)) };
		main.female_sounds = new[] { A<AudioSource>(O("female_sound", m)) };

		main.minimap = A<Minimap>(O("Minimap", null, 0, 1000, 0));
		main.minimap.agent = A<NavMeshAgent>(O("agent", main.minimap.gameObject));

		GameObject ui = O("UI", null, 0, -5000, 0);
		main.popup = A<Popup>(O("popup", ui));
		main.popup.txt_popup = Label("txt_popup", main.popup.gameObject);
		main.popup.anim = A<Animation>(main.popup.gameObject);
		main.transition = A<UIWidget>(O("transition", ui));
		main.transition2 = A<UIWidget>(O("transition2", ui));

		GameObject c;
		// c is reused for each panel's content in turn; the widgets that follow each Panel call go
		// under that panel's content.
		main.Panel_Dashboard = Panel("Panel_Dashboard", ui, false, out c);
		main.dashboard = O("dashboard", c);
		main.dashboard_hidden = O("dashboard_hidden", c);
		main.dashboard_hidden.SetActive(false);
		main.val_speed = Label("val_speed", main.dashboard);
		main.val_speed_metric = Label("val_speed_metric", main.dashboard);
		main.val_curr_fare = Label("val_curr_fare", main.dashboard);
		main.val_timer = Label("val_timer", main.dashboard);
		main.automatic_gearbox = O("automatic_gearbox", main.dashboard);
		main.val_gear = Label("val_gear", main.automatic_gearbox);
		Btn("gear_change_auto", main.automatic_gearbox);
		main.manual_gearbox = O("manual_gearbox", main.dashboard);
		main.val_gear_man = Label("val_gear_man", main.manual_gearbox);
		Btns(main.manual_gearbox, "gear_up", "gear_down");
		main.hshifter_gearbox = O("hshifter_gearbox", main.dashboard);
		// The shifter and its container are trigger cubes, 4 and 100 units on a side. The gate
		// boxes below are 8.
		HShifter h = main.hShifter = A<HShifter>(Box(O("hshifter", main.hshifter_gearbox), 4, 4, 4, true).gameObject);
		h.main = main;
		h.pointer = O("pointer", h.gameObject).transform;
		h.container_collider = Box(O("container_collider", main.hshifter_gearbox), 100, 100, 100, true);
		string[] gates = { "gear_r", "gear_1", "gear_2", "gear_3", "gear_4", "gear_5", "gear_6", "gear_n" };
		// Gates are set by field name. For the first seven, i/2 picks a column 10 apart and i%2
		// picks the top or bottom row: gear_r (i=0) sits at (-30,20), gear_1 at (-30,-20), gear_2
		// at (-20,20) and gear_6 (i=6) at (0,20). gear_n (i=7) sits at the origin.
		for (int i = 0; i < gates.Length; i++)
			typeof(HShifter).GetField(gates[i]).SetValue(h, Box(O(gates[i], main.hshifter_gearbox, i < 7 ? -30 + 10 * (i / 2) : 0, i < 7 ? (i % 2 == 0 ? 20 : -20) : 0, 0), 8, 8, 8, true));
		main.led_engine_on = O("led_engine_on", main.dashboard);
		main.led_engine_off = O("led_engine_off", main.dashboard);
		main.led_cruisecontrol_on = O("led_cruisecontrol_on", main.dashboard);
		main.led_cruisecontrol_off = O("led_cruisecontrol_off", main.dashboard);
		main.led_sport_on = O("led_sport_on", main.dashboard);
		main.led_sport_off = O("led_sport_off", main.dashboard);
		main.offLight = O("offLight", main.dashboard);
		main.lowLight = O("lowLight", main.dashboard);
		main.highLight = O("highLight", main.dashboard);
		// Of the three light objects, only offLight starts active.
		main.lowLight.SetActive(false);
		main.highLight.SetActive(false);
		main.blink_left = A<UISprite>(Btn("blink_left", c));
		main.blink_right = A<UISprite>(Btn("blink_right", c));
		main.hazards = A<UISprite>(Btn("hazards", c));
		main.btn_sportmode = Btn("sportmode", c);
		main.btn_mpstats = Btn("mp_stats", c);
		Btns(c, "camera", "pause", "lights_switch", "wipers", "horn", "cruisecontrol", "hide_dashboard", "minimap_zoom", "request_call", "no_turn_cam", "restrict_cam", "multiplayer_cb", "multiplayer_chat", "multiplayer_stats");

		main.Panel_Left = Panel("Panel_Left", ui, false, out c);
		main.btn_steer_left = Btn("steer_left", c);
		main.btn_clutch = Btn("clutch", c);
		main.btn_handbrake = Btn("handbrake", c);
		main.container_normalpedals2 = O("container_normalpedals2", c);
		Btn("brake", main.container_normalpedals2);
		main.container_sliderpedals2 = O("container_sliderpedals2", c);
		main.slider_brake = Slider("slider_brake", main.container_sliderpedals2, "SliderBrake");
		main.slider_clutch = Slider("slider_clutch", main.container_sliderpedals2, "SliderClutch");
		main.steering_wheel = A<TouchSteeringWheel>(O("steering_wheel", c));
		main.steering_wheel.main = main;

		main.Panel_Right = Panel("Panel_Right", ui, false, out c);
		main.btn_steer_right = Btn("steer_right", c);
		main.btn_start_stop = Btn("start_engine", c);
		main.container_normalpedals = O("container_normalpedals", c);
		Btn("accelerate", main.container_normalpedals);
		main.container_sliderpedals = O("container_sliderpedals", c);
		main.slider_gas = Slider("slider_gas", main.container_sliderpedals, "SliderGas");

		main.Panel_Pause = Panel("Panel_Pause", ui, true, out c);
		Label("title", c, "PAUSED");
		main.val_tot_money = Label("val_tot_money", c);
		main.val_curr_earnings = Label("val_curr_earnings", c);
		main.val_curr_xp = Label("val_curr_xp", c);
		main.val_carried_people = Label("val_carried_people", c);
		Btns(c, "resume", "restart", "main_menu", "flip_car");
		// The loop writes into Glow without allocating it, so ControlInGamplay must come with an
		// array of at least four slots. Each mode button calls the cig method of the same name.
		ControlInGamplay cig = A<ControlInGamplay>(O("controls", c));
		string[] modes = { "tilt", "butt", "steer", "manual" };
		for (int i = 0; i < 4; i++)
		{
			cig.Glow[i] = O("glow" + i, cig.gameObject);
			A<UIButton>(O(modes[i], cig.gameObject)).onClick.Add(new EventDelegate(cig, modes[i]));
		}

		main.Panels_Tutorial = new FlyPanel[4];
		for (int i = 0; i < 4; i++)
		{
			main.Panels_Tutorial[i] = Panel("Panel_Tutorial" + i, ui, true, out c);
			Label("title", c, "TUTORIAL " + (i + 1));
			Btn(i < 3 ? "tut_next" : "close", c);
		}
		main.Panel_DrivingMode = Panel("Panel_DrivingMode", ui, true, out c);
		Label("title", c, "DRIVING MODE");
		Btns(c, "options_tilt", "options_buttons", "options_wheels", "options_realmode");
		main.Panel_LevelComplete = Panel("Panel_LevelComplete", ui, true, out c);
		main.winfail_title = Label("winfail_title", c);
		main.val_finish_xp = Label("val_finish_xp", c);
		main.val_finish_time = Label("val_finish_time", c);
		main.val_ontime_bonus = Label("val_ontime_bonus", c);
		main.val_mood_bonus = Label("val_mood_bonus", c);
		main.val_reward = Label("val_reward", c);
		main.btn_sharefb = Btn("share_fb", c);
		main.btn_sharegoogle = Btn("share_google", c);
		Btns(c, "close", "next_level", "restart", "main_menu", "challenge_friend");
		main.Panel_Exam = Panel("Panel_Exam", ui, true, out c);
		main.Panel_ControllerMapping = Panel("Panel_ControllerMapping", ui, true, out c);
		main.Panel_OutOfFuel = Panel("Panel_OutOfFuel", ui, true, out c);
		Label("title", c, "OUT OF FUEL");
		Btn("refill_sos", c);
		main.Panel_Fuel_0 = Panel("Panel_Fuel_0", ui, true, out c);
		Label("title", c, "STOP THE ENGINE TO REFUEL");
		main.Panel_Fuel_1 = Panel("Panel_Fuel_1", ui, true, out c);
		Label("title", c, "REFUEL");
		main.val_refill_cost = Label("val_refill_cost", c);
		Btns(c, "refill", "close");
		main.Panel_Fuel_Wait = Panel("Panel_Fuel_Wait", ui, true, out c);
		Label("title", c, "REFUELLING");
		main.Panel_Tablet = Panel("Panel_Tablet", ui, true, out c);
		main.Panel_Tablet.tablet = true;
		Label("title", c, "PRIVATE RIDE");
		Btns(c, "take_tablet_ride", "decline_tablet_ride");
		main.Panel_MpStats = Panel("Panel_MpStats", ui, true, out c);
		main.multiplayer_gpgs.players_stats = new MpPlayerStats[8];
		for (int i = 0; i < 8; i++)
		{
			MpPlayerStats s = main.multiplayer_gpgs.players_stats[i] = A<MpPlayerStats>(O("player" + i, c));
			s.username = Label("username", s.gameObject);
			s.money = Label("money", s.gameObject);
		}
		main.pass_mood = A<UIProgressBar>(O("pass_mood", ui));
		main.fuel_progress = A<UIProgressBar>(O("fuel_progress", ui));
		MusicPlayer music = A<MusicPlayer>(O("music", ui));
		music.main = main;
		// Each button is named music_ plus the lowered method name, such as music_scansongs, and
		// calls that method on music.
		foreach (string s in new[] { "ScanSongs", "Play", "Stop", "Next", "Prev" })
			A<UIButton>(O("music_" + s.ToLower(), music.gameObject)).onClick.Add(new EventDelegate(music, s));

		// Each root needs its own Done pass, because Fill only walks the tree under the root it is
		// given.
		foreach (GameObject r in new[] { m, cam, sky, main.minimap.gameObject, main.mainLoader.gameObject, ui }) Done(r);
	}

	// ---- map scene: a straight road along +z from the spawn point, world objects on it, lanes and sidewalks beside it ----
	static void Map(int n)
	{
		// n changes only the root's name; every map gets the same layout.
		GameObject root = O("map" + n, null);
		Map map = A<Map>(root);
		A<FastLoaderLevel>(root);
		int k = 0;
		// Each non-empty level prefab name gets a plain empty marker at x -50, spaced 40 apart
		// along z. k counts only those names, so with {"a","","b"} a sits at z 0 and b at z 40.
		foreach (string p in LevelPrefabs()) if (p != "") O(p, root, -50, 0, 40 * k++);
		map.spawn_point = O("spawn_point", root).transform;
		// The traffic lanes run in opposite directions at x 4 and x -4, each capped at 3 cars. The
		// bike lane at x 7 runs the same way as lane 0, and the sidewalks at x 10 and -10 run one
		// each way.
		map.waypoints = new[] { Lane("traffic_lane_0", root, 4, -400, 3000, 3), Lane("traffic_lane_1", root, -4, 3000, -400, 3) };
		map.bike_waypoints = new[] { Lane("bike_lane", root, 7, -400, 3000, 2) };
		map.humans_waypoints = new[] { Lane("sidewalk_0", root, 10, 20, 3000, 0), Lane("sidewalk_1", root, -10, 3000, -400, 0) };
		foreach (Waypoints w in map.humans_waypoints) A<PathManager>(w.gameObject);
		map.finish_points = new FinishPoint[3];
		for (int i = 0; i < 3; i++)
		{
			// Finish triggers sit at z 900, 1800 and 2700, each with an exit point 8 units along
			// x.
			FinishPoint f = map.finish_points[i] = A<FinishPoint>(O("finish" + i, root, 0, 0, 900 * (i + 1), "finish_point"));
			Box(f.gameObject, 12, 6, 10, true);
			f.exitpoint_0 = O("exitpoint_0", f.gameObject, 8, 0, 0).transform;
		}
		map.pickup_points = new[] { O("pickup0", root, 9, 0, 1300).transform, O("pickup1", root, 9, 0, 2200).transform, O("pickup2", root, 9, 0, 3000).transform };

		// The minimap road is a separate root, outside the map and not passed to Done. Markers
		// every 100 units from -400 to 3000 make 35 in all.
		GameObject mm = O("minimap", null, 0, 1000, 0, "minimap");
		for (int z = -400; z <= 3000; z += 100) O("road" + z, mm, 0, 0, z);

		// The road features lie along z from the spawn point at the origin: gas station behind it
		// at -25, speed bump at 30, barrier at 50, semafor with isOn at 70, railway crossing at
		// 250 and tumbleweed at 350.
		A<Point>(Box(O("gas_station", root, 0, 0, -25, "point_gas"), 8, 6, 8, true).gameObject);
		Box(O("speed_bump", root, 0, 0, 30, "speed_bump"), 8, 1, 1, true);
		Barrier b = A<Barrier>(Box(O("barrier", root, 0, 0, 50, "barrier"), 8, 6, 4, true).gameObject);
		b.anim = A<Animation>(b.gameObject);
		A<SemaforPart>(Box(O("semafor", root, 0, 0, 70, "semaforOn"), 24, 6, 4, true).gameObject).isOn = true;

		// The crossing's children are local to it, so the caleferata trigger lands at world z 210.
		// The train starts 150 units toward -x, and target_train_pos is at +300.
		CaleFerata cf = A<CaleFerata>(Box(O("railway_crossing", root, 0, 0, 250), 30, 6, 8, true).gameObject);
		Box(O("caleferata", cf.gameObject, 0, 0, -40, "caleferata"), 8, 6, 4, true);
		cf.dont_cross0 = Box(O("dont_cross0", cf.gameObject, 4, 0, -10), 4, 6, 4, true);
		cf.dont_cross1 = Box(O("dont_cross1", cf.gameObject, -4, 0, 10), 4, 6, 4, true);
		cf.train = O("train", cf.gameObject, -150, 1, 0, "train");
		// A kinematic body is not moved by physics forces, and the train's box is a trigger.
		A<Rigidbody>(cf.train).isKinematic = true;
		Box(cf.train, 30, 4, 4, true);
		cf.target_train_pos = O("target_train_pos", cf.gameObject, 300, 1, 0).transform;

		Tumbleweed tw = A<Tumbleweed>(Box(O("tumbleweed", root, 0, 0, 350, "tumbleweed"), 20, 6, 4, true).gameObject);
		// The path has two points at z 380, spanning x -30 to 30, and the mover starts on the
		// first of them.
		PathManager twp = A<PathManager>(O("tumbleweed_path", root, 0, 0, 380));
		O("wp0", twp.gameObject, -30);
		O("wp1", twp.gameObject, 30);
		splineMove sm = A<splineMove>(O("tumbleweed0", root, -30, 0, 380));
		sm.pathContainer = twp;
		tw.tumbleweeds = new[] { sm };

		A<SemaforPart>(Box(O("tram_semafor", root, -40, 0, 40, "semaforOff"), 24, 6, 4, true).gameObject);
		Tram tram = A<Tram>(O("tram", root, -40, 0, 0));
		// The mask covers layers 11 and 8, the layers given to Car and Bike (11) and to Truck (8).
		// Human, Car and Bike use the same mask.
		tram.myLayerMask = 1 << 11 | 1 << 8;
		A<Rigidbody>(tram.gameObject).drag = 1;
		Box(tram.gameObject, 3, 3, 12, false);
		tram.ray_F = O("ray_F", tram.gameObject, 0, 1, 7).transform;
		GameObject tw0 = O("tram_waypoints", root);
		// The (x, z) pairs are (-40,0), (-40,80), (-80,80), (-80,0) and (-40,0). The fifth point
		// repeats the first, closing a rectangle that starts at the tram.
		float[] loop = { -40, 0, -40, 80, -80, 80, -80, 0, -40, 0 };
		tram.waypoints = new Transform[5];
		for (int i = 0; i < 5; i++) tram.waypoints[i] = O("wp" + i, tw0, loop[2 * i], 0, loop[2 * i + 1]).transform;
		Done(root);
	}

	// ---- prefabs ----
	static GameObject Truck(int id)
	{
		GameObject g = O("car" + id, null);
		g.layer = 8;
		Rigidbody rb = A<Rigidbody>(g);
		Box(g, 2.4f, 3, 7, false);
		Drivetrain dt = A<Drivetrain>(g);
		VehicleController vc = A<VehicleController>(g);
		// Links between components on g are set by hand. Done keeps them because they point at g
		// itself, not at child placeholders.
		vc.drivetrain = dt;
		A<CarDynamics>(g);
		SoundController sc = A<SoundController>(g);
		A<VehicleCameras>(g);
		Vehicle v = A<Vehicle>(g);
		vc.vehicle = v;
		v.vehicleController = vc;
		v.rigidbody = rb;
		v.soundController = sc;
		v.id = id;
		v.category = 2;
		// A single assignment sets both the capacity and the fuel left, so every truck starts with
		// a full tank.
		v.fuel_tank_capacity = v.current_fuel_left = 600;
		v.wipers = A<Wipers>(O("wiper_blades", g));
		v.wipers.blades = new[] { O("blade", v.wipers.gameObject).transform };
		v.start_engine = A<AudioSource>(O("sound_start_engine", g));
		v.sounds_air = new[] { A<AudioSource>(O("sound_air", g)) };
		v.stops = Lights(g, "stop_light");
		v.blinkers_left = Lights(g, "blinker_left");
		v.blinkers_right = Lights(g, "blinker_right");
		v.low_beam = Lights(g, "low_beam");
		v.high_beam = Lights(g, "high_beam");
		v.rear_lights = Lights(g, "rear_light");
		v.projection_light = O("projection_light", g, 0, 1, 3);
		A<Projector>(v.projection_light);
		v.mirrors = new[] { A<Mirror>(O("mirror_left", g, -1.4f, 2, 3)), A<Mirror>(O("mirror_right", g, 1.4f, 2, 3)) };
		foreach (Mirror mr in v.mirrors) A<MeshRenderer>(mr.gameObject);
		v.human_enter_door_point = O("human_enter_door_point", g, 2.5f, 0, 0.5f).transform;
		v.human_enter_door_point2 = O("human_enter_door_point2", g, 1.6f, 0, 0.5f).transform;
		v.human_enter_inside_point = O("human_enter_inside_point", g, 0.5f, 0.8f, 0.5f).transform;
		return Done(g);
	}

	static GameObject Showroom(int id)
	{
		ShowroomVehicle s = A<ShowroomVehicle>(O("car" + id, null));
		// Stats grow linearly with id: car0 has 150 hp, 400 torque and 1500 weight, while car4 has
		// 350, 1000 and 3500. Ids 0 to 2 are RWD and ids 3 and 4 are AWD.
		s.hp = 150 + 50 * id;
		s.torque = 400 + 150 * id;
		s.weight = 1500 + 500 * id;
		s.traction = id < 3 ? "RWD" : "AWD";
		return Done(s.gameObject);
	}

	static GameObject Remote(int id)
	{
		// This prefab is named truck plus id, although it is registered as
		// VehiclesMultiplayer/car. It carries Truck's light set but gets no layer.
		GameObject g = O("truck" + id, null);
		A<Rigidbody>(g);
		Box(g, 2.4f, 3, 7, false);
		VehicleMultiplayer v = A<VehicleMultiplayer>(g);
		v.stops = Lights(g, "stop_light");
		v.blinkers_left = Lights(g, "blinker_left");
		v.blinkers_right = Lights(g, "blinker_right");
		v.low_beam = Lights(g, "low_beam");
		v.high_beam = Lights(g, "high_beam");
		v.rear_lights = Lights(g, "rear_light");
		v.projection_light = O("projection_light", g, 0, 1, 3);
		A<Projector>(v.projection_light);
		return Done(g);
	}

	static GameObject Human(int n)
	{
		GameObject g = O("human" + n, null, 0, 0, 0, "human");
		g.layer = 23;
		AI_Human h = A<AI_Human>(g);
		// sex alternates with n: odd n gives 1 and even n gives 0.
		h.sex = n % 2;
		h.main_collider = Box(g, 0.6f, 1.8f, 0.6f, false);
		h.human = O("human", g);
		h.animator = A<Animator>(h.human);
		h.mesh_renderer = A<SkinnedMeshRenderer>(h.human);
		h.taxi_enter_point = O("taxi_point", g, 0, 0, 0, "point_taxi");
		Box(h.taxi_enter_point, 24, 6, 40, true);
		h.ray_F = O("ray_F", g, 0, 1, 0.5f).transform;
		h.myLayerMask = 1 << 11 | 1 << 8;
		h.human_pos = O("human_pos", g, 0, 1, 0).transform;
		h.arrow = O("arrow", g, 0, 2.5f, 0).transform;
		h.sounds_call_taxi = new[] { A<AudioSource>(O("sound_call_taxi", g)) };
		h.path_enter_car = A<PathManager>(O("path_enter_car", g));
		// enter_path_0 to enter_path_5 are set by field name. Each is an empty child of
		// path_enter_car, placed at its origin.
		for (int i = 0; i < 6; i++) typeof(AI_Human).GetField("enter_path_" + i).SetValue(h, O("enter_path_" + i, h.path_enter_car.gameObject).transform);
		return Done(g);
	}

	static GameObject Car(int n)
	{
		GameObject g = O("traffic" + n, null, 0, 0, 0, "Traffic");
		g.layer = 11;
		A<Rigidbody>(g);
		Box(g, 2, 2, 4.5f, false);
		AI_Car a = A<AI_Car>(g);
		// ray_F at z 2.5 sits just past the front of the 4.5-long box.
		a.ray_F = O("ray_F", g, 0, 0.5f, 2.5f).transform;
		a.myLayerMask = 1 << 11 | 1 << 8;
		return Done(g);
	}

	static GameObject Bike()
	{
		GameObject g = O("bike", null, 0, 0, 0, "Bike");
		g.layer = 11;
		// FreezeRotation locks rotation on all three axes, so collisions cannot turn the bike.
		A<Rigidbody>(g).constraints = RigidbodyConstraints.FreezeRotation;
		Box(g, 0.6f, 1.8f, 1.8f, false);
		BikeRider b = A<BikeRider>(g);
		b.anim = A<Animation>(g);
		b.ray_F = O("ray_F", g, 0, 0.5f, 1.2f).transform;
		b.myLayerMask = 1 << 11 | 1 << 8;
		b.light_front = O("light_front", g);
		b.light_front.SetActive(false);
		return Done(g);
	}
}
