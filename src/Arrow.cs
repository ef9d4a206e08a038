/*
 * Moves a red highlight along the arrow renderers every half second, turning the previous arrow
 * white and wrapping back to the first after the last.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	public Material arrow_white;
	public Material arrow_red;
	public MeshRenderer[] arrows;
	private int index;
	private float last_update;

	private void LateUpdate () {
		if (Time.time - last_update > 0.5f) {
			last_update = Time.time;
			if (arrows[index] != null) {
				arrows[index].material = arrow_white;
			}
			index = (index+1)%arrows.Length;
			if (arrows[index] != null) {
				arrows[index].material = arrow_red;
			}
		}
	}
}
