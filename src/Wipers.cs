using UnityEngine;

public class Wipers : MonoBehaviour
{
	public Transform[] blades;
	public float max_angle = 80f;
	[HideInInspector]
	public int wipering;
	[HideInInspector]
	public bool returned_wipers = true;

	private float angle;
	private float dir = 1f;

	// Speed 1 sweeps once a second, speed 2 twice; when switched off the blades finish back at rest.
	private void Update () {
		if (wipering == 0 && returned_wipers) {
			return;
		}
		if (wipering == 0) {
			dir = -1f;
		}
		float next = Mathf.Clamp(angle + dir * max_angle * 2f * Mathf.Max(wipering, 1) * Time.deltaTime, 0f, max_angle);
		for (int i = 0; i < blades.Length; i++) {
			blades[i].Rotate(0, 0, next - angle);
		}
		angle = next;
		if (angle >= max_angle) {
			dir = -1f;
		} else if (angle <= 0f) {
			dir = 1f;
			returned_wipers = wipering == 0;
		}
	}
}
