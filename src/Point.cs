/*
 * Spins rotable one degree per frame around Y while it is active; Unhide re-shows to_hide three
 * seconds later.
 */
using UnityEngine;

public class Point : MonoBehaviour {
	public GameObject	to_hide;
	public Transform	rotable;

	float	last_update;
	bool	unhide;

	void 	LateUpdate(){
		if (rotable.gameObject.activeInHierarchy) {
			rotable.eulerAngles = new Vector3 (0, rotable.eulerAngles.y + 1, 0);
		}
		// Unhide only arms the timer, and activation waits here until three seconds have passed.
		if (unhide && Time.time - last_update > 3) {
			to_hide.SetActive (true);
			unhide = false;
		}
	}

	public void 	Hide(){
		to_hide.SetActive (false);
	}

	public void 	Unhide(){
		last_update = Time.time;
		unhide = true;
	}
}
