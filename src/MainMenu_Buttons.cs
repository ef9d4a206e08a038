/*
 * Handles a click on a menu button by running one action, chosen by whichever public flag is set
 * on this component in the scene. Most actions switch panels through MainMenu.SetPanel, change
 * static Level state that later clicks read, or call helpers reached through MainMenu, such as the
 * vehicle chooser, options, and the achievement and purchase wrappers. The Level.garage,
 * Level.freeride and Level.multiplayer values set by the mode buttons decide which panel follows
 * vehicle selection, and whether a map button starts the game at once. Language, reward and store
 * buttons sit in a second chain, reached only when no earlier flag matched.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using Prime31;


public class MainMenu_Buttons : MonoBehaviour 
{
	public MainMenu mainMenu;
	public Options options;

	/// <summary>
	/// One flag per button role. OnClick acts only on the first true flag in its chain order, so a
	/// button with several flags set runs only the earliest one.
	/// </summary>
	public bool back, rate, start_game, career, garage, vehicle_selected, level_start,
	free_ride, share_fb, share_google, share_twitter, more_games, multiplayer, stats, about, settings, quit, before_quit,
	getmoney, login_fb, invite_friend, giftbox, cloud,
	map_next, map_prev, map_select, close_notenough, 
	view_scores, submit_scores, view_achievements, 
	next_veh, prev_veh, next_cat, prev_cat, unlock_veh, share_to_unlock, purchase_vehicle, 
	getcoins0, getcoins1, getcoins2, getcoins3, getcoins4, remove_ads, 
	map0, map1, map2, map3, map4,map5,map6,map7,map8,map9,
	cloud_save, cloud_get, convoy_mode, free_roam_mode,
	next_settings, next_map, truck_prev, truck_next, join,
	invite, invite_players, join_players, join_random, ready,
	weather_day, weather_night, weather_clear, weather_rain, weather_snow, weather_fog,
	mp_weather_day, mp_weather_night, mp_weather_clear, mp_weather_rain, mp_weather_snow, mp_weather_fog,
	settings_metrics_left, settings_metrics_right, 
	settings_engine,
	settings_transmission_left, settings_transmission_right,
	settings_steeringmode_left, settings_steeringmode_right,
	settings_graphics_left, settings_graphics_right,
	settings_pedals_left, settings_pedals_right,
	about_site, about_forum, about_fb, about_google, about_twitter,
	like_fb, subscribe_youtube, watch_rewarded, follow_google,
	lang_eng, lang_ita, lang_french, lang_ger, lang_spa;

	public bool
	advertisment, closeAdd, gameQuit;
	
	/// <summary>
	/// PlayBut is tested before every other flag.
	/// </summary>
	public bool PlayBut, freeGold;


	/// <summary>
	/// Runs when the UI reports a click on this object. The outer else-if chain is checked from top
	/// to bottom, and its final else holds a second chain that is consulted only when no flag above
	/// matched.
	/// </summary>
	void OnClick () 
	{
		if (PlayBut)
		{
			mainMenu.SetPanel(18);		
		}		
		else if (back)
		{
			mainMenu.Back ();
		}
		else if (start_game)
		{
			mainMenu.StartGame ();
		}		
		else if (career) 
		{
			// Career resets all three mode values to 0, so vehicle selection goes on to panel 4.
			Level.garage = 0;
			Level.multiplayer = 0;
			Level.freeride = 0;
			Level.multiplayer = 0;
			
			mainMenu.SetPanel(3);
		}
		else if (garage) 
		{
			// Garage mode leaves the other mode values unchanged. vehicle_selected then just
			// selects the vehicle and returns with Back.
			Level.garage = 1;
			mainMenu.SetPanel(3);
		}
		else if (vehicle_selected) 
		{
			// Trace: free ride sets garage 0, multiplayer 0 and freeride 1, so after SelectVehicle
			// this goes to panel 6. Career leads to panel 4 and multiplayer to panel 8. Any other
			// freeride or multiplayer value selects the vehicle but changes no panel.
			if (Level.garage == 0)
			{
				mainMenu.vehChooser.SelectVehicle();
				if (Level.multiplayer == 0)
				{
					if (Level.freeride == 0)
						mainMenu.SetPanel(4);
					else if (Level.freeride == 1)
						mainMenu.SetPanel(6);
				}
				else if (Level.multiplayer == 1)
				{
					mainMenu.SetPanel(8);
				}
			}
			else 
			{
				mainMenu.vehChooser.SelectVehicle();
				mainMenu.Back ();
			}
			
		}
		else if (purchase_vehicle)
		{
			mainMenu.vehChooser.BuyWithMoney();
		}
		else if (free_ride) 
		{
			Level.garage = 0;
			Level.freeride = 1;
			Level.multiplayer = 0;
			mainMenu.SetPanel(3);
		}
		else if (level_start)
		{
			mainMenu.StartGame ();
		}
		else if (rate)
		{
			// Rating grants 5 gold and records the rating through SetGameRated. RefreshCoins comes
			// after SetGold so the displayed balance includes the reward.
			Level.SetGold (Level.GetGold() + 5);
			mainMenu.RefreshCoins();
			Level.SetGameRated (1);
			mainMenu.Back();
		}
		else if (multiplayer) 
		{
			// Here the panel is switched before Level.multiplayer becomes 1. Both are done by the
			// time the vehicle is chosen.
			Level.garage = 0;
			mainMenu.SetPanel(3);
			Level.multiplayer = 1;
		}		
		else if (stats) 
		{
			mainMenu.SetPanel(10);
		}		
		else if (settings) 
		{
			mainMenu.SetPanel(2);
		}
		else if (about) 
		{
			mainMenu.SetPanel(1);
		}
		else if (quit) 
		{
			Application.Quit();
		}
		else if (before_quit) 
		{
			mainMenu.SetPanel(14);
		}
		else if (getmoney) 
		{
			mainMenu.SetPanel(11);
			mainMenu.container_notenough_coins.SetActive(false);
		}
		else if (giftbox) 
		{
			mainMenu.SetPanel(15);
		}
		else if (cloud) 
		{
			mainMenu.SetPanel(16);
		}
		else if (map0)
		{
			// Each map button stores its index in Level.map. In single player the game starts at
			// once. In multiplayer the choice is only stored, and MainMenu_GPGS starts the game
			// once every player is ready, sending the host's map to clients in its init message.
			Level.map = 0;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}
		else if (map1)
		{
			Level.map = 1;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}
		else if (map2)
		{
			Level.map = 2;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}	
		else if (map3)
		{
			Level.map = 3;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}	
		else if (map4)
		{
			Level.map = 4;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}	
		else if (map5)
		{
			Level.map = 5;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}	
		else if (map6)
		{
			Level.map = 6;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}	
		else if (map7)
		{
			Level.map = 7;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}	
		else if (map8)
		{
			Level.map = 8;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}	
		else if (map9)
		{
			Level.map = 9;
			if (Level.multiplayer == 0)
				mainMenu.StartGame ();
		}	
		else if (map_next)
		{
			mainMenu.ChangeMap (true);
		}
		else if (map_prev)
		{
			mainMenu.ChangeMap (false);
		}
		else if (map_select)
		{
		}
		else if (close_notenough)
		{
			mainMenu.container_notenough_coins.SetActive (false);
		}
		else if (cloud_get)
		{
			PlayGameServices.showSnapshotList( 5, "Your Saved Games!", true, true );
		}
		else if (cloud_save)
		{
			mainMenu.SaveToCloud();
		}
		else if (settings_metrics_left)
		{
			options.ChangeMetrics(false);
		}
		else if (settings_metrics_right)
		{
			options.ChangeMetrics(true);
		}
		else if (settings_steeringmode_left)
		{
			options.ChangeSteering(false);
		}
		else if (settings_steeringmode_right)
		{
			options.ChangeSteering(true);
		}
		else if (settings_transmission_left)
		{
			options.ChangeGear(false);
		}
		else if (settings_transmission_right)
		{
			options.ChangeGear(true);
		}
		else if (settings_graphics_left)
		{
			options.ChangeGraphics(false);
		}
		else if (settings_graphics_right)
		{
			options.ChangeGraphics(true);
		}
		else if (settings_pedals_left)
		{
			options.ChangePedals(false);
		}
		else if (settings_pedals_right)
		{
			options.ChangePedals(true);
		}
		else if (about_site)
		{
			Application.OpenURL ("http://www.studio.example");
		}
		else if (about_forum)
		{
			Application.OpenURL ("");
		}
		else if (about_fb)
		{
			Application.OpenURL ("https://www.facebook.com/examplestudio");
		}
		else if (about_google)
		{
			Application.OpenURL ("");
		}
		else if (about_twitter)
		{
			Application.OpenURL ("");
		}
		else if (share_fb)
		{
			if (!FacebookAndroid.isSessionValid())
				Application.OpenURL("");
			else
			{
				MainMenu.invite_pressed = false;
			}
		}
		else if (share_google)
		{
		}
		else if (share_twitter)
		{

		}
		else if (more_games)
		{

		}
		else if (next_settings)
		{
			// The next step depends on the multiplayer mode: 1 goes to panel 9, 2 goes to panel
			// 11, and 0 stays on the current panel.
			if (Level.multiplayer == 1)
				mainMenu.SetPanel(9);
			else if (Level.multiplayer == 2)
				mainMenu.SetPanel(11);
		}
		else if (truck_prev || truck_next || join)
		{
		}
		else if (invite_players)
		{
			// Inviting makes this device the host (Level.host 1). MainMenu_GPGS reads this to send
			// the map, hand out spawn positions and start the game.
			Level.host = 1;
			mainMenu.SetPanel(9);
		}
		else if (join_players)
		{
			Level.host = 0;
			// When the player is not signed in, this click only starts authentication, so the
			// player must press again to open the inbox.
			if (PlayGameServices.isSignedIn())
			{
				GPGMultiplayer.showInvitationInbox();
			}
			else
			{
				PlayGameServices.authenticate();
			}
		}
		else if (join_random)
		{
			// Joining as a client sets Level.host to 0 before any room exists. The same
			// sign-in-first rule applies here and for invite.
			Level.host = 0;
			if (PlayGameServices.isSignedIn())
			{
				GPGMultiplayer.startQuickMatch(1, 8, 0, 1);
			}
			else
			{
				PlayGameServices.authenticate();
			}
		}
		else if (invite)
		{
			if (PlayGameServices.isSignedIn())
			{
				GPGMultiplayer.showPlayerSelector(1, 8, 1);
			}
			else
			{
				PlayGameServices.authenticate();
			}
		}
		else if (ready)
		{
		}
		else 
		{
			// Each language button applies its language immediately and saves it in PlayerPrefs
			// under the "lang" key, so the choice persists across runs.
			if (lang_eng)
			{
				Localization.language = "English";
				PlayerPrefs.SetString ("lang", "English");
			}
			else if (lang_ita)
			{
				Localization.language = "Italian";
				PlayerPrefs.SetString ("lang", "Italian");
			}
			else if (lang_ger)
			{
				Localization.language = "German";
				PlayerPrefs.SetString ("lang", "German");
			}
			else if (lang_french)
			{
				Localization.language = "French";
				PlayerPrefs.SetString ("lang", "French");
			}
			else if (lang_spa)
			{
				Localization.language = "Spanish";
				PlayerPrefs.SetString ("lang", "Spanish");
			}
			else if (prev_veh)
			{
				mainMenu.vehChooser.ChangeVehicle(false);
			}
			else if (next_veh)
			{
				mainMenu.vehChooser.ChangeVehicle(true);
			}
			else if (unlock_veh)
			{
				mainMenu.vehChooser.UnlockWithCoins();
			}
			else if (share_to_unlock)
			{
			}
			else if (view_scores)
			{
				mainMenu.ach_wrapper.ShowScores ();
			}
			else if (submit_scores)
			{ 
				mainMenu.ach_wrapper.SubmitScores ();
			}
			else if (view_achievements)
			{
				mainMenu.ach_wrapper.ShowAchievements ();
			}
			else if (login_fb)
			{
				// invite_pressed is cleared on plain login and on share, and is set to true only
				// when the invite dialog is shown.
				MainMenu.invite_pressed = false;
				FacebookAndroid.loginWithReadPermissions("email", "user_birthday", "user_friends");
			}
			else if (invite_friend)
			{
				if (FacebookAndroid.isSessionValid())
				{
					MainMenu.invite_pressed = true;
					FacebookAndroid.showAppInviteDialog("https://fb.me/APP_LINK_ID");
				}
				else
				{
					// Without a valid session, the invite button only logs in, asking for the same
					// three read permissions as login_fb.
					FacebookAndroid.loginWithReadPermissions("email", "user_birthday", "user_friends");
				}
			}
			else if (like_fb)
			{
				// Like, subscribe and follow each return to panel 0, add 5 gold, record their own
				// flag, refresh the coin display and then open the page. The reward is given on
				// the click, before the page is visited.
				mainMenu.SetPanel(0);
				Level.SetGold (Level.GetGold() + 5);
				Level.SetFbLiked (1);
				mainMenu.RefreshCoins();
				Application.OpenURL ("https://www.facebook.com/examplestudio");
			}
			else if (subscribe_youtube)
			{
				mainMenu.SetPanel(0);
				Level.SetGold (Level.GetGold() + 5);
				Level.SetYoutubeSubscribed (1);
				mainMenu.RefreshCoins();
				Application.OpenURL ("http://www.youtube.com/user/ExampleStudio");
			}
			else if (follow_google)
			{
				mainMenu.SetPanel(0);
				Level.SetGold (Level.GetGold() + 5);
				Level.SetGoogleFollowed (1);
				mainMenu.RefreshCoins();
				Application.OpenURL ("https://plus.google.com/communities/000000000000000000000");
			}
			else if (watch_rewarded)
			{
				// The reward path runs only when an incentivized ad is available; otherwise the
				// click does nothing. Gold is added and the time is stored before Show is called.
				if (Heyzap.HZIncentivizedAd.IsAvailable())
				{
					mainMenu.SetPanel(0);
					Level.SetGold (Level.GetGold() + 5);
					// Whole seconds since the Unix epoch in UTC, truncated to int.
					int seconds = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
					Level.SetLastTimeRewardedVideo (seconds);
					mainMenu.RefreshCoins();
					Heyzap.HZIncentivizedAd.Show ();
				}
				
			}
			else if (weather_day)
			{
				mainMenu.DayNight(0);
			}
			else if (weather_night)
			{
				mainMenu.DayNight(1);
			}
			else if (weather_clear)
			{
				// Weather buttons pass indexes 0 to 3 in the order clear, rain, snow, fog, the
				// same order that MainMenu_GPGS.WeatherChange accepts.
				mainMenu.WeatherChange(0);
			}
			else if (weather_rain)
			{
				mainMenu.WeatherChange(1);
			}
			else if (weather_snow)
			{
				mainMenu.WeatherChange(2);
			}
			else if (weather_fog)
			{
				mainMenu.WeatherChange(3);
			}
			else if (getcoins0) 
			{
				// This only starts a purchase by product id. Purchase results and coin grants are
				// not handled in this class.
				mainMenu.in_app_wrapper.PurchaseProduct("coins_0");
			}
			else if (getcoins1)
			{
				mainMenu.in_app_wrapper.PurchaseProduct("coins_1");
			}
			else if (getcoins2)
			{
				mainMenu.in_app_wrapper.PurchaseProduct("coins_2");
			}
			else if (getcoins3)
			{
				mainMenu.in_app_wrapper.PurchaseProduct("coins_3");
			}
			else if (getcoins4) 
			{
				mainMenu.in_app_wrapper.PurchaseProduct("coins_4");
			}
			else if (remove_ads) {
				mainMenu.in_app_wrapper.PurchaseProduct("removeads");
			}		
			else if (advertisment) {

				// The ad button opens the advertised link and sets the PlayerPrefs int named by
				// futureAd.variabila to 100. Closing the ad adds 1 to the same key, so two closes
				// starting from 0 leave 2. Both return to panel 0.
				Application.OpenURL (mainMenu.futureAd.link_app);
				mainMenu.SetPanel(0);
				PlayerPrefs.SetInt (mainMenu.futureAd.variabila, 100);


			}		
			else if (closeAdd) {
				mainMenu.SetPanel(0);
				PlayerPrefs.SetInt (mainMenu.futureAd.variabila, PlayerPrefs.GetInt (mainMenu.futureAd.variabila) + 1);

			}		
			else if (gameQuit) {
				mainMenu.SetPanel(8);
			}		
		}
	}

	/// <summary>
	/// Starts a video through SochoSdk and passes FreeGold as the callback, so the reward is
	/// granted only when the SDK invokes it.
	/// </summary>
	public void Watch()
	{
		SochoSdk.PlayVideo (FreeGold);
	}

	/// <summary>
	/// Adds 2000 to money, a counter separate from the gold used by the other reward buttons. It
	/// refreshes through VehicleChooser.instance's menu rather than this component's mainMenu
	/// field.
	/// </summary>
	public void FreeGold(){
		Level.SetMoney (Level.GetMoney () + 2000);

		VehicleChooser.instance.mainMenu.RefreshCoins ();
	}
}
