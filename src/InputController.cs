/*
 * Turns on-screen button presses into driving and menu actions. Each instance acts as one button,
 * chosen by which public flag is set, and OnPress routes the press and release to MainGameplay,
 * its vehicle controller or the vehicle. The static *Pressed flags are shared by all instances and
 * record whether any control is held. CheckSomethingPressed reads them and RestartPressed clears
 * them. Steering is split: OnPress only records which direction is held, and Update writes the
 * steer value every frame until release.
 */
using UnityEngine;
using Prime31;

public class InputController : MonoBehaviour {
	
	public MainGameplay main;
	
	public Vehicle vehicle;
	
	/// <summary>
	/// These flags pick the button's role. OnPress tests them in its else-if order and acts only on
	/// the first true one, so an instance normally sets exactly one.
	/// </summary>
	public bool accelerate;
	public bool brake;
	public bool steer_left;
	public bool steer_right;
	public bool start_engine;
	public bool camera;
	public bool pause;
	public bool gear_change_auto;
	public bool blink_left;
	public bool blink_right;
	public bool lights_switch;
	public bool gear_up;
	public bool gear_down;
	public bool wipers;
	public bool horn;
	public bool hazards;
	public bool sportmode;
	public bool cruisecontrol;
	public bool multiplayer_cb;
	public bool multiplayer_chat;
	public bool multiplayer_stats;
	public bool close;
	public bool clutch;
	public bool handbrake;
	public bool tut_next;
	public bool no_turn_cam;
	public bool hide_dashboard;
	public bool restrict_cam;
	public bool refill;
	public bool refill_sos;
	public bool take_tablet_ride;
	public bool decline_tablet_ride;
	public bool minimap_zoom;
	public bool mp_stats;
	
	/// <summary>
	/// Per-instance hold state for the steer buttons; Update turns it into vController.steer each
	/// frame.
	/// </summary>
	private bool goLeft;
	private bool goRight;
	
	public bool options_tilt;
	public bool options_buttons;
	public bool options_wheels;
	public bool options_realmode;
	
	public bool resume;
	public bool restart;
	public bool main_menu;
	public bool next_level;
	
	public bool share_fb;
	public bool share_google;
	public bool challenge_friend;
	
	public bool request_call;
	
	public bool flip_car;
	
	/// <summary>
	/// Shared by every instance: each records that some on-screen control of that kind is currently
	/// held down.
	/// </summary>
	public static bool menuPressed;
	public static bool gasPressed;
	public static bool brakePressed;
	public static bool leftPressed;
	public static bool rightPressed;
	public static bool sWheelPressed;
	public static bool gearPressed;
	public static bool blinkerPressed;
	public static bool clutchPressed;
	public static bool cruisePressed;
	public static bool noturnPressed;
	public static bool restrictPressed;
	
	public static bool slider_gas_Pressed;
	public static bool slider_brake_Pressed;
	public static bool slider_clutch_Pressed;
	
