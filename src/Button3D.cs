/*
 * Each frame turns this object so its forward points against the GarageCamera's view direction,
 * keeping it facing that camera.
 */
using UnityEngine;

public class Button3D : MonoBehaviour {
	public int group_id;
	private Camera garage_cam;
	
	private void Awake () {
		garage_cam = GameObject.Find ("GarageCamera").GetComponent<Camera>();
	}
	
	private void LateUpdate () {
		transform.rotation = Quaternion.LookRotation(-garage_cam.transform.forward);
	}
}
