/*
 * Drives a pooled bicycle along a waypoint route. Initiate resets a reused instance and hands it
 * the route, FixedUpdate eases speed, steers and pushes the bike toward the current waypoint, and
 * LateUpdate runs the lights and, every three seconds, checks despawn distance and the sky hour.
 * Traffic-light triggers store a SemaforPart that NavigateTowardsWaypoint uses to hold or release
 * the bike, and a forward raycast sets the obstacle flag that cuts torque. Hit swaps in the
 * ragdoll and stops driving, while KillMe returns the object to the "Traffic" pool and tells the
 * traffic script one bike is gone.
 */
using UnityEngine;

public class BikeRider: MonoBehaviour
{
		public AI_BikeTraffic trafficScript;
		private float maxSpeed_toSet = 4;
		private int anim_state;
		public Animation anim;
		public GameObject rider;
		public GameObject rider_ragdoll;
		public Transform wheel_f;
		public Transform wheel_r;
		public Transform[] waypoints;
		private float inputSteer;
		private float inputTorque;
		private bool obstacle;
		
		private int currentWaypoint;
		
		public LayerMask myLayerMask;
		public Transform ray_F;
		public bool avoidObs;
		private bool crashed;
		
		[HideInInspector]
		public bool go;
		private float lastTime;
		private SemaforPart semafor;
		private bool closed;
		private Transform player;
		private int despawn_distance = 250;
		private bool lights_on;
		
		public GameObject light_front;
		public GameObject light_rear;
		
		private float last_update_light;
		
		private Rigidbody rigidbody;
		private Transform ragdoll_parent;
		private Vector3 ragdoll_position;
		private Quaternion ragdoll_rotation;
		private RigidbodyConstraints constraints;

		/// <summary>
		/// Saves the ragdoll's parent, local pose and the rigidbody's starting constraints so
		/// SetRagdoll(false) can restore them after a crash.
		/// </summary>
		private void Awake() {
			ragdoll_parent = rider_ragdoll.transform.parent;
			ragdoll_position = rider_ragdoll.transform.localPosition;
			ragdoll_rotation = rider_ragdoll.transform.localRotation;
			SetRagdoll(false);
			rigidbody = GetComponent<Rigidbody>();
			constraints = rigidbody.constraints;
		}
		
		/// <summary>
		/// Must run on every spawn from the pool, because a reused bike may still carry a ragdoll,
		/// velocity, crash flag or old route. A closed route loops instead of despawning at its
		/// end, and go = true enables FixedUpdate.
		/// </summary>
		public void Initiate (AI_BikeTraffic m_trafficScript, bool m_closed, Transform[] m_waypoints, int m_currentWaypoint, Transform m_player) {
			anim.Play ("Bicycle_Driving");
			SetRagdoll(false);
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			despawn_distance = 250;
			crashed = false;
			trafficScript = m_trafficScript;
			closed = m_closed;
			waypoints = m_waypoints;
			currentWaypoint = m_currentWaypoint;
			player = m_player;
			go = true;
		}
		
		/// <summary>
		/// On: unparents the ragdoll, lifts all rigidbody constraints and tilts the ragdoll 80
		/// degrees about x. Off: puts the ragdoll back in place and the constraints back on.
		/// </summary>
		public void SetRagdoll (bool on) {
			if (on) {
				rider_ragdoll.transform.parent = null;
				rigidbody.constraints = RigidbodyConstraints.None;
				rider.SetActive(false);
				rider_ragdoll.SetActive(true);
				// Rotate is relative to the current pose, and the off branch undoes the tilt by
				// restoring the saved local rotation.
				rider_ragdoll.transform.Rotate(new Vector3(-80, 0, 0));
			} else {
				rider.SetActive(true);
				rider_ragdoll.SetActive(false);
				// The restore runs only after an on call has unparented the ragdoll, so repeated
				// off calls change nothing.
				if (rider_ragdoll.transform.parent == null) {
					rider_ragdoll.transform.parent = ragdoll_parent;
					rider_ragdoll.transform.localPosition = ragdoll_position;
					rider_ragdoll.transform.localRotation = ragdoll_rotation;
					rigidbody.constraints = constraints;
				}
			}
		}

		/// <summary>
		/// Keeps the light part whose trigger the bike is inside, and leaving any such trigger
		/// clears it.
		/// </summary>
		private void OnTriggerEnter (Collider other) {
			if (other.tag == "semaforOn" || other.tag == "semaforOff") {
				semafor = other.gameObject.GetComponent<SemaforPart>();
			}
		}

		private void OnTriggerExit (Collider other) {
			if (other.tag == "semaforOn" || other.tag == "semaforOff") {
				semafor = null;
			}
		}
		
		private void CheckInFront () {
			Vector3 fwd = ray_F.TransformDirection(Vector3.forward);
			// Any hit within 6 units sets obstacle, which zeroes torque in NavigateTowardsWaypoint
			// and skips the forward push in FixedUpdate.
			if (Physics.Raycast(ray_F.position, fwd, 6, myLayerMask)) {
				obstacle = true;
			} else {
				obstacle = false;
			}
			Debug.DrawRay(ray_F.position, fwd * 6, Color.green);
		}

		/// <summary>
		/// After this, FixedUpdate no longer drives or steers, but the wheels still spin near the
		/// player and LateUpdate can still despawn the bike by distance.
		/// </summary>
		public void Hit () {
			SetRagdoll(true);
			crashed = true;
			anim.Stop();
		}