	/// <summary>
	/// True while the resume or a social button is held; RestartPressed clears it, but
	/// CheckSomethingPressed ignores it.
	/// </summary>
	public static bool pause_center_view;
	
	
	/// <summary>
	/// Called with isDown true on press and false on release; some roles act on press, others only
	/// on release.
	/// </summary>
	void OnPress(bool isDown)
	{
		
		// Gas works only while main.go is true. If the engine is off, the first press starts the
		// engine instead of applying gas. Any gas press cancels cruise control.
		if(accelerate)
		{
			if(isDown)
			{
				if(main.go)
				{
					if(main.engine_on)
					{
						main.vController.gas = main.acceleration_factor;
					}else{
						main.StartStopEngine(true);
					}
					
					main.vehicle.CruiseControl(false);
					
					gasPressed = true;
				}
			}else{
				if(main.go)
				{
					main.vController.gas = 0;
					gasPressed = false;
				}
			}
		}else if(brake)
		{
			if(isDown)
			{
					// Brake uses acceleration_factor as its strength, the same scale as gas, and
					// unlike gas it does not check main.go.
					main.vController.brakeValue = main.acceleration_factor;
					
					main.vehicle.CruiseControl(false);
					
					brakePressed = true;
			}else{
				main.vController.brakeValue = 0;
				brakePressed = false;
			}
			
		}
		else if (handbrake)
		{
			if (isDown)
			{
				if (main.vehicle.sound_handbrake_on != null) main.vehicle.sound_handbrake_on.Play();
				
				// The handbrake sets both brakeValue and handbrakeValue to full and reuses
				// brakePressed. Releasing it zeroes both, which also clears any braking set by the
				// brake button.
				main.vController.brakeValue = 1;
				
				Debug.Log("手刹用刹车的功能");
				main.vController.handbrakeValue = 1;
				
				main.vehicle.CruiseControl(false);
				
				brakePressed = true;
			}
			else
			{
				if (main.vehicle.sound_handbrake_off != null) main.vehicle.sound_handbrake_off.Play();
				
				main.vController.brakeValue = 0f;
				main.vController.handbrakeValue = 0f;
				brakePressed = false;
			}
		}
		else if(clutch)
		{
			if(isDown)
			{
				main.vController.clutch = 1;
				
				main.vehicle.CruiseControl(false);
				
				clutchPressed = true;
			}else{
				main.vController.clutch = 0;
				clutchPressed = false;
			}
		}else if(steer_left)
		{
			if(isDown)
			{
				goLeft = true;
				leftPressed = true;
			}else{
				goLeft = false;
				leftPressed = false;
				// Releasing a steer button resets steer at once, because Update stops writing
				// steer when goLeft and goRight are both false.
				main.vController.steer = 0;
			}
		}else if(steer_right)
		{
			if(isDown)
			{
				goRight = true;
				rightPressed = true;
			}else{
				goRight = false;
				rightPressed = false;
				main.vController.steer = 0;
			}
		}else if(camera)
		{
			if(isDown)
			{
				main.main_camera.NextCamera();
			}
		}else if(gear_change_auto)
		{
			if(isDown)
			{
				// dir_sign is +1 when main.gear_reverse is true and -1 otherwise; the result goes
				// to AutoGearSwitch.
				int dir_sign = 1;
				if(!(main.gear_reverse))
						dir_sign = -1;
						
				main.AutoGearSwitch(dir_sign);
				
				gearPressed = true;
			}else{
				gearPressed = false;
			}
		}else if(gear_up)
		{
			if(isDown)
			{
					main.vController.ManualUp();
				
				gearPressed = true;
			}else{
				gearPressed = false;
			}
		}else if(gear_down)
		{
			if(isDown)
			{
					main.vController.ManualDown();
				
				gearPressed = true;
			}else{
				gearPressed = false;
			}
		}else if(pause)
		{
			if(isDown)
			{
				main.Pause(true);
			}
		}else if(blink_left)
		{
			if(isDown)
			{
				main.TurnSignals(-1);
				
				blinkerPressed = true;
			}else{
				blinkerPressed = false;
			}
		}else if(blink_right)
		{
			if(isDown)
			{
				main.TurnSignals(1);
				
				blinkerPressed = true;
			}else{
				blinkerPressed = false;
			}
		}else if(lights_switch)
		{
			if(isDown)
			{
				if(main.engine_on)
					main.HeadlightsPhase();
				
				// clutchPressed is also used as the held flag for many buttons that have no static
				// flag of their own: lights, horn, hazards, sport mode, engine, close and the
				// option buttons.
				clutchPressed = true;
			}else{
				clutchPressed = false;
			}
		}else if(wipers)
		{
			if(isDown)
			{
				main.vehicle.WiperSwitch();
			}
		}else if(horn)
		{
			if(isDown)
			{
				main.vehicle.Horn(true);
				
				clutchPressed = true;
			}else{
				main.vehicle.Horn(false);
				
				clutchPressed = false;
			}
		}else if(hazards)
		{
			// Hazards and the buttons after it act on release, not on press.
			if(!isDown)
			{
				main.vehicle.Hazards();
				clutchPressed = false;
			}else{
				clutchPressed = true;
			}
		}else if(sportmode)
		{
			if(!isDown)
			{
				main.SportMode();
				clutchPressed = false;
			}else{
				clutchPressed = true;
			}
		}else if(cruisecontrol)
		{
			if(!isDown)
			{
				
				// Cruise control toggles against the vehicle's current cruiseControl state.
				if(main.vehicle.cruiseControl)
				{
					main.vehicle.CruiseControl(false);
				}else{
					main.vehicle.CruiseControl(true);
				}
				
				cruisePressed = false;
			}else{
				cruisePressed = true;
			}
		}else if(start_engine)
		{
			if(!isDown)
			{
				
				// The engine button toggles by main.engine_on: it stops a running engine and
				// starts a stopped one.
				if(main.engine_on)
				{
					main.StartStopEngine(false);
				}else{
					main.StartStopEngine(true);
				}
				
				clutchPressed = false;
			}else{
				clutchPressed = true;
			}
		}else if(close)
		{
			if(!isDown)
			{
				main.HidePoints();
				
				main.HideMainPanels(true);
				clutchPressed = false;
			}else{
				clutchPressed = true;
			}
		}
		
		// driving mode/controls
		else if(options_tilt)
		{
			if(!isDown)
			{
				// Each option button stores the driving mode in Level first, then calls
				// DrivingModeSet to apply it.
				Level.SetDrivingMode((int)Level.DrivingMode.TIT);
				main.DrivingModeSet();
				
				clutchPressed = false;
			}else{
				clutchPressed = true;
			}
		}else if(options_buttons)
		{
			if(!isDown)
			{
				Level.SetDrivingMode((int)Level.DrivingMode.BUTT);
				main.DrivingModeSet();
				
				clutchPressed = false;
			}else{
				clutchPressed = true;
			}
		}else if(options_wheels)
		{
			if(!isDown)
			{
				Level.SetDrivingMode((int)Level.DrivingMode.STEER);
				main.DrivingModeSet();
				
				clutchPressed = false;
			}else{
				clutchPressed = true;
			}
		}else if(options_realmode)
		{
			if(!isDown)
			{
				Level.SetDrivingMode((int)Level.DrivingMode.MANUAL);
				main.DrivingModeSet();
				
				clutchPressed = false;
			}else{
				clutchPressed = true;
			}
		}
		
		//cam
		else if(no_turn_cam)
		{
			if(!isDown)
			{
				noturnPressed = false;
			}else{
				noturnPressed = true;
			}
		}
		
		else if(resume)
		{
			if(!isDown)
			{
				main.Pause(false);
				
				pause_center_view = false;
			}else{
				pause_center_view = true;
			}
		}else if(main_menu)
		{
			if(!isDown)
			{
				// In multiplayer the room is left instead of saving. loadGame is set to 0 here and
				// to 1 by restart and next level, before the LoadGameplay scene is loaded.
				if(Level.multiplayer == 1)
				{
					GPGMultiplayer.leaveRoom();
				}else{
					main.SaveGame();
				}
				
				Level.loadGame = 0;
				Application.LoadLevel("LoadGameplay");
			}
		}else if(restart)
		{
			if(!isDown)
			{
				Level.loadGame = 1;
				Application.LoadLevel("LoadGameplay");
			}
		}else if(next_level)
		{
			if(!isDown)
			{
				// next_level raises map_level before the reload, so LoadGameplay sees the new
				// level.
				Level.map_level += 1;
				Level.loadGame = 1;
				Application.LoadLevel("LoadGameplay");
			}
		}
		// Tutorial Panel
		else if (tut_next)
		{
			if (!isDown)
			{
				// The order matters: the current panel is hidden while curr_tut still points at
				// it, and only then is the following one shown.
				main.Panels_Tutorial[main.curr_tut].Hide(true);
				main.curr_tut++;
				main.Panels_Tutorial[main.curr_tut].Show(true);
			}
		}
		// Social
		else if(share_fb)
		{
			if(!isDown)
			{
				// Login with these read permissions is requested only when there is no valid
				// session.
				if(!FacebookAndroid.isSessionValid())
				{
					FacebookAndroid.loginWithReadPermissions(new string[] { "email", "user_birthday", "user_friends" });
				}
				
				pause_center_view = false;
			}else{
				pause_center_view = true;
			}
		}else if(share_google)
		{
			if(!isDown)
			{
				pause_center_view = false;
			}else{
				pause_center_view = true;
			}
		}else if(challenge_friend)
		{
			if(!isDown)
			{
				pause_center_view = false;
			}else{
				pause_center_view = true;
			}
		}
		else if(hide_dashboard)
		{
			if(!isDown)
			{
				// Toggles between dashboard and dashboard_hidden, so exactly one of the two is
				// active after each release.
				if(main.dashboard.activeSelf)
				{
					main.dashboard.SetActive(false);
					main.dashboard_hidden.SetActive(true);
				}else{
					main.dashboard.SetActive(true);
					main.dashboard_hidden.SetActive(false);
				}
			}
		}else if(restrict_cam)
		{
			if(isDown)
			{
				restrictPressed = true;
			}else{
				restrictPressed = false;
			}
		}else if(refill)
		{
			if(!isDown)
			{
				main.HidePoints();
				main.Refill();
			}
		}else if(refill_sos)
		{
			if(isDown)
			{
				main.RefillEmergency();
			}
		}else if(take_tablet_ride)
		{
			if(isDown)
			{
				main.TakeTabletRide();
			}
		}else if(decline_tablet_ride)
		{
			if(isDown)
			{
				main.DeclineTabletRide();
			}
		}else if(minimap_zoom)
		{
			if(isDown)
			{
				main.minimap.ChangeZoom();
			}
		}else if(request_call)
		{
			if(isDown)
			{
				main.Pause(false);
				main.ShowTabletRide();
				restrictPressed = true;
			}else{
				restrictPressed = false;
			}
		}else if(mp_stats)
		{
			if(isDown)
			{
				// The stats panel toggles on press, based on whether it is currently active.
				if(main.Panel_MpStats.active)
				{
					main.Panel_MpStats.Hide(true);
				}else{
					main.Panel_MpStats.Show(true);
				}
			}
		}else if(flip_car)
		{
			if(isDown)
			{
				// Recovers the car: lifts it 1.5 units and zeroes pitch and roll while keeping
				// yaw. It then makes the rigidbody non-kinematic, releases both brakes and
				// unpauses.
				main.vehicle.transform.position = new Vector3(main.vehicle.transform.position.x,main.vehicle.transform.position.y+1.5f,main.vehicle.transform.position.z);
				main.vehicle.transform.eulerAngles = new Vector3(0f,main.vehicle.transform.eulerAngles.y,0f);
				
				main.vehicle.rigidbody.isKinematic = false;
				
				main.vController.handbrakeValue = 0;
				main.vController.brakeValue = 0;
				
				main.Pause(false);
			}
		}
	}
	
