/*
 * Blinks the halos on a 1.15 s cycle, dark for the first 0.65 s after each reset and lit for the
 * remainder.
 */
using UnityEngine;

public class BlinkLight : MonoBehaviour {
	public GameObject[] halos;
	private float last_update;
	
	private void LateUpdate () {
		if (Time.time - last_update > 0.65f) {
			for (int i=0; i<halos.Length; i++) {
				halos[i].SetActive(true);
			}
		} else {
			for (int i=0; i<halos.Length; i++) {
				halos[i].SetActive(false);
			}
		}
		if(Time.time - last_update > 1.15f) {
			last_update = Time.time;
		}
	}
}
