/*
 * Runs a player vehicle's behaviour apart from its driving physics: lights, turn signals and
 * hazards, the right door, fuel use, cruise control, taxi passenger pickup, collision penalties
 * and trailer coupling. Trigger and collision callbacks react to tagged or layered colliders and
 * report to the shared MainGameplay object main, which also holds the HUD indicators and the
 * engine, passenger and money state this class reads. Each frame LateUpdate acts on flags those
 * callbacks set, such as entered_taxi_point, then updates fuel, lamps, blinker timing, smoke,
 * distance, cruise speed and the door animation. Light, horn and reverse changes also go to
 * main.multiplayer_gpgs in multiplayer, with -50 in every slot that is not being reported.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour {
	/// <summary>
	/// Counts exits from "semaforOff" triggers; each 11th exit costs XP and mood, and the count
	/// then starts again from zero.
	/// </summary>
	int onTriggerCount=0;
	public MainGameplay main;
	public int id;
	public int category; //0-bicycle,1-motorbike,2-car,3-truck,4-vagon,5-tir

	public SoundController soundController;
	public Trailer trailer;
	CharacterJoint trailer_joint;
	public GameObject trailer_attach;
	public Material main_material;
	/// <summary>
	/// Total distance moved in world units, added in every LateUpdate from the change in position
	/// since the previous frame.
	/// </summary>
	[HideInInspector]
	public float distance=0;
	/// <summary>
	/// Same accumulation as distance, but reset to zero when a passenger finishes entering, so it
	/// holds only the current trip.
	/// </summary>
	public float distance_for_fare=0;
	/// <summary>
	/// Derived each frame as distance*0.0594, so 1000 world units become 59.4.
	/// </summary>
	public float distance_in_game_km=0;
	public float steer_anim=0.1f;
	bool brakelights=false;
	bool rearlights=false;
	bool lights_state=false;
	bool hazards=false;
	/// <summary>
	/// Start of the current one-second blink cycle. Lamps are lit only once 0.65 s of the cycle has
	/// passed, so each second gives about 0.65 s off and 0.35 s on.
	/// </summary>
	float last_update_blinkers=0;
	[HideInInspector]
	public bool leftBlinkers=false;
	[HideInInspector]
	public bool rightBlinkers=false;
	public GameObject projection_light;
	/// <summary>
	/// Current headlight mode as last set by Headlights: 0 off, 1 low beam, 2 high beam.
	/// </summary>
	[HideInInspector]
	public int headlight_phase;
	public VehicleLight[] stops;
	public VehicleLight[] blinkers_left;
	public VehicleLight[] blinkers_right;
	public VehicleLight[] low_beam;
	public VehicleLight[] high_beam;
	public VehicleLight[] rear_lights;
	public GameObject Led_Green;
	public GameObject Led_Red;
	public Animation driver_anim;
	public ParticleSystem smoke_system;
	public ParticleSystem smoke_system2;
	public AudioSource sound_blink;
	public AudioSource sound_reverse;
	public AudioSource[] sounds_air;
	public AudioSource sound_horn;
	//---
	public AudioSource start_engine;
	public AudioSource stop_engine;
	public AudioSource sound_start_no_fuel;
	//---
	public AudioSource sound_door_open;
	public AudioSource sound_door_close;

	//---
	public AudioSource sound_handbrake_on;
	public AudioSource sound_handbrake_off;
	//---
	public AudioSource sound_speed_bump;


	bool played_door_open=false;
	bool played_door_close=false;
	//---
	public Mirror[] mirrors;
	public Camera RearCamL;
	public Camera RearCamR;
	public Wipers wipers;
	//---
	public float fuel_tank_capacity=1400f;
	public float current_fuel_left=1400f;
	public float fuel_percent=1f;
	public float fuel_needle_min_angle=-55f;
	public float fuel_needle_max_angle=60f;
	float last_update_fuel=0;
	public Transform fuel_needle_gauge;
	public ParticleSystem[] exhaust_flames;
	public ParticleSystem[] exhaust_sparks;
	public float shift_up_normalmode=4500;
	public float shift_down_normalmode=2000;
	public float normalmode_decrease_factor=0.75f;
	public TextMesh nameplate_text;
	public GameObject crash_particles;
	public VehicleController vehicleController;
	Vector3 prevPosition;
	Color grey_color=new Color(0.11f, 0.11f, 0.11f);
	/// <summary>
	/// Armed once speed goes above 15; when the vehicle then drops below 1, it plays one air sound
	/// and disarms, so stopping once gives one sound.
	/// </summary>
	bool air_trigger_speed=false;
	/// <summary>
	/// Time of the last counted collision; any collision within 2 s of it is ignored completely.
	/// </summary>
	float last_update_crash=0;
	float last_update_red=0;
	[HideInInspector]
	public bool flag_no_damage=true;
	int sec_to_next=0;
	/// <summary>
	/// Heading in degrees when a turn signal was switched on, used to cancel the signal
	/// automatically after a turn.
	/// </summary>
	float y_blink_angles;
	[HideInInspector]
	public Point current_point;
	[HideInInspector]
	public bool cruiseControl;
	/// <summary>
	/// Target speed, taken from the rigidbody velocity's length when cruise control engages; it is
	/// zero while cruise control is off.
	/// </summary>
	[HideInInspector]
	public float cruise_speed;

	void Awake()
	{
		// Cached here so that Start, LateUpdate and CruiseControl can use the body without looking
		// it up each time.
		rigidbody=GetComponent<Rigidbody>();
		soundController=GetComponent<SoundController>();
		//
		damage_scripts=GetComponents<ImpactDeformable>();
		// Every deformable gets the same hardness and deformation limits, so all parts of the body
		// dent alike.
		for(int i=0;i<damage_scripts.Length;i++)
		{
			damage_scripts[i].Hardness=1f;
			damage_scripts[i].MaxDeformationRadius=0.2f;
			damage_scripts[i].MaxVertexMov=0.2f;
		}
	}
	void Start()
	{
		// The rear-view cameras stay off until SwitchMirrors(true) is called.
		RearCamL.enabled=false;
		RearCamR.enabled=false;
		// Every lamp and indicator starts off, so the stored flags and the HUD colours agree with
		// the lamps from the first frame.
		Blinkers(0,false);
		Headlights(0);
		RearLights(false);
		StopLights(false);
		//-------------
		if(smoke_system!=null)
		{
			smoke_system.Stop();
		}
		//--
		if(smoke_system2!=null)
		{
			smoke_system2.Stop();
		}
		// Bit mask of layers 19, 16, 12 and 8 that the headlight projector does not light.
		projection_light.gameObject.GetComponent<Projector>().ignoreLayers=(1<<19)|(1<<16)|(1<<12)|(1<<8);
		//anim sofer
		driver_anim.Play("steering");
		// The steering clip runs at zero speed with full weight, so it stays frozen and LateUpdate
		// sets its frame from the steering input.
		driver_anim["steering"].speed=0f;
		driver_anim["steering"].enabled=true;
		driver_anim["steering"].weight=1f;
		if(sound_reverse!=null)
		{
			sound_reverse.volume=0.05f;
		}
		nameplate_text.text=Level.GetLicensePlateText();
		main.led_cruisecontrol_on.SetActive(false);
		main.led_cruisecontrol_off.SetActive(true);
		TaxiSign(false);
		// Starting the crash timer here makes collisions in the first 2 s after Start be ignored.
		last_update_crash=Time.time;
		// Without this, the first LateUpdate would add the distance from wherever prevPosition was
		// left to the starting position.
		prevPosition=transform.position;
	}
	/// <summary>
	/// The tagged cases are mutually exclusive; the finish_point check below is separate and runs
	/// whatever tag matched before it.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.tag=="barrier")
		{
			col.gameObject.GetComponent<Barrier>().Open();
		}
		else if(col.tag=="caleferata")
		{
			// The CaleFerata on the trigger's parent starts only when Level.multiplayer is 0.
			if(Level.multiplayer==0)
			{
				col.transform.parent.gameObject.GetComponent<CaleFerata>().Initiate();
			}
		}
		else if(col.tag=="tumbleweed")
		{
			col.gameObject.GetComponent<Tumbleweed>().Init();
		}
		else if(col.tag=="point_gas")
		{
			// The gas point is kept in current_point, hidden, and refuelling is handed to main.
			current_point=col.gameObject.GetComponent<Point>();
			current_point.Hide();
			main.PointFuel();
		}
		else if(col.tag=="point_taxi")
		{
			Debug.Log("this.main.passenger_onboard:"+this.main.passenger_onboard);
			Debug.Log("this.pass_is_entering:"+this.pass_is_entering);
			Debug.Log("this.pass_is_exiting:"+this.pass_is_exiting);
			// A waiting human becomes the pickup candidate only when no passenger is on board and
			// none is getting out; LateUpdate does the pickup once the vehicle stops.
			if(!main.passenger_onboard&&!pass_is_exiting)
			{
				current_human=col.transform.parent.gameObject.GetComponent<AI_Human>();
					
				entered_taxi_point=true;
			}
		}
		else if(col.tag=="speed_bump")
		{
			sound_speed_bump.Play();
		}
		// Only when Level.freeride is 0. Setting pass_is_exiting blocks new pickups, and 250 XP is
		// added before main handles the finish.
		if(Level.freeride==0&&col.tag=="finish_point")
		{
			pass_is_exiting=true;
			main.curr_xp+=250;
			main.EnteredFinish();
		}
	}

	/// <summary>
	/// Right-door state: 0 idle, 1 or 2 opening after a delay, -1 or -2 waiting to close or
	/// closing. LateUpdate moves it along.
	/// </summary>
	int door_r_state=0;
	float last_update_door_r=0;
	public int doortype=0;
	public Transform open_door_pos;
	public Transform close_door_pos;
	public Transform door_r;
	public Transform door_l;

	public Transform arrow_ext;
	public Transform arrow_int;

	public Transform human_enter_door_point;
	public Transform human_enter_door_point2;
	public Transform human_enter_inside_point;
	public Transform[] human_help_points;
	public BoxCollider[] human_pos_colliders;
	[HideInInspector]
	public AI_Human current_human;
	bool entered_taxi_point=false;
	[HideInInspector]
	public bool pass_is_entering;
	[HideInInspector]
	public bool pass_is_exiting;


	public TextMesh money_text;		//出租车顶部显示收费 
	/// <summary>
	/// Barriers close again and a pickup candidate is dropped on leaving, but only when no pickup
	/// has started.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if(col.tag=="barrier")
		{
			col.gameObject.GetComponent<Barrier>().Close();
		}
		else if(col.tag=="point_taxi")
		{
			// Once pass_is_entering is set, current_human is kept even if the trigger is left,
			// because EnterCar is already running with it.
			if(!main.passenger_onboard&&!pass_is_entering)
			{
				entered_taxi_point=false;
				current_human=null;
			}
		}
		else if(col.tag=="point_gas"||col.tag=="finish_point")
		{
			Debug.Log("这里会报空指针，需要一个point类，原工程所有的点都没挂这个类。先注掉了看以后会不会出问题");
			
		}
		if(col.tag=="semaforOff")
		{

			onTriggerCount=onTriggerCount+1;
			// The 11th exit is the first to cost anything: -100 XP, mood down by 0.1, and the
			// count goes back to 0 for the next 11.
			if(onTriggerCount==11)
			{
				main.PopupXP("Red light crossing!",-100);
				onTriggerCount=0;
				main.DecreaseMood(0.1f);
			}
			// Above 70 km/h every such exit also plays a random human sound, whatever the count
			// is.
			if(vehicleController.vehicleSpeed_Km>70)
			{
				main.PlayRandomHumanSound();
			}
		}
	}
	/// <summary>
	/// Layer 17 is ignored. Every other collision counts at most once per 2 s: it plays a sound,
	/// lowers mood by 0.1, turns off cruise control, clears flag_no_damage, and charges money by
	/// layer and tag.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.layer!=17)
		{
			if(Time.time-last_update_crash>2f)
			{
				last_update_crash=Time.time;
				main.PlayRandomHumanSound();
				// Layer 11 with tag Bike costs 250; layer 11 with any other tag costs 100 further
				// down, so a layer-11 hit always costs money.
				if(col.gameObject.layer==11&&col.collider.tag=="Bike")
				{
					BikeRider b_rider=col.gameObject.GetComponent<BikeRider>();
					b_rider.Hit();
					main.PopupXP(Localization.Get("crashed")+"\n-250$",-250);
					Level.SetMoney(Level.GetMoney()-250);
				}
				if(col.gameObject.layer==23&&col.collider.tag=="human")
				{
					Debug.Log("这里遍历撞到的人的子对象，关闭检测上车的TRIGER，修复撞到后依旧会等待上车的BUG");
					
					// GetComponentsInChildren also returns the hit object's own transform. The
					// first one named taxi_point is deactivated so that human cannot start a
					// pickup again.
					Transform[] listTransform= col.transform.GetComponentsInChildren<Transform>();
					
					foreach(Transform t in listTransform){
						if(t.name.Equals("taxi_point")){
							t.gameObject.SetActive(false);
							break;
						}
					}
										
					AI_Human hum=col.gameObject.GetComponent<AI_Human>();
					hum.Hit();
					// Any pending pickup is cancelled, and the body and controls are released in
					// case LateUpdate had frozen the vehicle for a pickup.
					entered_taxi_point=false;
					if(!pass_is_entering&&!main.passenger_onboard)
					{
						current_human=null;
					}
					main.last_update_started_waving=-10000f;
					main.PopupXP(Localization.Get("crashed")+"\n-500$",-500);
					Level.SetMoney(Level.GetMoney()-500);
					GetComponent<Rigidbody>().isKinematic=false;
					vehicleController.brakeValue=0f;
					vehicleController.handbrakeValue=0f;
					vehicleController.gas=0f;
				}
				if(col.gameObject.layer==25)
				{
					TrecerePietoni tp=col.transform.parent.gameObject.GetComponent<TrecerePietoni>();
					tp.Hit();
				}
				// One crash_particles instance appears at each contact point, except on layer 23.
				if(col.gameObject.layer!=23)
				{
					for(int i=0;i<col.contacts.Length;i++)
					{
						Instantiate(crash_particles,col.contacts[i].point,Quaternion.identity);
					}
				}
				//shake camera
				if(main.main_camera.curr_cam==0)
				{
					Debug.Log("镜头抖动");
					
					// The shake is applied only while main.main_camera.curr_cam is 0.
					main.main_camera.cam_exterior.shake=0.5f;
				}
				flag_no_damage=false;
				if(col.gameObject.layer==11&&col.collider.tag!="Bike")
				{
					main.PopupXP(Localization.Get("crashed")+"\n-100$",-100);
					Level.SetMoney(Level.GetMoney()-100);
				}
				main.DecreaseMood(0.1f);
				CruiseControl(false);
			}
		}
	}
	float last_update_liniecont=0;

	void LateUpdate()
	{
		if(Level.GetDeviceRange()>0)
		{
			// Maps the steering input onto the clip: -1 gives frame 0, 0 gives 0.5 and 1 gives the
			// end. This runs only when Level.GetDeviceRange() is above 0.
			driver_anim["steering"].normalizedTime=(vehicleController.steerInput)/2+0.5f;
		}
		// While the engine runs and fuel remains, fuel drops once per second: by 5 in sport mode
		// and by 1 otherwise. A 1400 tank lasts about 1400 s normally and 280 s in sport mode.
		if(main.engine_on)
		{
			if(current_fuel_left>0)
			{
				if(Time.time-last_update_fuel>1f)
				{
					if(main.sport_mode)
					{
						Debug.Log("sport模式的耗油量");
						current_fuel_left-=5;
					}
					else
					{
						current_fuel_left-=1;
					}
					if(current_fuel_left>0)
					{
						fuel_percent=current_fuel_left/fuel_tank_capacity;
					}
					else
					{
						// The tank is clamped at zero, the engine is stopped and the out-of-fuel
						// panel is shown; with the engine off, this block is not reached again.
						current_fuel_left=0;
						if(main.engine_on)
						{
							main.StartStopEngine(false);
							main.Panel_OutOfFuel.Show(false);
						}
					}
					last_update_fuel=Time.time;
				}
			}
		}
		// current_human is always set together with entered_taxi_point, so it is not null here.
		// The pickup starts only below 1 km/h and only if that human has not been taken.
		if(entered_taxi_point&&!main.passenger_onboard&&!current_human.been_taken)
		{
			if(vehicleController.vehicleSpeed_Km<1)
			{
				// Index of the first human_pos_collider whose bounds contain the human's position,
				// or -1 if none does. It is passed to EnterCar.
				int sel_coll=-1;
				for(int i=0;i<human_pos_colliders.Length&&sel_coll==-1;i++)
				{
					if(human_pos_colliders[i].bounds.Contains(current_human.human_pos.position))
					{
						sel_coll=i;
					}
				}
				main.Panel_Tablet.Hide(false);
				// The vehicle is frozen with full brakes until PassengerFinishedEntering releases
				// it. The door-sound flags are reset here, so each pickup plays each sound at most
				// once.
				GetComponent<Rigidbody>().isKinematic=true;
				vehicleController.brakeValue=1f;
				vehicleController.handbrakeValue=1f;
				vehicleController.gas=0f;
				main.passenger_waving=false;
				main.pointing_arrow.gameObject.SetActive(false);
				played_door_open=false;
				played_door_close=false;
				main.can_show_tablet=false;
				//--------
				pass_is_entering=true;
				current_human.EnterCar(this,sel_coll);
				//--------
			}
		}
		// Brake lights follow brakeValue above 0.05. The brakelights flag makes them switch only
		// on a change, and braking also ends cruise control.
		if(vehicleController.brakeValue>0.05f)
		{
			if(!brakelights)
			{
				StopLights(true);
				CruiseControl(false);
			}
		}
		else
		{
			if(brakelights)
			{
				StopLights(false);
			}
		}
		// Gear 0 switches on the rear lights and the reverse sound; any other gear switches them
		// off.
		if(vehicleController.drivetrain.gear==0)
		{
			if(!rearlights)
			{
				RearLights(true);
			}
		}
		else
		{
			if(rearlights)
			{
				RearLights(false);
			}
		}
		// Without hazards, only the side set by TurnSignals blinks. With no side set,
		// HazardLights(false) turns every blinker lamp off on each frame.
		if(!hazards)
		{
			if(leftBlinkers||rightBlinkers)
			{
				if(!reset_blinker)
				{
					// Auto-cancel: once the heading is more than 75° from the heading when the
					// signal was set (for example 90° to 170°), the signal is switched off 0.8 s
					// later.
					if(Mathf.Abs(Mathf.DeltaAngle(transform.eulerAngles.y,y_blink_angles))>75)
					{
						blinker_time_off=Time.time;
						reset_blinker=true;
					}
				}
				if(leftBlinkers)
				{
					if(Time.time-last_update_blinkers>=0.65f)
					{
						Blinkers(-1,true);
					}
					else
					{
						Blinkers(-1,false);
					}
				}
				else if(rightBlinkers)
				{
					if(Time.time-last_update_blinkers>=0.65f)
					{
						Blinkers(1,true);
					}
					else
					{
						Blinkers(1,false);
					}
				}
			}
			else
			{
				HazardLights(false);
			}
		}
		else
		{
			// Hazards blink both sides with the same 1-second cycle, but only while no turn signal
			// is set.
			if(!leftBlinkers&&!rightBlinkers)
			{
				if(Time.time-last_update_blinkers>=0.65f)
				{
					HazardLights(true);
				}
				else
				{
					HazardLights(false);
				}
			}
			else
			{
				HazardLights(false);
			}
		}
		// Starts a new blink cycle once per second. Blinkers and hazards share this timer, so they
		// stay in step.
		if(Time.time-last_update_blinkers>=1f)
		{
			last_update_blinkers=Time.time;
		}
		// Every change of position counts, including reversing, so both distances only grow except
		// when a fare distance is reset.
		distance+=Vector3.Distance(transform.position,prevPosition);
		distance_for_fare+=Vector3.Distance(transform.position,prevPosition);
		distance_in_game_km=distance*0.0594f;
		prevPosition=transform.position;
		//----
		//--Fumeg
		if(category>0)
		{
			// Applies to every category above 0. smoke_system is used here without a null check,
			// so such vehicles need one assigned; smoke_system2 may be left empty.
			if(vehicleController.vehicleSpeed>15f)
			{
				air_trigger_speed=true;
			}
			// Random.Range with ints leaves out the upper bound, so any entry of sounds_air can be
			// picked; the array must not be empty.
			if(air_trigger_speed&&vehicleController.vehicleSpeed<1f)
			{
				int rand1=Random.Range(0,sounds_air.Length);
				sounds_air[rand1].Play();
				air_trigger_speed=false;
			}
			if(!smoke_system.isPlaying)
			{
				smoke_system.Play();
			}
			if(smoke_system2!=null)
			{
				if(!smoke_system2.isPlaying)
				{
					smoke_system2.Play();
				}
			}
			// Smoke is emitted at rate 10 only above 2000 rpm in gear 2, 5 or 6. In every other
			// case the rate is set to 0.
			if(vehicleController.drivetrain.rpm>2000f)
			{
				if(vehicleController.drivetrain.gear==2||vehicleController.drivetrain.gear==5||vehicleController.drivetrain.gear==6)
				{
					if(smoke_system.emissionRate<10)
					{
						smoke_system.emissionRate=10;
					}
					if(smoke_system2!=null)
					{
						if(smoke_system2.emissionRate<10)
						{
							smoke_system2.emissionRate=10;
						}
					}
				}
				else
				{
					if(smoke_system.emissionRate>0)
					{
						smoke_system.emissionRate=0;
					}	
					if(smoke_system2!=null)
					{
						if(smoke_system2.emissionRate>0)
						{
							smoke_system2.emissionRate=0;
						}	
					}
				}
			}
			else
			{
				if(smoke_system.emissionRate>0)
				{
					smoke_system.emissionRate=0;
				}	
				if(smoke_system2!=null)
				{					
					if(smoke_system2.emissionRate>0)
					{
						smoke_system2.emissionRate=0;
					}	
				}
			}
		}
		//--
		if(reset_blinker)
		{
			// Runs the delayed cancel that the heading check armed.
			if(Time.time-blinker_time_off>0.8f)
			{
				TurnSignals(0);
				reset_blinker=false;
			}
		}
		//flacari
		if(exhaust_flames.Length>0)
		{
			// Flames and sparks turn on just below main.init_gearup_rpm. They are turned off only
			// if the first flame is on, so nothing is written on every frame.
			if(vehicleController.drivetrain.rpm>main.init_gearup_rpm-50)
			{
				for(int i=0;i<exhaust_flames.Length;i++)
				{
					exhaust_flames[i].enableEmission=true;
				}
				for(int i=0;i<exhaust_sparks.Length;i++)
				{
					exhaust_sparks[i].enableEmission=true;
				}
			}
			else
			{
				if(exhaust_flames[0].enableEmission==true)
				{
					for(int i=0;i<exhaust_flames.Length;i++)
					{
						exhaust_flames[i].enableEmission=false;
					}
					for(int i=0;i<exhaust_sparks.Length;i++)
					{
						exhaust_sparks[i].enableEmission=false;
					}
				}
			}
		}
		//--- cruise control
		if(cruiseControl&&!MainGameplay.paused)
		{
			// Each unpaused frame keeps the direction of travel but sets the speed to
			// cruise_speed. If the velocity is zero, normalized returns zero and the body stays
			// stopped.
			rigidbody.velocity=cruise_speed*rigidbody.velocity.normalized;
		}
		//
		//------------------------
		//buton deschidere portieri
		if(door_r_state!=0)
		{
			// Door timing counts from the Door call. In state 1 the door opens after 1.2 s and in
			// state 2 after 0.5 s; it closes once 3.8 s have passed. A door reaching its open
			// position sets state -1 or -2, and a door reaching its closed position sets state 0.
			// Door(1,-1) keeps the old timestamp, so closing can start at once.
			if(Time.time-last_update_door_r>1.2f&&door_r_state==1)
			{
				if(!played_door_open)
				{
					sound_door_open.Play();
					played_door_open=true;
				}
				if(doortype==0)
				{
					// Type 0 turns the door by 5° per frame. Unity reports euler angles as 0 to
					// 360, so 0 becomes 355 and reaches 270 after 18 frames; closing adds 5° until
					// the angle wraps back to about 0.
					door_r.localEulerAngles=new Vector3(door_r.localEulerAngles.x,door_r.localEulerAngles.y-5f,door_r.localEulerAngles.z);
					if(door_r.localEulerAngles.y>269f)
					{
						if(door_r.localEulerAngles.y<271f)
						{
							door_r_state=-1;
						}
					}
				}
				else if(doortype==1)
				{
					// Type 1 slides the door toward open_door_pos by a frame-rate-dependent lerp
					// and stops within 0.05 of it. Closing snaps it exactly to close_door_pos.
					door_r.localPosition=Vector3.Lerp(door_r.localPosition,open_door_pos.localPosition,Time.deltaTime*1f);
					if(Vector3.Distance(door_r.localPosition,open_door_pos.localPosition)<0.05f)
					{
						door_r_state=-1;
					}
				}
				else if(doortype==2)
				{
					door_r.localEulerAngles=new Vector3(door_r.localEulerAngles.x,door_r.localEulerAngles.y+5f,door_r.localEulerAngles.z);
					if(door_r.localEulerAngles.y>89f)
					{
						if(door_r.localEulerAngles.y<91f)
						{
							door_r_state=-1;
						}
					}
				}
			}
			if(Time.time-last_update_door_r>3.8f&&door_r_state==-1)
			{
				if(!played_door_close)
				{
					sound_door_close.Play();
					played_door_close=true;
				}
				if(doortype==0)
				{
					door_r.localEulerAngles=new Vector3(door_r.localEulerAngles.x,door_r.localEulerAngles.y+5f,door_r.localEulerAngles.z);
					if(Mathf.Abs(door_r.localEulerAngles.y)<=1f)
					{
						door_r.localEulerAngles=Vector3.zero;
						door_r_state=0;
					}
				}
				else if(doortype==1)
				{
					door_r.localPosition=Vector3.Lerp(door_r.localPosition,close_door_pos.localPosition,Time.deltaTime*1f);
					if(Vector3.Distance(door_r.localPosition,close_door_pos.localPosition)<0.05f)
					{
						door_r_state=0;
						door_r.localPosition=close_door_pos.localPosition;
					}
				}
				else if(doortype==2)
				{
					door_r.localEulerAngles=new Vector3(door_r.localEulerAngles.x,door_r.localEulerAngles.y-5f,door_r.localEulerAngles.z);
					if(Mathf.Abs(door_r.localEulerAngles.y)<=1f)
					{
						door_r.localEulerAngles=Vector3.zero;
						door_r_state=0;
					}
				}
			}
			//
			if(Time.time-last_update_door_r>0.5f&&door_r_state==2)
			{
				if(!played_door_open)
				{
					sound_door_open.Play();
					played_door_open=true;
				}
				if(doortype==0)
				{
					door_r.localEulerAngles=new Vector3(door_r.localEulerAngles.x,door_r.localEulerAngles.y-5f,door_r.localEulerAngles.z);
					if(door_r.localEulerAngles.y>269f)
					{
						if(door_r.localEulerAngles.y<271f)
						{
							door_r_state=-2;
						}
					}
				}
				else if(doortype==1)
				{
					door_r.localPosition=Vector3.Lerp(door_r.localPosition,open_door_pos.localPosition,Time.deltaTime*1f);
					if(Vector3.Distance(door_r.localPosition,open_door_pos.localPosition)<0.05f)
					{
						door_r_state=-2;
					}
				}
				else if(doortype==2)
				{
					door_r.localEulerAngles=new Vector3(door_r.localEulerAngles.x,door_r.localEulerAngles.y+5f,door_r.localEulerAngles.z);
					if(door_r.localEulerAngles.y>89f)
					{
						if(door_r.localEulerAngles.y<91f)
						{
							door_r_state=-2;
						}
					}
				}
			}
			if(Time.time-last_update_door_r>3.8f&&door_r_state==-2)
			{
				if(!played_door_close)
				{
					sound_door_close.Play();
					played_door_close=true;
				}
				if(doortype==0)
				{
					door_r.localEulerAngles=new Vector3(door_r.localEulerAngles.x,door_r.localEulerAngles.y+5f,door_r.localEulerAngles.z);
					if(Mathf.Abs(door_r.localEulerAngles.y)<=1f)
					{
						door_r.localEulerAngles=Vector3.zero;
						door_r_state=0;
					}
				}
				else if(doortype==1)
				{
					door_r.localPosition=Vector3.Lerp(door_r.localPosition,close_door_pos.localPosition,Time.deltaTime*1f);
					if(Vector3.Distance(door_r.localPosition,close_door_pos.localPosition)<0.05f)
					{
						door_r_state=0;
						door_r.localPosition=close_door_pos.localPosition;
					}
				}
				else if(doortype==2)
				{
					door_r.localEulerAngles=new Vector3(door_r.localEulerAngles.x,door_r.localEulerAngles.y-5f,door_r.localEulerAngles.z);
					if(Mathf.Abs(door_r.localEulerAngles.y)<=1f)
					{
						door_r.localEulerAngles=Vector3.zero;
						door_r_state=0;
					}
				}
			}
		}
	}
	float calculateDifferenceBetweenAngles(float firstAngle,float secondAngle)
	{
		float difference=secondAngle-firstAngle;
		while(difference<-180)
		{
			difference+=360;
		}
		while(difference>180)
		{
			difference-=360;
		}
		return difference;
	}
	/// <summary>
	/// Moves the trailer to the attach point and links the two bodies with a CharacterJoint: swing
	/// about the Y axis up to 120°, no second swing, and twist between -20° and 20°.
	/// </summary>
	void AttachTrailer()
	{
		trailer.transform.position=new Vector3(trailer_attach.transform.position.x,trailer_attach.transform.position.y,trailer_attach.transform.position.z);
		trailer.vehicle=this;
		gameObject.AddComponent<CharacterJoint>();
		trailer_joint=gameObject.GetComponent<CharacterJoint>();
		trailer_joint.anchor=trailer_attach.transform.localPosition;
		trailer_joint.axis=new Vector3(1,0,0);
		trailer_joint.autoConfigureConnectedAnchor=true;
		trailer_joint.swingAxis=new Vector3(0,1,0);
		trailer_joint.connectedBody=trailer.rigidbody;
		SoftJointLimit limit=trailer_joint.swing1Limit;
		limit.limit=120;
		trailer_joint.swing1Limit=limit;
		limit=trailer_joint.swing2Limit;
		limit.limit=0;
		trailer_joint.swing2Limit=limit;
		limit=trailer_joint.highTwistLimit;
		limit.limit=20;
		trailer_joint.highTwistLimit=limit;
		limit=trailer_joint.lowTwistLimit;
		limit.limit=-20;
		trailer_joint.lowTwistLimit=limit;
		// The trailer's rear position lamps follow the headlights, because Headlights switches
		// them only on later mode changes.
		if(headlight_phase>0)
		{
			trailer.pozitii_spate.TurnLight(true);
		}
		Destroy(trailer.foot_collider);
		main.main_camera.ZoomTrailer(true);
	}
	/// <summary>
	/// trailer must be set. The detached trailer is frozen in place, its lamps and joint are
	/// removed, and trailer becomes null, so lamp methods skip it afterwards.
	/// </summary>
	public void DetachTrailer()
	{
		trailer.rigidbody.constraints=RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
		Destroy(trailer.trailer_attach);
		main.main_camera.ZoomTrailer(false);
		trailer.pozitii_spate.TurnLight(false);
		Destroy(gameObject.GetComponent<CharacterJoint>());
		trailer=null;
	}
	/// <summary>
	/// Counterpart of the LateUpdate pickup freeze: releases the body and controls, shows the
	/// occupied sign, and starts a new fare distance from zero.
	/// </summary>
	public void PassengerFinishedEntering()
	{
		GetComponent<Rigidbody>().isKinematic=false;
		vehicleController.brakeValue=0f;
		vehicleController.handbrakeValue=0f;
		vehicleController.gas=0f;
		TaxiSign(true);
		distance_for_fare=0f;
		pass_is_entering=false;
		main.passenger_onboard=true;
		main.passenger_waving=false;
		main.search_finish_point=true;
	}


	/// <summary>
	/// Only door 1 is handled. Directions 1 and 2 restart the timing; -2 also restarts it, but -1
	/// does not.
	/// </summary>
	public void Door(int door,int dir)
	{
		//dir=1 -> deschidere
		//dir=-1 -> inchidere
		if(door==1)
		{
			if(dir==1)
			{
				last_update_door_r=Time.time;
				door_r_state=1;
			}
			else if(dir==-1)
			{
				door_r_state=-1;
			}
			//
			if(dir==2)
			{
				last_update_door_r=Time.time;
				door_r_state=2;
			}
			else if(dir==-2)
			{
				last_update_door_r=Time.time;
				door_r_state=-2;
			}
		}
	}
	//---
	public void TaxiSign(bool pass_on)
	{
		// With a passenger, the red LED is on and the green one off; without a passenger, it is
		// the other way round.
		if(pass_on)
		{
			Led_Green.SetActive(false);
			Led_Red.SetActive(true);
		}
		else
		{
			Led_Green.SetActive(true);
			Led_Red.SetActive(false);
		}
	}

	/// <summary>
	/// Keeps brakelights in step with the lamps, including the trailer's. In multiplayer it sends 1
	/// or 0 in the fourth slot.
	/// </summary>
	public void StopLights(bool on)
	{
		brakelights=on;
		for(int i=0;i<stops.Length;i++)
		{
			stops[i].TurnLight(on);
		}
		if(trailer!=null)
		{
			trailer.stops.TurnLight(on);
		}
		if(Level.multiplayer!=0)
		{
			int brake_on=0;
			if(on)
			{
				brake_on=1;
			}
			main.multiplayer_gpgs.SendVehicleStats(-50,-50,-50,brake_on,-50,main.curr_money);
		}
	}
	/// <summary>
	/// In multiplayer it sends 1 or 0 in the first slot.
	/// </summary>
	public void Horn(bool on)
	{
		if(on)
		{
			sound_horn.Play();
		}
		else
		{
			sound_horn.Stop();
		}
		if(Level.multiplayer!=0)
		{
			int horn_on=0;
			if(on)
			{
				horn_on=1;
			}
			main.multiplayer_gpgs.SendVehicleStats(horn_on,-50,-50,-50,-50,main.curr_money);
		}

	}
	/// <summary>
	/// Sets both sides and the hazard HUD colour directly without changing any flags. LateUpdate
	/// calls it each frame to blink the lamps or clear them.
	/// </summary>
	void HazardLights(bool on)
	{
		for(int i=0;i<blinkers_left.Length;i++)
		{
			blinkers_left[i].TurnLight(on);
		}
		for(int i=0;i<blinkers_right.Length;i++)
		{
			blinkers_right[i].TurnLight(on);
		}
		if(trailer!=null)
		{
			trailer.blinkers_left.TurnLight(on);
			trailer.blinkers_right.TurnLight(on);
		}
		if(on)
		{
			main.hazards.color=main.color_red;
		}
		else
		{
			main.hazards.color=main.color_white;
		}
	}
	/// <summary>
	/// Toggles hazards after clearing any turn signal. TurnSignals clears hazards the same way, so
	/// through these two methods hazards and a turn signal are never on together.
	/// </summary>
	public void Hazards()
	{
		if(leftBlinkers||rightBlinkers)
		{
			TurnSignals(0);
		}
		if(hazards)
		{
			hazards=false;
			sound_blink.Stop();
			// The second slot carries 10 for off and 20 for on, and is sent only when
			// Level.multiplayer is 1.
			if(Level.multiplayer==1)
			{
				main.multiplayer_gpgs.SendVehicleStats(-50,10,-50,-50,-50,main.curr_money);
			}
		}
		else
		{
			hazards=true;
			sound_blink.Play();
			if(Level.multiplayer==1)
			{
				main.multiplayer_gpgs.SendVehicleStats(-50,20,-50,-50,-50,main.curr_money);
			}
		}
	}
	bool reset_blinker=false;
	float blinker_time_off=0;
	/// <summary>
	/// dir -1 is left, 1 is right and 0 is off. Hazards are cleared first, the other side's lamps
	/// are turned off, and the heading is stored for the auto-cancel.
	/// </summary>
	public void TurnSignals(int dir)
	{
		if(hazards)
		{
			Hazards();
			main.hazards.color=main.color_white;
		}
		if(dir==-1)
		{
			Blinkers(1,false);
			leftBlinkers=true;
			rightBlinkers=false;
			y_blink_angles=transform.eulerAngles.y;
		}
		//------
		else if(dir==0)
		{
			Blinkers(0,false);
			leftBlinkers=false;
			rightBlinkers=false;
		}
		//-----
		else if(dir==1)
		{
			Blinkers(-1,false);
			rightBlinkers=true;
			leftBlinkers=false;
			y_blink_angles=transform.eulerAngles.y;
		}
		if(leftBlinkers||rightBlinkers)
		{
			sound_blink.Play();
		}
		else
		{
			sound_blink.Stop();
		}
		if(Level.multiplayer==1)
		{
			main.multiplayer_gpgs.SendVehicleStats(-50,dir,-50,-50,-50,main.curr_money);
		}
	}
	/// <summary>
	/// For dir -1 or 1 it lights or clears one side and its HUD arrow without touching the side
	/// flags. Only dir 0 also clears leftBlinkers and rightBlinkers.
	/// </summary>
	public void Blinkers(int dir, bool b)
	{
		if(dir==-1)
		{
			for(int i=0;i<blinkers_left.Length;i++)
			{
				blinkers_left[i].TurnLight(b);
			}
			if(trailer!=null)
			{
				trailer.blinkers_left.TurnLight(b);
			}
			if(b)
			{
				main.blink_left.color=main.color_green;
			}
			else
			{
				main.blink_left.color=main.color_white;
			}
		}
		else if(dir==1)
		{
			for(int i=0;i<blinkers_right.Length;i++)
			{
				blinkers_right[i].TurnLight(b);
			}
			if(trailer!=null)
			{
				trailer.blinkers_right.TurnLight(b);
			}
			if(b)
			{
				main.blink_right.color=main.color_green;
			}
			else
			{
				main.blink_right.color=main.color_white;
			}
		}
		else if(dir==0)
		{
			for(int i=0;i<blinkers_right.Length;i++)
			{
				blinkers_right[i].TurnLight(false);
			}
			for(int i=0;i<blinkers_left.Length;i++)
			{
				blinkers_left[i].TurnLight(false);
			}
			if(trailer!=null)
			{
				trailer.blinkers_right.TurnLight(false);
				trailer.blinkers_left.TurnLight(false);
			}
			main.blink_left.color=main.color_white;
			main.blink_right.color=main.color_white;
			leftBlinkers=false;
			rightBlinkers=false;
		}
	}
	/// <summary>
	/// It engages only with the engine running and vehicleSpeed above 10; otherwise a request to
	/// turn it on is ignored. Turning it off always clears the speed and the LEDs.
	/// </summary>
	public void CruiseControl(bool on)
	{
		if(on)
		{
			if(main.engine_on)
			{
				if(vehicleController.vehicleSpeed>10)
				{
					cruiseControl=true;
					// The target is the rigidbody speed in physics units, not the km/h figure
					// checked above.
					cruise_speed=rigidbody.velocity.magnitude;
					main.led_cruisecontrol_on.SetActive(true);
					main.led_cruisecontrol_off.SetActive(false);
				}
			}
		}
		else if(!on)
		{
			cruiseControl=false;
			cruise_speed=0f;
			main.led_cruisecontrol_on.SetActive(false);
			main.led_cruisecontrol_off.SetActive(true);
		}
	}
	/// <summary>
	/// Cycles the mode 0, 1, 2, 0 and returns the new mode.
	/// </summary>
	public int HeadlightSwitch()
	{
		if(headlight_phase==0)
		{
			Headlights(1);
		}
		else if(headlight_phase==1)
		{
			Headlights(2);
		}
		else if(headlight_phase==2)
		{
			Headlights(0);
		}
		return headlight_phase;
	}
	public void Headlights(int phase)
	{
		if(phase==0)
		{
			lights_state=false;
			projection_light.SetActive(false);
			for(int i=0;i<low_beam.Length;i++)
			{
				low_beam[i].TurnLight(false);
			}
			for(int i=0;i<high_beam.Length;i++)
			{
				high_beam[i].TurnLight(false);
			}
			if(trailer!=null)
			{
				trailer.pozitii_spate.TurnLight(false);
			}
		}
		else if(phase==1)
		{
			lights_state=true;
			projection_light.SetActive(true);
			projection_light.transform.eulerAngles=new Vector3(10,projection_light.transform.eulerAngles.y,projection_light.transform.eulerAngles.z);
			projection_light.gameObject.GetComponent<Projector>().farClipPlane=15;
			for(int i=0;i<low_beam.Length;i++)
			{
				low_beam[i].TurnLight(true);
			}
			if(trailer!=null)
			{
				trailer.pozitii_spate.TurnLight(true);
			}
		}
		else if(phase==2)
		{
			// Mode 2 turns on the high beams without clearing the low beams, so after mode 1 both
			// stay lit. Only mode 0 turns both off. The projector tilts to 5° and reaches 50,
			// against 10° and 15 in mode 1.
			lights_state=true;
			projection_light.SetActive(true);
			projection_light.transform.eulerAngles=new Vector3(5,projection_light.transform.eulerAngles.y,projection_light.transform.eulerAngles.z);
			projection_light.gameObject.GetComponent<Projector>().farClipPlane=50;
			for(int i=0;i<high_beam.Length;i++)
			{
				high_beam[i].TurnLight(true);
			}
		}
		headlight_phase=phase;
		if(Level.multiplayer==1)
		{
			main.multiplayer_gpgs.SendVehicleStats(-50,-50,headlight_phase,-50,-50,main.curr_money);
		}
	}
	public void RearLights(bool on)
	{
		rearlights=on;
		for(int i=0;i<rear_lights.Length;i++)
		{
			rear_lights[i].TurnLight(on);
		}
		if(trailer!=null)
		{
			trailer.rear_lights.TurnLight(on);
		}
		// Category 0 plays no reverse sound; every other category needs sound_reverse assigned.
		if(category!=0)
		{
			if(on)
			{
				sound_reverse.Play();
			}
			else
			{
				sound_reverse.Stop();
			}
		}
		if(Level.multiplayer!=0)
		{
			int reverse_on=0;
			if(on)
			{
				reverse_on=1;
			}
			main.multiplayer_gpgs.SendVehicleStats(-50,-50,-50,-50,reverse_on,main.curr_money);
		}
	}
	/// <summary>
	/// The rear cameras and every Mirror are switched together.
	/// </summary>
	public void SwitchMirrors(bool on)
	{
		if(on)
		{
			RearCamL.enabled=true;
			RearCamR.enabled=true;
		}
		else
		{
			RearCamL.enabled=false;
			RearCamR.enabled=false;
		}
		for(int i=0;i<mirrors.Length;i++)
		{
			mirrors[i].SwitchMirrors(on);
		}
	}
	/// <summary>
	/// Cycles wipering 0, 1, 2, 0 and clears returned_wipers on every step.
	/// </summary>
	public void WiperSwitch()
	{
		if(wipers.wipering==0)
		{
			wipers.wipering=1;
			wipers.returned_wipers=false;
		}
		else if(wipers.wipering==1)
		{
			wipers.wipering=2;
			wipers.returned_wipers=false;
		}
		else if(wipers.wipering==2)
		{
			wipers.wipering=0;
			wipers.returned_wipers=false;
		}
	}
	[HideInInspector]
	public int damage=0;
	public ImpactDeformable[] damage_scripts;

	/// <summary>
	/// Sets damage back to 0, restores engine power and torque to their initial values, and repairs
	/// every deformable part and any attached trailer.
	/// </summary>
	public void Repair()
	{
		damage=0;
		vehicleController.drivetrain.maxPower=vehicleController.drivetrain.initialMaxPower;
		vehicleController.drivetrain.maxTorque=vehicleController.drivetrain.initialMaxTorque;
		for(int i=0;i<damage_scripts.Length;i++)
		{
			damage_scripts[i].Repair(100,null,null);
		}
		if(trailer!=null)
		{
			trailer.Repair();
		}
	}

	public void Raining(bool on)
	{
	}
	public Rigidbody rigidbody;

}