	/// <summary>
	/// Keyboard version of gas, brake and steering on W, S, A and D. Because of the else-if chain,
	/// only one key event is handled per call, so if W and S go down in the same frame only W is
	/// handled. Pressing A or D clears the opposite direction.
	/// </summary>
	private void processKeyInput() {
		
		if (Input.GetKeyDown(KeyCode.W))
		{
			if(main.go)
			{
				if(main.engine_on)
				{
					main.vController.gas = main.acceleration_factor;
				}else{
					main.StartStopEngine(true);
				}
				
				main.vehicle.CruiseControl(false);
				
				gasPressed = true;
			}
		}else if(Input.GetKeyUp(KeyCode.W)){
			if(main.go)
			{
				main.vController.gas = 0;
				gasPressed = false;
			}
		}else if(Input.GetKeyDown(KeyCode.S)){
			main.vController.brakeValue = main.acceleration_factor;
				
			main.vehicle.CruiseControl(false);
				
			brakePressed = true;
		}else if(Input.GetKeyUp(KeyCode.S)){
			main.vController.brakeValue = 0;
			brakePressed = false;
		}else if(Input.GetKeyDown(KeyCode.A)){
			goLeft = true;
			goRight = false;
			
			rightPressed = false;
			leftPressed = true;
		}else if(Input.GetKeyUp(KeyCode.A)){
			goLeft = false;
			leftPressed = false;
			main.vController.steer = 0;
		}else if(Input.GetKeyDown(KeyCode.D)){
			goRight = true;
			goLeft = false;
			
			leftPressed = false;
			rightPressed = true;
		}else if(Input.GetKeyUp(KeyCode.D)){
			goRight = false;
			rightPressed = false;
			main.vController.steer = 0;
		}
		
	}
	
