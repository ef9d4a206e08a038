// The menu scenes built by the host: Intro (0), MainMenu (1), LoadGameplay (2).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// The menu scenes take indices 0 to 2; GameScenes registers 3 and up.
		Engine.RegisterScene(0, "Intro", BuildIntro);
		Engine.RegisterScene(1, "MainMenu", BuildMenu);
		// LoadGameplay is a single object holding its script and its placeholders.
		Engine.RegisterScene(2, "LoadGameplay", () => Build.Fill(Build.Add<LoadGameplay>(Build.Obj("LoadGameplay")).gameObject));
	}

	/// <summary>
	/// SplashEvents looks up Intro with GetComponent, so both must sit on the same root.
	/// </summary>
	static void BuildIntro()
	{
		GameObject root = Build.Obj("Intro");
		Build.Add<Intro>(root);
		Build.Add<SplashEvents>(root);
		Build.Fill(root);
	}

	static void BuildMenu()
	{
		GameObject root = Build.Obj("MainMenu");
		Transform rt = root.transform;
		MainMenu mm = Build.Add<MainMenu>(root);
		VehicleChooser vc = Build.Add<VehicleChooser>(root);
		Options op = Build.Add<Options>(root);
		MainMenu_GPGS mp = Build.Add<MainMenu_GPGS>(root);
		InAppWrapper iap = Build.Add<InAppWrapper>(root);
		musicChange vol = Build.Add<musicChange>(root);
		mm.vehChooser = vc;
		mm.in_app_wrapper = iap;
		mm.ach_wrapper = Build.Add<AchievementsWrapper>(root);
		mm.futureAd = Build.Add<FutureAd>(root);
		mm.mapConfigure = Build.Add<currMapConfigure>(root);
		// These back-links to MainMenu are set by hand, so Fill leaves them alone.
		vc.mainMenu = mp.mainMenu = iap.mainMenu = mm;
		mm.selected_color = Color.green;

		// Panels as MainMenu.SetPanel shows them; each main_obj carries its slide animation and a title label.
		mm.panel_Start = Panel(rt, "PLAY", false);
		mm.Panel_Main = Panel(rt, "MAIN MENU", true);
		mm.Panel_Settings = Panel(rt, "SETTINGS", false);
		mm.Panel_Garage = Panel(rt, "GARAGE", false);
		mm.Panel_Map = Panel(rt, "CAREER", false);
		mm.Panel_FreeRide = Panel(rt, "FREE RIDE", false);
		mm.Panel_Stats = Panel(rt, "STATS", false);
		mm.Panel_GetMoney = Panel(rt, "STORE", false);
		mm.Panel_BeforeQuit = Panel(rt, "QUIT GAME?", false);

		// One button a MainMenu_Buttons flag, named after it; buy-with-money and with-coins sit in the garage's buy group.
		Transform bt = Build.Obj("buttons", rt).transform;
		GameObject buy = Build.Obj("btn_buy", bt);
		Dictionary<string, GameObject> b = new Dictionary<string, GameObject>();
		// Each public bool field of MainMenu_Buttons gets its own object with only that flag set.
		// b maps each field name to its object, so every b[...] lookup below needs a field of that
		// name.
		foreach (FieldInfo f in typeof(MainMenu_Buttons).GetFields())
			if (f.FieldType == typeof(bool))
			{
				bool inBuy = f.Name == "purchase_vehicle" || f.Name == "unlock_veh";
				MainMenu_Buttons mb = Build.Add<MainMenu_Buttons>(Build.Obj(f.Name, inBuy ? buy.transform : bt));
				f.SetValue(mb, true);
				mb.mainMenu = mm;
				mb.options = op;
				b[f.Name] = mb.gameObject;
			}
		mm.btn_startgame = b["start_game"];
		mm.btn_giftbox = b["giftbox"];
		mm.btn_loginfb = b["login_fb"];
		mm.freeMoneyBtn = b["freeGold"];
		vc.btn_select = b["vehicle_selected"];
		vc.btn_buy = buy;
		vc.btn_share_unlock = b["share_to_unlock"];

		// Handlers the scene wires to NGUI event lists (nothing in the code calls them).
		On(b["freeGold"], new EventDelegate(b["freeGold"].GetComponent<MainMenu_Buttons>(), "Watch"));
		On(b["share_to_unlock"], new EventDelegate(vc, "FbSharedToUnlock"));
		On(Build.Obj("hypertaxi", buy.transform), new EventDelegate(vc, "PurchaseVehicle"));
		On(b["ready"], new EventDelegate(mp, "IAmReady"));
		string[] w = { "day", "night", "clear", "rain", "snow", "fog" };
		// k is a per-iteration copy for the lambda. Day and night (k 0 and 1) call DayNight(k),
		// and clear, rain, snow and fog call WeatherChange with 0 to 3.
		for (int i = 0; i < w.Length; i++)
		{
			int k = i;
			// The menu and the multiplayer script each get their own button set, found by field
			// name.
			typeof(MainMenu).GetField("weather_" + w[i]).SetValue(mm, Build.Add<UIButton>(b["weather_" + w[i]]));
			typeof(MainMenu_GPGS).GetField("weather_" + w[i]).SetValue(mp, Build.Add<UIButton>(b["mp_weather_" + w[i]]));
			On(b["mp_weather_" + w[i]], new EventDelegate(() => { if (k < 2) mp.DayNight(k); else mp.WeatherChange(k - 2); }));
		}
		// The volume slider calls changeVolume on musicChange, which also keeps the slider.
		UISlider slider = Build.Add<UISlider>(Build.Obj("volume", rt));
		slider.onChange.Add(new EventDelegate(vol, "changeVolume"));
		vol.musicSlider = slider;
		// One object holds the UIInput and the TextInput that handles its submit, so typing into
		// mInput and submitting reaches TextInput.OnSubmit.
		GameObject plate = Build.Obj("mInput", rt);
		mm.mInput = Build.Add<UIInput>(plate);
		TextInput ti = Build.Add<TextInput>(plate);
		ti.mainMenu = mm;
		mm.mInput.onSubmit.Add(new EventDelegate(ti, "OnSubmit"));
		mp.players_grid_parent = Build.Add<UIGrid>(Build.Obj("players", rt));
		vc.cam_script = Build.Add<CamTouchGarage>(Build.Obj("garage_camera", rt));
		GameObject notEnough = Build.Obj("container_notenough_coins", rt);
		Build.Add<UILabel>(notEnough).text = "NOT ENOUGH";
		notEnough.SetActive(false);
		mm.container_notenough_coins = notEnough;

		// Garage: the price label's parent widget holds the coin "Sprite" VehicleChooser finds.
		Transform garage = mm.Panel_Garage.main_obj.transform;
		GameObject price = Build.Obj("price", garage);
		Build.Add<UISprite>(price);
		Build.Obj("Sprite", price.transform);
		vc.val_xptounlock = Build.Add<UILabel>(Build.Obj("val_xptounlock", price.transform));
		// Place must run before UILocalize is added to txt_xptounlock, because that step needs the
		// placeholder to exist.
		Build.Place(vc, garage, "txt_xptounlock", "val_coinstounlock", "val_traction", "val_horsepower", "val_torque", "val_weight", "locked", "txt_comingsoon");
		Build.Add<UILocalize>(vc.txt_xptounlock.gameObject).key = "price";

		// Settings: the option labels and the four steering-mode objects (labels, so show tells the mode).
		Transform settings = mm.Panel_Settings.main_obj.transform;
		Build.Place(op, settings, "metrics", "transmission", "graphics", "pedals");
		// Each steering label shows its mode in capitals, such as TILT, and starts inactive.
		foreach (string s in new[] { "tilt", "buttons", "wheel", "real" })
			typeof(Options).GetField("steering_" + s).SetValue(op, Label("steering_" + s, settings, s.ToUpper()));

		// Career maps indexed by Level.map (map 1 locked below level 5), free-ride map groups indexed by openMaps.
		Transform map = mm.Panel_Map.main_obj.transform;
		Build.Place(mm, map, "map_lock");
		// map_lock is placed first, because unlock_level_needed goes under its transform.
		Build.Place(mm, mm.map_lock.transform, "unlock_level_needed");
		mm.maps = new GameObject[3];
		// The three career map labels read MAP 0 to MAP 2 and all start inactive.
		for (int i = 0; i < mm.maps.Length; i++) mm.maps[i] = Label("career_map" + i, map, "MAP " + i);
		mm.freeMaps = new GameObject[6];
		// The free-ride groups start inactive under the FREE RIDE panel.
		for (int i = 0; i < mm.freeMaps.Length; i++) (mm.freeMaps[i] = Build.Obj("free_maps" + i, mm.Panel_FreeRide.main_obj.transform)).SetActive(false);
		// Fill runs last, so only references still null after all the wiring above get
		// placeholders beside their owners.
		Build.Fill(root);
	}

	/// <summary>
	/// The panel object is named by its title. Its child named panel holds the Animation and the
	/// title label, and is active only when shown is true.
	/// </summary>
	static CustomPanel Panel(Transform parent, string title, bool shown)
	{
		CustomPanel p = Build.Add<CustomPanel>(Build.Obj(title, parent));
		p.main_obj = Build.Obj("panel", p.transform);
		Build.Add<Animation>(p.main_obj);
		Build.Add<UILabel>(p.main_obj).text = title;
		p.main_obj.SetActive(shown);
		return p;
	}

	/// <summary>
	/// Labels built here start inactive, so show lists them only after the menu activates them.
	/// </summary>
	static GameObject Label(string name, Transform parent, string text)
	{
		GameObject go = Build.Obj(name, parent);
		Build.Add<UILabel>(go).text = text;
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Adds or reuses a UIButton and appends d to its click list.
	/// </summary>
	static void On(GameObject go, EventDelegate d) { Build.Add<UIButton>(go).onClick.Add(d); }
}

// Intro's splash animation events, played by the host: LoadMainMenu, then FinishedAllTrans when the 2 s animation ends.
public class SplashEvents : MonoBehaviour
{
	void Start()
	{
		Invoke("Load", 0.5f);
		Invoke("Done", 2f);
	}

	void Load() { GetComponent<Intro>().LoadMainMenu(); }

	void Done() { GetComponent<Intro>().FinishedAllTrans(); }
}
