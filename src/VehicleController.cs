/*
 * Supplies driver input to the CarController base through the GetInput override. It combines saved
 * Level settings, the touch fields gas, steer, brakeValue and clutch, and tilt or joystick
 * steering into throttle, brake, steer, clutch, engine-start and gear values. RefreshSteeringMode
 * turns the settings into smoothing times and the manual and realmode flags. Gear buttons queue a
 * one-shot gear request that GetInput consumes, and GetInput also computes the displayed speed.
 */
using UnityEngine;

public class VehicleController : CarController
{
    public Vehicle vehicle;

	private bool controller_connected;
	
	public float vehicleSpeed;
	public float vehicleSpeed_Km;

	public float gas  = 0f;
	public float brakeValue = 0f;
	public float handbrakeValue = 0f;

	public float steer;
	private float steerSensitivity;

    public float clutch;

	private int drivingMode;

	private int mph;
	
	[HideInInspector]
	public bool manual = false;
	[HideInInspector]
	public bool realmode = false;

	public bool start_engine = false;
    private bool changed_gear = true;
    public int gear_to_change = 1;

	void Awake()
    {
		RefreshSteeringMode ();
		steerSensitivity = Level.GetSensitivity ();
		mph = Level.GetSpeed ();

     
        // Joystick presence is checked only once, here.
        if (Input.GetJoystickNames().Length > 0)
        {
  
            controller_connected = true;
        }
	}

    public void RefreshSteeringMode()
    {
		drivingMode = Level.GetDrivingMode ();

        if (drivingMode == (int)Level.DrivingMode.BUTT)
        {
			steerTime = 2.0f;
        }
        else
        {
            steerTime = 0;
            steerReleaseTime = 0;
        }


        //滑箱油门
        if (Level.GetSliderPedals() == 1)
        {
            throttleTime = 0;
            throttleReleaseTime = 0;

            brakesTime = 0;
            brakesReleaseTime = 0;

            this.drivetrain.engageRPM = 1100;
            this.drivetrain.disengageRPM = 1500;
        }

        if (Level.GetGear() == 1)
        {
            manual = true;
        }
        else
        {
            manual = false;
        }

		// MANUAL mode overrides the gear setting: it forces manual and enables realmode, which
		// lets engine start and the requested gear pass straight through GetInput.
		if (Level.GetDrivingMode() == (int)Level.DrivingMode.MANUAL)
        {
            manual = true;
            realmode = true;
        }
        else
        {
            realmode = false;
        }

    }

    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
        clutchInput = 0f;

        if (Level.GetDrivingMode() == (int)Level.DrivingMode.MANUAL)
        {
            clutchInput = clutch;
        }

        if (realmode)
        {
            startEngineInput = start_engine;
        }
        else
        {
            startEngineInput = false;
        }

        // Tilt steering shrinks with speed; at 200 the factor is 1 - 200/400 = 0.5. vehicleSpeed
        // here is the value from the previous call, in mph when mph is 1.
        float _speedratio = 1f - (vehicleSpeed / 400);

        if (controller_connected)
        {
            steerInput = (Input.GetAxis("Horizontal") * 0.5f);
        }
        else if (drivingMode == (int)Level.DrivingMode.TIT || drivingMode == (int)Level.DrivingMode.MANUAL)
        {
            steerInput = Input.acceleration.x * steerSensitivity * _speedratio;
        } else {
            steerInput = steer;
        }

		if (vehicle.main.engine_on) {
			if (vehicle.cruiseControl) {
				throttleInput = 0.2f;
			} else {
				throttleInput = gas;
			}
		} else {
			throttleInput = 0f;
		}

		brakeInput = brakeValue;
		handbrakeInput = handbrakeValue;
	
        // A pending gear-button request is applied once and then cleared. Otherwise realmode keeps
        // the last requested gear, and other modes keep the drivetrain's current gear.
        if (!changed_gear)
        {
            targetGear = gear_to_change;
            changed_gear = true;
        }
        else
        {
            if (realmode)
            {
                targetGear = gear_to_change;
            }
            else
            {
                targetGear = drivetrain.gear;
            }
        }

		if (!MainGameplay.paused) {
			// velo × 3.6 converts metres per second to km/h; while paused, the previous value is
			// kept.
			vehicleSpeed = drivetrain.velo * 3.6f;
			vehicleSpeed_Km = vehicleSpeed;
		}
		
		// In automatic mode, gas above 0.1 below 5 km/h selects gear 2 (the GearForward index),
		// unless reverse (0) was requested or cruise control is on.
		if (!manual) {
			if (vehicleSpeed < 5f) {
				if (gas > 0.1f) {
				if (targetGear != 2) {
				if (gear_to_change != 0) {
				if (!vehicle.cruiseControl) {
					targetGear = 2;
				}}}}
			}
		}

		if (mph == 1) {
			// The conversion runs after vehicleSpeed_Km is stored, so that field stays in km/h.
			vehicleSpeed *= 0.62f;
		}
    }
    
    public void GearForward()
    {
        changed_gear = false;
        gear_to_change = 2;
    }

    public void GearReverse()
    {
        changed_gear = false;
        gear_to_change = 0;
    }

    public void ManualUp()
    {
        // Upshifts only while a higher index exists in gearRatios; ManualDown likewise stops at
        // index 0.
        if (drivetrain.gearRatios.Length>drivetrain.gear+1)
        {
            
                changed_gear = false;
                gear_to_change = drivetrain.gear + 1;
            

        }
    }
    public void ManualDown()
    {
        
        if (drivetrain.gear - 1>=0)
        {

            
                changed_gear = false;
                gear_to_change = drivetrain.gear - 1;
            

        }
    }
}