	// Updates once per frame
	void Update () {
		
		// Only steer-button instances write steer. If goLeft and goRight were both true, right
		// would win because it is written last.
		if(steer_left || steer_right)
		{
			if(goLeft)
			{
				main.vController.steer = -1;
			}
			if(goRight)
			{
				main.vController.steer = 1;
			}
		}
	}
	
	/// <summary>
	/// Clears every static held flag, including pause_center_view.
	/// </summary>
	public static void RestartPressed()
	{
		
		menuPressed = false;
		gasPressed = false;
		brakePressed = false;
		leftPressed = false;
		rightPressed = false;
		sWheelPressed = false;
		gearPressed = false;
		blinkerPressed = false;
		
		pause_center_view = false;
		cruisePressed = false;
		noturnPressed = false;
		restrictPressed = false;
		
		slider_gas_Pressed = false;
		slider_brake_Pressed = false;
		slider_clutch_Pressed = false;
		clutchPressed = false;
	}
	
	/// <summary>
	/// Returns true if any of the fifteen held flags is set; pause_center_view is not checked.
	/// </summary>
	public static bool CheckSomethingPressed()
	{
		if(menuPressed || gasPressed || brakePressed || leftPressed || rightPressed || sWheelPressed ||
			gearPressed || blinkerPressed || clutchPressed || cruisePressed || noturnPressed || restrictPressed ||
			slider_gas_Pressed || slider_brake_Pressed || slider_clutch_Pressed)
		{
			return true;
		}
		
		return false;
	}
	
	 private void completionHandler( string error, object result )
        {
            // Logs the error if there is one; otherwise the result is passed to Utils.logObject.
            if( error != null )
            {
                Debug.LogError( error );
            }
            else
            { 
                Utils.logObject( result );
            }
        }
}
