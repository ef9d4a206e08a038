/*
 * Places a cabin camera that follows a target's rotation with small touch and controller offsets.
 * LateUpdate reads a drag or controller axes into clamped yaw x and pitch y, and eases the
 * distance by vehicle speed. It sets the camera's local angles from the target's angles plus those
 * offsets, then moves the camera through a helper transform kept under the target's parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class CamTouchInt : MonoBehaviour {
	
	[HideInInspector]
	public Transform target;
	public Transform t_helper;
	public GameObject vehicle;
	[HideInInspector]
	public MainGameplay main;
	public float pitchAngle = -2.5f;

	private float x;
	private float y;
	private float z;
	private float rotationX;
	private Quaternion rotation;
	public float yawAngle;
	private float deltaPitchAngle;	
	public float distance = 0;
	private float dist;
	private Vector3 deltaMovement;
	private Vector3 oldVelocity;
	private Vector3 deltaVelocity;
	private Vector3 velocity;
	private Vector3 accel;
	private float centrifugalAccel;
	private float rotating_with_touch;
	private float distDamping = 2f;
	
	public float height = 2.5f;
	private float xSpeed = 10.0f;
	private float ySpeed = 10.0f;
	
	private float yMinLimit = -8f;
	private float yMaxLimit = 20f;
	
	
	/// <summary>
	/// Start reads target.parent, so target must be assigned before this component first runs.
	/// </summary>
	void Start () {
		y = 0; //Initial Position of camera
		t_helper = new GameObject("t_helper").transform;
		t_helper.parent = target.parent;
	}
	public void ResetTHelper() {
		t_helper = new GameObject("t_helper").transform;
		t_helper.parent = target.parent;
	}
	void LateUpdate() {
		if (target == null)
			return;
		
		if(MainGameplay.paused)
			return;
		//A double tap rotates the camera to the back position
		foreach (Touch touch in Input.touches) {
				if (touch.tapCount == 2) {
						x = 0;
						y = 0;
				}
		}	
		
		//If the user touches the screen rotate the camera around Car
		if (Input.touchCount > 0 && !InputController.CheckSomethingPressed()) {
				Touch t1 = Input.GetTouch(0);
				if (t1.phase == TouchPhase.Moved) {
						// Half the pixel delta becomes degrees, so a 20 px drag turns the view 10
						// degrees; the time is kept so the view eases instead of snapping for the
						// next second.
						x += t1.deltaPosition.x / 2.0f;
						y -= t1.deltaPosition.y / 2.0f;
			
						rotating_with_touch = Time.time;
		
				} else if (t1.phase == TouchPhase.Ended) {
			
				}
		}
		if (MainGameplay.controller_connected) {
			x += Input.GetAxis ("CamX") * 1f;
			y -= Input.GetAxis ("CamY") * 1f;
			
		}
		
		// Yaw is held between -35 and 40 degrees and pitch between -8 and 20, so a drag to x = 50
		// stops at 40.
		x = ClampAngle(x, -35f, 40f);
		y = ClampAngle(y, yMinLimit, yMaxLimit);
		float distance_dynamic = 0;
		
		if (main.vController.vehicleSpeed_Km < 3) {
			distance_dynamic = distance;
		} else if (main.vController.vehicleSpeed_Km >= 3f && main.vController.vehicleSpeed_Km < 10) {
			distance_dynamic = distance + 0.03f;
		} else if (main.vController.vehicleSpeed_Km >= 10f && main.vController.vehicleSpeed_Km < 25) {
			distance_dynamic = distance + 0.04f;
		} else if (main.vController.vehicleSpeed_Km >= 25f && main.vController.vehicleSpeed_Km < 40) {
			distance_dynamic = distance + 0.05f;
		} else if (main.vController.vehicleSpeed_Km >= 40) {
			distance_dynamic = distance + 0.06f;
		}
		
		if(main.vController.brakeValue > 0.5f && main.vController.vehicleSpeed_Km > 1)
			distance_dynamic = distance;
		
		dist = Mathf.Lerp (dist, distance_dynamic, distDamping * Time.deltaTime);
		
		// Only within one second of the last drag does LerpAngle ease toward the goal; otherwise
		// the angles are set outright, and roll always copies the target.
		if (Time.time - 1.0f > rotating_with_touch) {
			transform.localEulerAngles = new Vector3(y + target.eulerAngles.x, x + target.eulerAngles.y, target.eulerAngles.z);
		} else {
			transform.localEulerAngles = new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x, y + target.eulerAngles.x, Time.deltaTime * 2f),
			                                         Mathf.LerpAngle(transform.localEulerAngles.y, x + target.eulerAngles.y, Time.deltaTime * 2f), target.eulerAngles.z);
		}
		
		if ( t_helper != null) {
			// The helper stands at the target's local position moved dist back along the parent's
			// z axis, and the camera copies its world position.
			t_helper.localPosition = new Vector3(target.localPosition.x, target.localPosition.y, target.localPosition.z - dist);
			transform.position = t_helper.position;
		}
	}
	
	/// <summary>
	/// One turn is added or removed outside ±360 before clamping, so -370 becomes -10 and stays
	/// inside -35 to 40.
	/// </summary>
	static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
