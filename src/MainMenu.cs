/*
 * Drives the main menu scene. Awake and Start fill the counters from Level and start the fade-in,
 * ads and sign-in. Menu screens are switched by number through SetPanel, which always ends by
 * hiding every other panel via CloseOthers, and Back maps each number to its parent screen.
 * Facebook and cloud-save callbacks are subscribed in OnEnable and removed in OnDisable. StartGame
 * and Continue fade the picture and the volume, then load the gameplay scene.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;
using System;

public class MainMenu : MonoBehaviour {
	/// <summary>
	/// Panel numbers used by SetPanel: 0 main, 2 settings, 3 garage, 4 map, 6 free ride, 10 stats,
	/// 11 get money, 14 before quit, 18 start.
	/// </summary>
	int currentPanel = 0;
	int lastPanel = 0;
	public CustomPanel panel_Start;
	public CustomPanel Panel_Main;
    public CustomPanel Panel_Settings;
    public CustomPanel Panel_Garage;
    public CustomPanel Panel_Map;
    public CustomPanel Panel_FreeRide;
    public CustomPanel Panel_Stats;
	public CustomPanel Panel_GetMoney;
	public CustomPanel Panel_BeforeQuit;
	public GameObject btn_startgame;
	public GameObject container_notenough_coins;
    public VehicleChooser vehChooser;
    public UITexture background_texture;
    public UILabel unlock_level_needed;
    public GameObject map_lock;
	
	 public GameObject Gamepad_Connected;
	
	 public static bool controller_connected;
	
	
	 float last_update_logingpg;
	
	 bool login_gpg;
	
	 public GameObject btn_giftbox;
	 public Animation anim_giftbox;
	 float last_update_giftbox;
	 public GameObject gift_rewarded;
	
	public UIInput mInput;

    public UILabel mCarplate_label;

    public UISprite transition;
    bool fade_to_transparent = false;
    bool fade_to_black = false;

    /// <summary>
    /// Together with last_update, remembers a first Escape press on the main panel so a second
    /// press within two seconds can open the quit panel.
    /// </summary>
    bool clicked_once = false;
    float last_update;
    public Hanging hanging;

    public GameObject[] maps;

    public UILabel val_xp;
    public UILabel val_money;
    public UILabel val_coins;

    public UILabel progress_curr_level;
    public UILabel progress_hoursplayer;
    public UILabel progress_distance;
    public UIProgressBar progress_slider;

    public UILabel price_coins0;
    public UILabel price_coins1;
    public UILabel price_coins2;
    public UILabel price_coins3;
    public UILabel price_coins4;
    
    public UILabel price_ads;

    public string price_hypercar;

    public UITexture profile_pic;
    public UILabel first_name;
    public UILabel last_name;

    public GameObject btn_loginfb;
    public GameObject fb_container;

    public static bool invite_pressed = false;

    int day_night = 0;
    int weather = 0;
    public Color selected_color;

    public UIButton weather_day;
    public UIButton weather_night;
    public UIButton weather_clear;
    public UIButton weather_rain;
    public UIButton weather_snow;
    public UIButton weather_fog;

	public InAppWrapper in_app_wrapper;
	public AchievementsWrapper ach_wrapper;
	
	public FutureAd futureAd;
	public UITexture adTexture;

	public GameObject freeMoneyBtn;
	private bool isNotShown = true;
    void Awake()
    {
        // Fixed at 60 so the Time.deltaTime-driven fades below advance smoothly.
        Application.targetFrameRate = 60;
		if(Level.GetFirstTime()==0){
            SetFirstTimeThings();
        }
        // -1 is Unity's never-sleep setting, keeping the screen on while the menu is open.
        Screen.sleepTimeout = -1;

        if (Input.GetJoystickNames().Length > 0)
        {
            Gamepad_Connected.SetActive(true);
            controller_connected = true;
			
            
        }
        else
        {
            UICamera.selectedObject = null;
			 controller_connected = false;
        }
	
		transition.gameObject.SetActive(true);
        fade_to_transparent = true;

        // The "#,###" format prints an empty string for zero, so zero is written out explicitly
        // here and in the other counters.
        if (Level.GetGold() == 0)
        {
            val_coins.text = "0";
        }
        else
        {
            val_coins.text = Level.GetGold().ToString("#,###");
        }

        if (Level.GetTotalXP() == 0)
        {
            val_xp.text = "0";
        }
        else
        {
            val_xp.text = Level.GetTotalXP().ToString("#,###");
        }
        if (Level.GetMoney() == 0)
        {
            val_money.text = "0";
        }
        else
        {
            val_money.text = Level.GetMoney().ToString("#,###");
        }
        if (Level.GetTotalTime() != 0)
        {
            progress_hoursplayer.text = (Level.GetTotalTime() / 60).ToString() + " Mins";
        }
        else
        {
            progress_hoursplayer.text = "0 Hours";
        }
        progress_distance.text = Level.GetTotalDistance().ToString("n0") + " KM";

        progress_curr_level.text = Level.GetLevel().ToString();
        // XP left over from earlier levels, at 3000 per level; with 7500 XP at level 3 this gives
        // 1500, so the bar shows 0.5.
        float dif = Level.GetTotalXP() - 3000 * (Level.GetLevel() - 1);
        progress_slider.value = dif / 3000;


        mCarplate_label.text = Level.GetLicensePlateText();
		map_lock.SetActive(false);
		Time.timeScale = 1;
		AudioListener.volume = Level.GetVolume();
		AudioListener.pause = false;
		Level.multiplayer = 0;
		//Start Level
		Level.map = 0;
		Level.map_level = 0;
		// Records value 1 for vehicle slot 0 on every launch.
		Level.SetPurchasedVehicle(0, 0, 1);
		Panel_Main.is_active = true;
		Level.SetPlayTimes(Level.GetPlayTimes() + 1);

    }
    // Use this for initialization
    void Start () {
		// The timestamp lets Update delay Play Games sign-in by three seconds after Start.
		last_update_logingpg = Time.time;
		login_gpg = true;
        FacebookAndroid.init(true);
        // Banner and interstitial ads start only when ad removal is not recorded and no gamepad
        // was found in Awake.
        if (Level.GetRemoveAds() == 0 && !controller_connected)
        {
            AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_ID", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
            Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
        }
	  
		DoAchievements();
		RefreshCoins();
	}
	/// <summary>
	/// Each subscription here is undone in OnDisable, so handlers are not added twice when the
	/// object is re-enabled.
	/// </summary>
	void OnEnable()
	{
	
		// Listen to the Facebook and cloud save events
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.shareDialogSucceededEvent += shareDialogSucceededEvent;
		GPGManager.loadSnapshotSucceededEvent += loadSnapshotSucceededEvent;
		GPGManager.snapshotListUserSelectedSnapshotEvent += snapshotListUserSelectedSnapshotEvent;
	}

	
	void OnDisable()
	{
		// Remove all the event handlers
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.shareDialogSucceededEvent -= shareDialogSucceededEvent;
		GPGManager.loadSnapshotSucceededEvent -= loadSnapshotSucceededEvent;
		GPGManager.snapshotListUserSelectedSnapshotEvent -= snapshotListUserSelectedSnapshotEvent;
	}
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (currentPanel != 0)
            {
                Back();
            }
            else
            {
                if (!clicked_once)
                {
                    clicked_once = true;
                    last_update = Time.time;
                }
                else
                {
                    // A second Escape within two seconds opens the quit panel; a later one starts
                    // a new two-second window.
                    if (Time.time < last_update + 2)
                    {
						SetPanel(14);
                    }
                    else
                    {
                        clicked_once = true;
                        last_update = Time.time;
                    }
                }
            }
        }
		// Runs only once, since login_gpg is cleared before authenticating.
		if(login_gpg &&Time.time - last_update_logingpg >3){
			login_gpg = false;
			PlayGameServices.setWelcomeBackToastSettings(Prime31.GPGToastPlacement.Bottom,10);
			PlayGameServices.authenticate();
		}

		// Tried every frame until a texture arrives. isNotShown is cleared only once the texture
		// is non-null, so it stops after the first success. The PlayerPrefs counter under the key
		// in variabila caps this at under five.
		if(futureAd.variabila != string.Empty && isNotShown && PlayerPrefs.GetInt(futureAd.variabila) < 5){		
			adTexture.mainTexture = futureAd.textura;
			if(adTexture.mainTexture != null){
				isNotShown = false;
				Debug.Log("这里原来会打印一个广告，Setpanel方法打开Game_Add界面");
			}
		}
    }

    /// <summary>
    /// Maps each panel number to its parent: 5 to 4, 4 and 6 and 8 to 3, 9 and 12 to 8, anything
    /// else to the main panel 0.
    /// </summary>
    public void Back()
    {
        if (currentPanel == 5)
        {
            SetPanel(4);
        }
        else if (currentPanel == 4)
        {
            SetPanel(3);
        }
        else if (currentPanel == 6)
        {
            SetPanel(3);
        }
        else if (currentPanel == 8)
        {
            SetPanel(3);
        }
        else if (currentPanel == 9)
        {
            SetPanel(8);
        }
        else if (currentPanel == 12)
        {
			// Leaving panel 12 also leaves the multiplayer room before going back.
			Prime31.GPGMultiplayer.leaveRoom();
            SetPanel(8);
        }
       
        else
        {
			
            SetPanel(0);
        }
    }

    public void SetPanel(int p)
    {
		// The free money button is shown only on the main panel and the garage.
		if(p == 0 || p== 3){
			freeMoneyBtn.SetActive(true);
		}else{
			freeMoneyBtn.SetActive(false);
		}
        // Panel numbers without a branch below, such as 13, show nothing, but CloseOthers still
        // hides every other panel.
        lastPanel = currentPanel;
        currentPanel = p;

        if (p == 0)
        {
            Panel_Main.Show(true);
        }
        else if (p == 2)
        {
            Panel_Settings.Show(true);
        }
        else if (p == 3)
        {
            Panel_Garage.Show(true);
            // Fades the background texture out while the garage is open; CloseOthers fades it back
            // in when the garage closes.
            StartCoroutine(FadeOuter(background_texture, 0.5f));
        }
        else if (p == 4)
        {
            Panel_Map.Show(true);
                // Entering the map panel always resets the selection to the first map.
                Level.map = 0;
            maps[Level.map].SetActive(true);
            map_lock.SetActive(false);
            btn_startgame.SetActive(true);
        }
        else if (p == 6)
        {
            Panel_FreeRide.Show(true);
            // Shows the free-ride map previews for the two maps numbered in the configuration;
            // openMaps turns each "mapN" name into a preview object.
            string firstMap = "map" + mapConfigure.currMap.ToString();
            string secondMap = "map" + mapConfigure.currMap2.ToString();
            openMaps(firstMap);
            openMaps(secondMap);
        }
        else if (p == 10)
        {
            Panel_Stats.Show(true);
        }
		else if(p == 11){

			Panel_GetMoney.Show(true);
		}
		else if (p == 14)
		{
			
			Panel_BeforeQuit.Show(true);
		}
		else if (p == 18)
		{
			panel_Start.Show(true);
		}
        CloseOthers(currentPanel);
    }
	/// <summary>
	/// The 1 s picture fade outlasts the 0.8 s volume fade, so sound is silent before FadeIn loads
	/// the gameplay scene.
	/// </summary>
	public void Continue(){

		transition.gameObject.SetActive(true);
		StartCoroutine(FadeIn(transition, 1f, true));
		Level.loadGame = 1;
		StartCoroutine(VolumeFader(false,0.8f) );
	}
	public void StartGame(){
		


		transition.gameObject.SetActive(true);
		Level.loadGame = 1;
		
		StartCoroutine(FadeIn(transition, 1f, true));
		StartCoroutine(VolumeFader(false,0.8f) );
	}

	void LateUpdate() {
		// Starts the fade only once, since the flag is cleared right away. The alpha check runs in
		// the same frame as the start, so it hides the overlay only if it is already nearly
		// transparent.
		if (fade_to_transparent) {
			StartCoroutine(FadeOuter(transition, 2.5f));
			fade_to_transparent = false;
			if(transition.color.a <= 0.1f){
				transition.gameObject.SetActive(false);
			}
		}
		// Replays the gift box animation every 10 seconds.
		if (Time.time - last_update_giftbox > 10) {
			anim_giftbox.Play();
			last_update_giftbox = Time.time;
		}
	}
    /// <summary>
    /// Hides each panel whose number differs from p and is still active. Leaving the map panel also
    /// hides the selected map object.
    /// </summary>
    public void CloseOthers(int p)
    {
        if (p != 0 && Panel_Main.is_active)
        {
            Panel_Main.Hide(true);
        }
        if (p != 2 && Panel_Settings.is_active)
        {
            Panel_Settings.Hide(true);
        }
        if (p != 3 && Panel_Garage.is_active)
        {
            Panel_Garage.Hide(true);
            StartCoroutine(FadeIn(background_texture, 0.5f, false));
        }
        if (p != 4 && Panel_Map.is_active)
        {
            Panel_Map.Hide(true);
		  maps[Level.map].SetActive(false);
        }
        if (p != 6 && Panel_FreeRide.is_active)
        {
            Panel_FreeRide.Hide(true);
        }
        if (p != 10 && Panel_Stats.is_active)
        {
            Panel_Stats.Hide(true);
        }
		if (p != 11 && Panel_GetMoney.is_active)
		{
			Panel_GetMoney.Hide(true);
		}
		
		if (p != 14 && Panel_BeforeQuit.is_active)
		{
			Panel_BeforeQuit.Hide(true);
		}
		if(p != 18 && panel_Start.is_active){
			panel_Start.Hide(true);
		}
    }

    /// <summary>
    /// Always returns a value in [0, m) even for negative x: mod(-1, 4) is (-1 + 4) % 4 = 3, so
    /// stepping left from the first map wraps to the last.
    /// </summary>
    int mod(int x, int m)
    {
        return (x % m + m) % m;
    }

	public void RefreshCoins(){
		if(Level.GetGold() == 0){
			val_coins.text = "0";
		}else{
			val_coins.text = Level.GetGold().ToString("#,###");
		}
		if(Level.GetMoney() == 0){
			val_money.text = "0";
		}else{
			val_money.text = Level.GetMoney().ToString("#,###");
		}
		// The gift box goes away only once the Facebook like, YouTube subscription and Google
		// follow are all recorded.
		if(Level.GetFbLiked() == 1 && Level.GetYoutubeSubscribed() == 1 && Level.GetGoogleFollowed() == 1){
			btn_giftbox.SetActive(false);
		}
	}

   public void ChangeMap(bool direction_right)
    {
	  maps[Level.map].SetActive(false);
          if (direction_right)
          {
              Level.map = (Level.map + 1) % maps.Length;
          }
          else
          {
              Level.map = mod(Level.map - 1, maps.Length);
          }
		  maps[Level.map].SetActive(true);
	   // Maps at index 2 and above cannot be started from here.
	   if(Level.map >= 2 ){
		Debug.Log("zoule");
		btn_startgame.SetActive(false);
	
	}else{
		
		 btn_startgame.SetActive(true);
	}
		// Map 1 needs player level 5; below that the lock is shown and the start button hidden,
		// overriding the choice above.
		if(Level.map == 1){
				 print("Level.GetLevel()" + Level.GetLevel());
				if(Level.GetLevel()<5){
					map_lock.SetActive(true);
					unlock_level_needed.text = "5";
					btn_startgame.SetActive(false);
				}else{
					map_lock.SetActive(false);
					btn_startgame.SetActive(true);
				}
		}else{
			map_lock.SetActive(false);
		}
    }

    /// <summary>
    /// Raises alpha linearly from 0 to 1 over the duration, then sets exactly 1 so a last short
    /// frame can't leave it below full. With load_level set, it then loads the LoadGameplay scene.
    /// </summary>
    public IEnumerator FadeIn(UIWidget w, float durationInSeconds, bool load_level)
    {
        float currentTime = 0.0f;
        while (currentTime < durationInSeconds)
        {
            w.alpha = Mathf.Lerp(0, 1, currentTime / durationInSeconds);
            currentTime += Time.deltaTime;
            yield return null;
        }
        w.alpha = 1;
        if (load_level)
            Application.LoadLevel("LoadGameplay");
        yield break;
    }

    IEnumerator FadeOuter(UIWidget w, float durationInSeconds)
    {
        // Starts from the current alpha, so a fade begun halfway through another does not jump
        // back to opaque.
        float startA = w.alpha;
        float currentTime = 0.0f;
        while (currentTime < durationInSeconds)
        {
            w.alpha = Mathf.Lerp(startA, 0, currentTime / durationInSeconds);
            currentTime += Time.deltaTime;
            yield return null;
        }
        w.alpha = 0;
        yield break;
    }

    void SetFirstTimeThings()
    {
		Level.SetFirstTime(1);
        Level.SetSensitivity(0.75f);
    }

    /// <summary>
    /// on true ramps the listener volume from 0 up to the saved volume; false ramps from the
    /// current volume down to 0. Each ends by setting the exact target value.
    /// </summary>
    IEnumerator VolumeFader(bool on, float durationInSeconds)
    {
        if (on)
        {
            float currentTime = 0.0f;
            while (currentTime < durationInSeconds)
            {
                AudioListener.volume = Mathf.Lerp(0,Level.GetVolume(), currentTime / durationInSeconds);
                currentTime += Time.deltaTime;
                yield return null;
            }
            AudioListener.volume = Level.GetVolume();
        }
        else
        {
            float startA = AudioListener.volume;
            float currentTime = 0.0f;
            while (currentTime < durationInSeconds)
            {

                AudioListener.volume = Mathf.Lerp(startA, 0, currentTime / durationInSeconds);
                currentTime += Time.deltaTime;
                yield return null;
            }
            AudioListener.volume = 0;
        }
        yield break;
    }

    private void sessionOpenedEvent()
    {
        Debug.Log("Successfully logged in to Facebook");
        Level.SetFbLogin(1);

        btn_loginfb.SetActive(false);
        fb_container.SetActive(true);

        string[] names = null;
        string userId = string.Empty;
        // The profile callback may run later. The image request sits inside it so userId is set
        // before the picture URL is built.
        Facebook.instance.getMe((string response, FacebookMeResult result) => {
            userId = result.id;
            Level.SetFBUserID(userId);
            Level.SetFBName(result.name);
            Level.SetFBEmail(result.email);
            names = result.name.Split(' ');
            if(names[0] != null)
                first_name.text = names[0];
            if(names.Length > 1 && names[1] != null)
                last_name.text = names[1];

        StartCoroutine(GetImage("/" + userId + "/picture?type=square"));

        });   
         // Opens panel 13 on every fifth launch count, for example 5 or 10, if no invite was
         // recorded and the session is valid.
         if(Level.GetPlayTimes()%5 == 0 && Level.GetPlayTimes()>0 && Level.GetFbInvited() == 0 && FacebookAndroid.isSessionValid())
        {
            SetPanel(13);
        }
    }

    private void shareDialogSucceededEvent(string postId)
    {
        // Only shares started from the invite flow pay out. Clearing the flag first keeps the 10
        // gold reward to one per invite press.
        if (invite_pressed)
        {
            invite_pressed = false;
            Level.SetFbInvited(1);
            Level.SetGold(Level.GetGold() + 10);
            SetPanel(0);
            RefreshCoins();
        }
    }

    IEnumerator GetImage(string url)
    {
        WWW myW = new WWW(url);
        yield return myW;
        // Scales the downloaded picture to 67 by 67 before it is shown.
        myW.texture.Resize(67, 67);
        profile_pic.mainTexture = myW.texture;
        myW.Dispose();
        yield break;
    }

	public void SaveToCloud(){
		string owned_cars = string.Empty;
		// Writes the value for vehicle slots 0 to 14 as "v0,v1,...,v14," with a trailing comma;
		// loadSnapshotSucceededEvent skips the empty entry it leaves.
		for(int i=0;i<15;i++){
			owned_cars = owned_cars + Level.GetPurchasedVehicle(i,0).ToString()+",";
		}
		CloudSaveMessage message = new CloudSaveMessage();
		message.Experience = Level.GetTotalXP();
		message.coins = Level.GetMoney();
		message.level = Level.GetLevel();
		message.owned_cars = owned_cars;
		byte[] data = message.Serialize();
		
		
		string hour = System.DateTime.Now.Hour.ToString();
		string min = System.DateTime.Now.Minute.ToString();
		string sec = System.DateTime.Now.Second.ToString();
		string day = System.DateTime.Now.Day.ToString();
		string month = System.DateTime.Now.Month.ToString();
		string year = System.DateTime.Now.Year.ToString();

		
		// The parts are joined without separators, so the snapshot name changes from one second to
		// the next. If the save slots collide anyway, the most recently modified one wins by the
		// policy below.
		string concat_name = hour+min+sec+day+month+year;
		
		PlayGameServices.saveSnapshot("SaveGame"+concat_name, true, data, "Saved Game", GPGSnapshotConflictPolicy.MostRecentlyModified);
	}

private void loadSnapshotSucceededEvent( GPGSnapshot snapshot )
	{

	Debug.Log("entered snapshot...");

		// Restores XP, money, level and vehicle values from the saved message. Position i in the
		// comma list becomes vehicle slot i.
		CloudSaveMessage message = CloudSaveMessage.Deserialize(snapshot.snapshotData);
		Level.SetTotalXP(message.Experience);
		Level.SetMoney(message.coins);
		Level.SetLevel(message.level);
		string[] v= message.owned_cars.Split(',');
		for(int i=0;i<v.Length;i++){
			if(v[i] == string.Empty)
				continue;
			Level.SetPurchasedVehicle(i,0,Int32.Parse(v[i]));
		}

			if(Level.GetMoney() == 0){
			val_money.text = "0";
			}else{
			val_money.text = Level.GetMoney().ToString("#,###");
			}
			
			if(Level.GetTotalXP()==0){
			val_xp.text = "0";
			}else{
			val_xp.text = Level.GetTotalXP().ToString("#,###");
			}
		Debug.Log("finished");
	
	}


	
	private void snapshotListUserSelectedSnapshotEvent( GPGSnapshotMetadata metadata )
	{
		Debug.Log("snapshotListUserSelectedSnapshotEvent");

		// Loading by name makes the save data arrive through loadSnapshotSucceededEvent.
		PlayGameServices.loadSnapshot(metadata.name);
	}

	public void DayNight(int x){
		// 0 picks day with free-ride time 12; any other value picks night with time 1. The chosen
		// button is tinted with selected_color.
		if(x==0){
			weather_day.defaultColor = selected_color;
			weather_night.defaultColor = Color.white;
			day_night = 0;
			Level.freeride_day_night_time = 12;
		}else{
			weather_day.defaultColor = Color.white;
			weather_night.defaultColor = selected_color;
			day_night = 1;
			Level.freeride_day_night_time = 1;
		}
	}
	
	public void WeatherChange(int x){
		// Values 0 to 3 pick clear, rain, snow or fog; any other value changes nothing.
		if(x == 0){
			weather_clear.defaultColor = selected_color;
			weather_rain.defaultColor = Color.white;
			weather_snow.defaultColor = Color.white;
			weather_fog.defaultColor = Color.white;
			weather = 0;
			Level.freeride_weather = MapLevel.WeatherType.Sunny;
		}else if(x==1){
			weather_clear.defaultColor = Color.white;
			weather_rain.defaultColor = selected_color;
			weather_snow.defaultColor = Color.white;
			weather_fog.defaultColor = Color.white;
			weather = 1;
			Level.freeride_weather = MapLevel.WeatherType.Rainy;
		}else if(x==2){
			weather_clear.defaultColor = Color.white;
			weather_rain.defaultColor = Color.white;
			weather_snow.defaultColor = selected_color;
			weather_fog.defaultColor = Color.white;
			weather = 2;
			Level.freeride_weather = MapLevel.WeatherType.Snowy;			
		}else if(x==3){
			weather_clear.defaultColor = Color.white;
			weather_rain.defaultColor = Color.white;
			weather_snow.defaultColor = Color.white;
			weather_fog.defaultColor = selected_color;
			weather = 3;
			Level.freeride_weather = MapLevel.WeatherType.Foggy;			
		}
		
	}

	public void DoAchievements(){
		// Each check is independent, so every threshold already reached is unlocked again on each
		// call.
		if(Level.GetTotalRidesComplete() >= 1){
			ach_wrapper.UnlockAchievement("YOUR_ACHIEVEMENT_ID_1");
		}
		if(Level.GetTotalRidesComplete() >= 10){
			ach_wrapper.UnlockAchievement("YOUR_ACHIEVEMENT_ID_2");
		}
		if(Level.GetTotalRidesComplete() >= 25){
			ach_wrapper.UnlockAchievement("YOUR_ACHIEVEMENT_ID_3");
		}
		if(Level.GetTotalRidesComplete() >= 50){
			ach_wrapper.UnlockAchievement("YOUR_ACHIEVEMENT_ID_4");
		}
		if(Level.GetTotalRidesComplete() >= 100){
			ach_wrapper.UnlockAchievement("YOUR_ACHIEVEMENT_ID_5");
		}
	}

	public GameObject[] freeMaps;
	public currMapConfigure mapConfigure;
	public void openMaps(string map){
		// map6 to map11 show freeMaps 0 to 5; any other name shows freeMaps[3].
		switch (map) {
			case "map6":
					freeMaps[0].SetActive(true);
					break;
		
			case "map7":
					freeMaps[1].SetActive(true);
					break;
		
			case "map8":
					freeMaps[2].SetActive(true);
					break;

			case "map9":
					freeMaps[3].SetActive(true);
					break;

			case "map10":
					freeMaps[4].SetActive(true);
					break;

			case "map11":
					freeMaps[5].SetActive(true);
					break;

			default:
					freeMaps[3].SetActive(true);
					break;
				}
	}
}
