/*
 * Drives a rigidbody vehicle around a looping list of waypoints, stopping for anything a short
 * forward ray hits and for a `SemaforPart` trigger whose `isOn` is false. It also switches three
 * light objects by the hour of `main.sky_script.Cycle`. LateUpdate sets `obstacle`, and the
 * trigger callbacks set `semafor`. FixedUpdate reads both, sets velocity, then calls
 * NavigateTowardsWaypoint for new steer and torque inputs. It then rotates and pushes the body
 * with them.
 */
using UnityEngine;

public class Tram : MonoBehaviour
{
	public MainGameplay main;

	public Transform CoG;

	public Transform[] waypoints;

	private int currentWaypoint;

	private float inputSteer;

	private float inputTorque;

	private bool obstacle;

	public LayerMask myLayerMask;

	public Transform ray_F;

	public bool avoidObs;

	[HideInInspector]
	public bool go;

	private float lastTime;

	private SemaforPart semafor;

	private float last_update_init;

	private float maxSpeed_toSet = 5f;

	private Rigidbody rigidbody;

	public GameObject far;

	public GameObject poz_spate0;

	public GameObject poz_spate1;

	private void Awake()
	{
		rigidbody = GetComponent<Rigidbody>();
	}

	private void Start()
	{
		main = GameObject.Find("Main").GetComponent<MainGameplay>();
		// Centre of mass sits 0.1 units above the pivot in local space.
		rigidbody.centerOfMass = new Vector3(0f, 0.1f, 0f);
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		Lights(false);
		// FixedUpdate skips steering until one second after this moment.
		last_update_init = Time.time;
		go = true;
	}

	private void OnTriggerEnter(Collider other)
	{
		// Both tags are handled alike; the component's `isOn` decides whether the tram stops.
		if (other.tag == "semaforOn" || other.tag == "semaforOff")
		{
			semafor = other.gameObject.GetComponent<SemaforPart>();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "semaforOn" || other.tag == "semaforOff")
		{
			// Leaving any such trigger drops the reference, so the tram moves on unless an
			// obstacle is seen.
			semafor = null;
		}
	}

	private void CheckInFront()
	{
		Vector3 fwd = ray_F.TransformDirection(Vector3.forward);
		// Six-unit ray along `ray_F`'s local forward, hitting only layers in `myLayerMask`.
		if (Physics.Raycast(ray_F.position, fwd, 6f, myLayerMask))
		{
			obstacle = true;
		}
		else
		{
			obstacle = false;
		}
		Debug.DrawRay(ray_F.position, fwd * 6f, Color.green);
	}

	private void LateUpdate()
	{
		if (!MainGameplay.paused)
		{
			CheckInFront();
			// Zero means not yet started, so the first light check happens about three seconds
			// after the first frame.
			if (lastTime == 0f)
			{
				lastTime = Time.time;
			}
			// The obstacle ray runs every frame, but the light check only once more than three
			// seconds have passed.
			if (!(Time.time - lastTime > 3f))
			{
				return;
			}
			lastTime = Time.time;
			// Lights are on for hours strictly between 0 and 7 or above 19, for example 19.5 is
			// on; exactly 0, or 7 through 19, is off.
			if (main.sky_script.Cycle.Hour > 0f && main.sky_script.Cycle.Hour < 7f)
			{
				Lights(true);
			}
			else if (main.sky_script.Cycle.Hour > 19f)
			{
				Lights(true);
			}
			else
			{
				Lights(false);
			}
		}
	}

	private void FixedUpdate()
	{
		if (!go || MainGameplay.paused)
		{
			return;
		}
		// With torque, speed eases toward `maxSpeed_toSet`; from rest with deltaTime 0.02 it
		// reaches Lerp(0, 5, 0.01) = 0.05. Without torque, about 13% of velocity is removed each
		// 0.02 s step.
		Vector3 cur_vel = rigidbody.velocity.normalized;
		if (inputTorque > 0)
		{
			cur_vel *= Mathf.Lerp(rigidbody.velocity.magnitude, maxSpeed_toSet, Time.deltaTime * 0.5f);
		}
		else
		{
			cur_vel = Vector3.Lerp(rigidbody.velocity, rigidbody.velocity.normalized * 0.0001f, Time.deltaTime * 6.5f);
		}
		// This uses `inputTorque` from the previous step, because NavigateTowardsWaypoint runs
		// after it.
		rigidbody.velocity = cur_vel;
		NavigateTowardsWaypoint();
		if (!avoidObs && Time.time - last_update_init > 1f)
		{
			// Steering turns the transform directly by `inputSteer` degrees per physics step.
			transform.Rotate(0f, inputSteer, 0f);
		}
		if (!obstacle)
		{
			// With the defaults, the force is 8 × 1 × 0.5 = 4 units/s² along local forward.
			Vector3 force = Vector3.forward * inputTorque * 8f;
			rigidbody.AddRelativeForce(force * (maxSpeed_toSet * 0.1f), ForceMode.Acceleration);
		}
	}

	private void NavigateTowardsWaypoint()
	{
		Vector3 localPos = default(Vector3);
		if (waypoints != null && currentWaypoint < waypoints.Length)
		{
			// The target is taken at the tram's own height, so only the horizontal offset affects
			// steering.
			localPos = transform.InverseTransformPoint(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z);
			// Lateral share of the distance times 5, within -5 to 5. A target 3 right and 4 ahead
			// gives 3 / 5 × 5 = 3.
			inputSteer = localPos.x / localPos.magnitude * 5f;
			if (semafor)
			{
				if (!semafor.isOn)
				{
					// Zero torque makes FixedUpdate brake the tram.
					inputSteer = 0f;
					inputTorque = 0f;
				}
				else
				{
					inputTorque = 1f;
					// The reference is cleared so this trigger is not checked again until it is
					// entered anew.
					semafor = null;
					transform.position = new Vector3(transform.position.x, transform.position.y + 0.3f, transform.position.z);
				}
			}
			else if (obstacle)
			{
				inputTorque = 0f;
			}
			else
			{
				inputTorque = 1f;
			}
			// The waypoint counts as reached within 1 unit horizontally or 2 units in 3D.
			if (localPos.magnitude < 1 || Vector3.Distance(transform.position, waypoints[currentWaypoint].position) < 2f)
			{
				currentWaypoint++;
				if (currentWaypoint >= waypoints.Length)
				{
					// After the last waypoint the tram jumps to the first, which makes the route a
					// loop.
					transform.position = waypoints[0].position;
					currentWaypoint = 0;
				}
			}
		}
	}

	public void Lights(bool on)
	{
		// All three objects must be assigned, since each one is switched without a check.
		far.SetActive(on);
		poz_spate0.SetActive(on);
		poz_spate1.SetActive(on);
	}
}