		private void LateUpdate () {
			if (!MainGameplay.paused) {
				CheckInFront();
				
				if (player == null) {
					return;
				}
				
				// Starts the three-second timer on the first frame that has a player.
				if (lastTime == 0f) {
					lastTime = Time.time;
				}
				
				if (lights_on) {
					if (!light_front.activeSelf) {
						light_front.SetActive(true);
					}
					// Rear light blinks on a 0.75 s period, off for the first 0.35 s after each
					// reset; at 0.76 s it is lit that frame, then the reset turns it off next
					// frame.
					if (Time.time - last_update_light > 0.35f) {
						light_rear.SetActive(true);
					} else {
						light_rear.SetActive(false);
					}
					if (Time.time - last_update_light >= 0.75f) {
						last_update_light = Time.time;
					}
				} else if (light_front.activeSelf) {
					light_front.SetActive(false);
					light_rear.SetActive(false);
				}
				
				if (Time.time - lastTime > 3f) {
					lastTime = Time.time;
					
					if (Vector3.Distance(player.transform.position,transform.position) > despawn_distance) {
						KillMe();
					}
					
					// Hours strictly between 0 and 7, or above 19, switch lights on; exactly 0, or
					// 7 through 19, leave them off.
					if (trafficScript.main.sky_script.Cycle.Hour > 0 && trafficScript.main.sky_script.Cycle.Hour < 7) {
						lights_on = true;
					} else if (trafficScript.main.sky_script.Cycle.Hour > 19) {
						lights_on = true;
					} else {
						lights_on = false;
					}
				}
			}
		}
		
		private void FixedUpdate () {
			if (go && !MainGameplay.paused) {
				if (!crashed) {
					// With torque, speed eases toward maxSpeed_toSet along the current heading,
					// e.g. 2 + (4 - 2) * 0.01 = 2.02 for a 0.02 s step. Without torque it lerps
					// toward a near-zero vector that keeps the heading, so 10 drops to about 8.7
					// per step.
					Vector3 cur_vel = rigidbody.velocity.normalized;
					if (inputTorque > 0) {
						cur_vel *= Mathf.Lerp(rigidbody.velocity.magnitude, maxSpeed_toSet, Time.deltaTime * 0.5f);
					} else {
						cur_vel = Vector3.Lerp(rigidbody.velocity, rigidbody.velocity.normalized * 0.0001f, Time.deltaTime * 6.5f);
					}
					rigidbody.velocity = cur_vel;
					
					
					// Sets the inputSteer and inputTorque read by the steering and force lines
					// below in this same step.
					NavigateTowardsWaypoint();
				
					if (!avoidObs) {
						// Direct yaw of at most 5 degrees per physics step; avoidObs turns
						// steering off entirely.
						transform.Rotate(0,inputSteer,0);
					}
					
					if (!obstacle) {
						// With torque 1 and maxSpeed_toSet 4 this gives 8 * 0.4 = 3.2 units per
						// second squared forward.
						Vector3 force = Vector3.forward * inputTorque * 8f;
						rigidbody.AddRelativeForce(force * (maxSpeed_toSet * 0.1f), ForceMode.Acceleration);
					}
					// anim_state 0 means the driving clip and 1 the standing clip; crossfading
					// only on a change at speed 2 avoids restarting the clip every step.
					if (cur_vel.magnitude <= 2) {
						if (anim_state == 0) {
							anim.CrossFade("Bicylce_Standing");
							anim_state = 1;
						}
					} else {
						if (anim_state == 1) {
							anim.CrossFade("Bicycle_Driving");
							anim_state = 0;
						}
					}
				}
				
				// Wheels spin only within 40 units of the player, in proportion to speed, with
				// opposite signs on the two wheel transforms.
				if (Vector3.Distance(player.transform.position, transform.position) < 40) {
					wheel_f.Rotate(new Vector3(rigidbody.velocity.magnitude * 4.5f,0,0));
					wheel_r.Rotate(new Vector3(-rigidbody.velocity.magnitude * 4.5f,0,0));
				}
			}
		}
		
		private void NavigateTowardsWaypoint () {
			Vector3 localPos = new Vector3();
			
			if(waypoints !=null && currentWaypoint < waypoints.Length) {
				// The waypoint is flattened to the bike's height, so x over magnitude is the sine
				// of the horizontal angle; a point 3 right and 4 ahead gives 3 / 5 * 5 = 3.
				localPos = transform.InverseTransformPoint(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z);
				
				inputSteer = (localPos.x / localPos.magnitude) * 5;
				
				if (semafor != null) {// semafor detector
					// A red light holds the bike with no steer or torque while it stays inside.
					// Green releases it and drops the reference, so the light is not checked again
					// until another trigger enter.
					if (!semafor.isOn) {
						inputSteer = 0;
						inputTorque = 0;
					} else {
						inputTorque = 1f;
						semafor = null;
					}
				} else {
					if (obstacle) {
						inputTorque = 0;
					} else {
						inputTorque = 1f;
					}
				}
				// Reached within 1 unit flattened or 2 units in 3D. Past the last waypoint a
				// closed route wraps to 0 and an open one despawns.
				if(localPos.magnitude < 1 || Vector3.Distance(transform.position, waypoints[currentWaypoint].position) < 2) {
					currentWaypoint++;
					
					if (currentWaypoint >= waypoints.Length) {
						if(closed) {
							currentWaypoint = 0;
						} else {
							KillMe();
						}
					}
				}
			}
		}

		/// <summary>
		/// Clearing go stops FixedUpdate, and clearing semafor prevents a stale light on the next
		/// spawn.
		/// </summary>
		public void KillMe () {
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			semafor = null;
			trafficScript.DecreaseBikes();
			go = false;
			PathologicalGames.PoolManager.Pools["Traffic"].Despawn(transform);
		}
}
