/*
 * Copies the target's rotation and position after every frame's updates, riding exactly on it.
 */
using UnityEngine;

public class CamFixed : MonoBehaviour {
	public Transform target;
	
	private void LateUpdate () {
		transform.rotation = target.rotation;
		transform.position = target.position;
	}
}
