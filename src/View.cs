/*
 * Each frame turns this object to face Target, world up kept.
 */
using UnityEngine;

public class View : MonoBehaviour {
	public Transform Target;
	
	private void Update(){
		transform.LookAt (Target, Vector3.up);
	}
}
