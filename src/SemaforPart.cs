using UnityEngine;

public class SemaforPart : MonoBehaviour
{
	// true: traffic may go. The value set in the scene is the phase the light starts in.
	public bool isOn;
	public float green_time = 15f;
	public float red_time = 15f;

	private float last_switch;

	private void Start () {
		last_switch = Time.time;
	}

	private void Update () {
		if (Time.time - last_switch > (isOn ? green_time : red_time)) {
			last_switch = Time.time;
			isOn = !isOn;
		}
		// Drivers read the tag: a vehicle leaving a "semaforOff" trigger ran a red light.
		gameObject.tag = isOn ? "semaforOn" : "semaforOff";
	}
}
