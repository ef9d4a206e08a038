/*
 * Drives one pooled traffic car along the waypoints that Initiate hands it. Initiate also clears
 * the body's motion and sets go, and nothing moves until it runs. FixedUpdate eases the speed
 * toward maxSpeed_toSet or brakes it almost to nothing. It then lets NavigateTowardsWaypoint steer
 * and drop torque for a red light, a forward raycast hit or a stop trigger. LateUpdate casts that
 * ray each frame; every three seconds it refreshes the headlights and despawns the car once it is
 * far from the player. KillMe returns the car to the "Traffic" pool and lowers the count in
 * AI_Traffic.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class AI_Car : MonoBehaviour
{
		public AI_Traffic trafficScript;
		public Transform reverser;
		[HideInInspector]
		public Transform player;
		public Transform[] waypoints;
		public Transform[] wheels;
		public GameObject headlights;
		public LayerMask myLayerMask;
		public Transform ray_F;

		private int currentWaypoint;
		private bool closed;
		private bool highway;
		private bool headlights_on;
		private float maxSpeed_toSet = 5;
		private float despawn_distance = 300;
		private float inputSteer;
		private float inputTorque;
		private bool obstacle;
		private bool go;
		private float lastTime;
		private SemaforPart semafor;
		private List<Collider> triggers = new List<Collider>();
		private Rigidbody rigidbody;

		private void Awake () {
			rigidbody = GetComponent<Rigidbody>();
		}

		public void Initiate (AI_Traffic m_trafficScript, bool m_closed, Transform[] m_waypoints, int m_currentWaypoint, Transform m_player, bool m_highway, bool m_headlightsOn, bool m_canBeLast) {
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			gameObject.tag = "Traffic";
			trafficScript = m_trafficScript;
			closed = m_closed;
			waypoints = m_waypoints;
			currentWaypoint = m_currentWaypoint;
			player = m_player;
			highway = m_highway;
			headlights_on = m_headlightsOn;
			// Highway cars get twice the top speed (10 against 5) and a longer reach before they
			// despawn (450 against 300).
			maxSpeed_toSet = highway ? 10 : 5;
			despawn_distance = highway ? 450 : 300;
			lastTime = 0;
			Lights();
			go = true;
		}

		private void OnTriggerEnter (Collider other) {
			if (other.tag == "semaforOn" || other.tag == "semaforOff") {
				// Lights are kept apart from the trigger list, and only the last one entered is
				// remembered.
				semafor = other.gameObject.GetComponent<SemaforPart>();
			} else {
				triggers.Add(other);
			}
		}

		private void OnTriggerExit (Collider other) {
			if (other.tag == "semaforOn" || other.tag == "semaforOff") {
				semafor = null;
			}
			// Remove runs for every trigger; for a light it simply finds nothing in the list.
			triggers.Remove(other);
		}

		// Crossings and rail crossings tag their stop boxes only while traffic must wait there.
		private bool MustStop () {
			for (int i = 0; i < triggers.Count; i++) {
				if (triggers[i] != null && (triggers[i].tag == "trecere_pietoni" || triggers[i].tag == "traffic_stop_trecere" || triggers[i].tag == "caleferata_stop")) {
					return true;
				}
			}
			return false;
		}

		private void Lights () {
			float hour = trafficScript.main.sky_script.Cycle.Hour;
			// Lights are on when forced, or before hour 7 or after hour 19 of the sky cycle.
			headlights.SetActive(headlights_on || hour < 7 || hour > 19);
		}

		private void LateUpdate () {
			if (!go || MainGameplay.paused || player == null) {
				return;
			}
			obstacle = Physics.Raycast(ray_F.position, ray_F.TransformDirection(Vector3.forward), highway ? 12 : 8, myLayerMask);
			// Initiate resets lastTime to zero, so the first frame after it starts the
			// three-second timer.
			if (lastTime == 0f) {
				lastTime = Time.time;
			}
			// Every three seconds, set the lights by the hour and despawn beyond despawn_distance.
			if (Time.time - lastTime > 3f) {
				lastTime = Time.time;
				Lights();
				if (Vector3.Distance(player.position, transform.position) > despawn_distance) {
					KillMe();
				}
			}
		}

		private void FixedUpdate () {
			if (!go || MainGameplay.paused || player == null) {
				return;
			}
			Vector3 cur_vel = rigidbody.velocity.normalized;
			if (inputTorque > 0) {
				// The speed eases toward the target: at 50 physics steps a second the factor is
				// 0.01, so a stopped car reaches 0.05 after one step toward 5.
				cur_vel *= Mathf.Lerp(rigidbody.velocity.magnitude, maxSpeed_toSet, Time.deltaTime * 0.5f);
			} else {
				// Without torque the velocity moves 6.5 × deltaTime of the way toward a tiny
				// vector in the same direction, so the car slows but keeps its heading.
				cur_vel = Vector3.Lerp(rigidbody.velocity, rigidbody.velocity.normalized * 0.0001f, Time.deltaTime * 6.5f);
			}
			rigidbody.velocity = cur_vel;
			NavigateTowardsWaypoint();
			transform.Rotate(0, inputSteer, 0);
			rigidbody.AddRelativeForce(Vector3.forward * inputTorque * 8f * (maxSpeed_toSet * 0.1f), ForceMode.Acceleration);
			// Wheels spin only within 40 units of the player.
			if (Vector3.Distance(player.position, transform.position) < 40) {
				for (int i = 0; i < wheels.Length; i++) {
					wheels[i].Rotate(new Vector3(rigidbody.velocity.magnitude * 4.5f, 0, 0));
				}
			}
		}

		private void NavigateTowardsWaypoint () {
			if (waypoints == null || currentWaypoint >= waypoints.Length) {
				return;
			}
			// The waypoint is taken at the car's own height, so only the flat offset counts.
			Vector3 localPos = transform.InverseTransformPoint(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z);
			// Steering is the sideways share of the offset times 5 degrees per step: a waypoint
			// straight to the right gives 5, one dead ahead gives 0.
			inputSteer = (localPos.x / localPos.magnitude) * 5;
			inputTorque = 1f;
			// Wait while the light is red; once it is green, drive on and forget it.
			if (semafor != null) {
				if (semafor.isOn) {
					semafor = null;
				} else {
					inputTorque = 0;
				}
			}
			if (obstacle || MustStop()) {
				inputTorque = 0;
			}
			if (inputTorque == 0) {
				inputSteer = 0;
			}
			// Within 4 units the waypoint counts as reached.
			if (localPos.magnitude < 4) {
				currentWaypoint++;
				// Closed routes loop back to the first waypoint; open routes despawn at the end.
				if (currentWaypoint >= waypoints.Length) {
					if (closed) {
						currentWaypoint = 0;
					} else {
						KillMe();
					}
				}
			}
		}

		public void KillMe () {
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			semafor = null;
			triggers.Clear();
			trafficScript.DecreaseCars();
			go = false;
			PoolManager.Pools["Traffic"].Despawn(transform);
		}
}
