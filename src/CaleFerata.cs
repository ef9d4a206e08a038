/*
 * Runs a railway crossing. Initiate works once: it closes both barriers, tags the stop colliders
 * "caleferata_stop", clears traffic_go and rings the bell, then starts the train moving toward its
 * target. When the train enters this trigger, the barriers reopen, the tags and traffic_go reset,
 * and the bell stops. When the train leaves, its sound stops and it is destroyed. The simple
 * variant skips barriers, tags, bell and halos.
 */
using UnityEngine;

public class CaleFerata : MonoBehaviour {
	public bool simple;
	public AudioSource bell;
	public AudioSource train_sound;
	public Collider dont_cross0;
	public Collider dont_cross1;
	public Barrier bariera0;
	public Barrier bariera1;
	public GameObject train;
	public bool already_done;
	public Transform target_train_pos;
	public GameObject halo_0;
	public GameObject halo_1;

	private float last_update;
	private bool train_go;
	public bool traffic_go = true;
	
	private void Start () {
		if (!simple) {
			bariera0.Open();
			bariera1.Open();
			halo_0.SetActive(false);
			halo_1.SetActive(false);
		}
	}
	
	public void Initiate () {
		if (!already_done) {
			already_done = true;
			if (!simple) {
				bariera0.Close();
				bariera1.Close();
				dont_cross0.tag = "caleferata_stop";
				dont_cross1.tag = "caleferata_stop";
				traffic_go = false;
				bell.Play();
			}
			train_go = true;
			train_sound.Play();
		}
	}
	
	private void OnTriggerEnter (Collider col) {
		if (col.tag == "train") {
			traffic_go = true;
			if (!simple) {
				bariera0.Open();
				bariera1.Open();
				dont_cross0.tag = "Untagged";
				dont_cross1.tag = "Untagged";
				bell.Stop();
			}
		}
	}
	
	private void OnTriggerExit (Collider col) {
		if (col.tag == "train") {
			train_go = false;
			train_sound.Stop();
			Destroy(train);
		}
	}
	
	private void LateUpdate () {
		if (!MainGameplay.paused && train_go) {
			if (!simple) {
				// Halos are lit between 0.5 and 1 s into each one-second cycle and dark otherwise.
				if (Time.time - last_update > 0.5f && Time.time - last_update < 1.0f) {
					halo_0.SetActive(true);
					halo_1.SetActive(true);
				} else if (Time.time - last_update > 1.0f) {
					halo_0.SetActive(false);
					halo_1.SetActive(false);
					last_update = Time.time;
				}
			}
			
			// The train moves 10 units per second, or 25 when simple.
			float speed_train = 10 * Time.deltaTime;
			if (simple) {
				speed_train = 25 * Time.deltaTime;
			}
			
			train.GetComponent<Rigidbody>().position = Vector3.MoveTowards(train.GetComponent<Rigidbody>().position, target_train_pos.position, speed_train);
		}
	}
}
