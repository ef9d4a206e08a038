/*
 * Moves an orbit camera around a target at an eased, speed-dependent distance. Update turns a
 * one-finger drag or controller axes into yaw x and pitch y, and a two-finger pinch into distance.
 * LateUpdate clamps them, picks a goal distance from speed and braking, and eases the distance and
 * rotation toward their goals. It then puts the camera dist behind the target along its rotation,
 * with random jitter while shake is above zero. Damping starts high so the first second snaps into
 * place.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CamTouchExt : MonoBehaviour {
	[HideInInspector]
	public Transform target;
	[HideInInspector]
	public MainGameplay main;
	public float distance = 10.0f;
	
	public float xSpeed = 5f;
	public float ySpeed = 2.5f;
	
	public float yMinLimit = -20.0f;
	public float yMaxLimit = 80.0f;
	public float distMinLimit = 5;
	public float distMaxLimit = 50;
	private float orbitDamping = 2f;
	private float distDamping = 4f;
	
	public float height_adjustment = 20; 
	
	private float x ;
	private float y ;
	private float dist;
	
	bool init_dist_set;
	float initialAngle;
	
	//Shake
	public float shake;
	private float shakeAmount = 0.2f;
	private float decreaseFactor = 1.0f;

	[HideInInspector]
	public bool trailer_attached;
	
	float last_update_damping;
	
	void  Start () {
		// At 100, damping times any frame time above 0.01 s exceeds 1, and Lerp and Slerp clamp
		// their factor, so the camera jumps to its goal until LateUpdate lowers damping.
		orbitDamping = 100f;
		distDamping = 100f;
		last_update_damping = Time . time;

		var angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x + height_adjustment;
	}

	void  LateUpdate () {
		if ( ! target)
			return;

		if(MainGameplay.paused)
			return;

		y = ClampAngle ( y, yMinLimit, yMaxLimit);
		//A double tap rotates the camera to the back position
		foreach (Touch touch in Input.touches){
				if(touch.tapCount == 2){

					var angles = target.eulerAngles;
					x = 0;
					y = angles.x + height_adjustment ;
				}
		}
		x = ClampAngle(x, 0, 360);
		distance = Mathf.Clamp (distance, distMinLimit, distMaxLimit);
		
		float distance_dynamic = 0;
		
		// Speed bands add a little distance: at 15 km/h the goal is distance + 0.5; braking above
		// 0.5 at more than 1 km/h overrides any band with distance - 0.1.
		if (main.vController.vehicleSpeed_Km < 3) {
			distance_dynamic = distance;
		} else if (main.vController.vehicleSpeed_Km >= 3f && main.vController.vehicleSpeed_Km < 10) {
			distance_dynamic = distance + 0.4f;
		} else if (main.vController.vehicleSpeed_Km >= 10f && main.vController.vehicleSpeed_Km < 25) {
			distance_dynamic = distance + 0.5f;
		} else if (main.vController.vehicleSpeed_Km >= 25f && main.vController.vehicleSpeed_Km < 40) {
			distance_dynamic = distance + 0.52f;
		} else if (main.vController.vehicleSpeed_Km >= 40) {
			distance_dynamic = distance + 0.53f;
		}
		
		if(main.vController.brakeValue  > 0.5f && main.vController.vehicleSpeed_Km > 1)
			distance_dynamic = distance - 0.1f;
		
		// With timeScale 0, deltaTime is 0 and the eased step would stall, so a fixed factor is
		// used: 100 * 0.5 snaps dist to distance, the later 1 * 0.5 halves the gap each frame.
		if(Time.timeScale != 0)
			dist = Mathf.Lerp (dist, distance_dynamic, distDamping * Time.deltaTime);
		else
			dist = Mathf.Lerp (dist, distance, distDamping * 0.5f);

		if(Time.timeScale != 0)
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(y + target.transform.eulerAngles.x, x + target.transform.eulerAngles.y-initialAngle, 0), Time.deltaTime * orbitDamping);
		else
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(y + target.transform.eulerAngles.x, x + target.transform.eulerAngles.y-initialAngle, 0), 1.0f * orbitDamping);

		if (shake > 0) {
			transform.position = transform.rotation * new Vector3(0.0f, 0.0f, -dist) + target.position + UnityEngine.Random.insideUnitSphere * shakeAmount;
			shake -= Time.deltaTime * decreaseFactor;
		} else {			
			if(init_dist_set) {
				transform.position = transform.rotation * new Vector3(0.0f, 0.0f, -dist) + target.position;
			} else {
					transform.position = transform.rotation * new Vector3(0.0f, 0.0f, -dist) + target.position;
				}
		}

		
		
		if(Time.time - last_update_damping > 1f && !init_dist_set){
			
			orbitDamping = 2f;
			distDamping = 1f;
			init_dist_set = true;
		}
	}
	void Update(){

		if(Input.touchCount > 0 ){
			if (Input.touchCount == 1) {
				Touch t1 = Input.GetTouch(0);
				if(t1.phase == TouchPhase.Moved && !InputController.CheckSomethingPressed())
				{			
				
					x += t1.deltaPosition.x * xSpeed;
					y -= t1.deltaPosition.y * ySpeed;
				}
			}
			else if(Input.touchCount == 2)
			{
				Touch touchZero = Input.GetTouch(0);
				Touch touchOne = Input.GetTouch(1);
				if(touchZero.phase == TouchPhase.Moved && touchOne.phase == TouchPhase.Moved && !InputController.CheckSomethingPressed()) {
					// Find the position in the previous frame of each touch. 
				Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition; 
				Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
				
				// Find the magnitude of the vector (the distance) between the touches in each frame.
				float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude; 
				float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
				
				// Find the difference in the distances between each frame. 
				float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag; 
				// Fingers moving together push the camera out: from 200 px apart to 180 px adds 2
				// to distance, which LateUpdate clamps to 5 to 50.
				distance += deltaMagnitudeDiff * 0.1f;
				}
			}
		}
		if (MainGameplay.controller_connected) {
			x += Input.GetAxis ("CamX") * xSpeed;
			y -= Input.GetAxis ("CamY") * ySpeed;
		}

	}
	Vector3 GetDir(Vector3 f, Vector3 t){
		return new Vector3 (t.x-f.x, t.y-f.y, t.z-f.z).normalized;
	}
	
	/// <summary>
	/// Shifts a by whole turns into min..max; if none fits, the midpoint test picks a bound. With
	/// -20 and 80, 150 returns 80 while 250 returns -20, as 250 - 30 is not below 180.
	/// </summary>
	float ClampAngle ( float a ,   float  min ,   float  max )   {
		while (max < min)
			max += 360;
		while (a > max)
			a -= 360;
		while (a < min)
			a += 360;
		if (a <= max)
			return a;
		if ((a - (max + min) * 0.5f) < 180)
			return max;	
		return min;
	}
}
