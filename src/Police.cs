/*
 * Moves a spline follower to a vehicle position, crossfades to a checking animation on arrival,
 * and toggles ragdoll physics.
 */
using UnityEngine;

public class Police : MonoBehaviour {
	public Animation	anim;
	public SWS.splineMove		path_follow;
	public Transform	last_point;
	public GameObject policeman;
	private bool done_once;

	void 	Start(){
		anim.Play ("anim_stop");
		SetRagdoll (false);
	}

	void 	LateUpdate(){
		// done_once keeps the checking crossfade from firing again once the follower is within 0.1
		// units.
		if (Vector3.Distance (last_point.position, path_follow.transform.position) < 0.1f && !done_once) {
			anim.CrossFade ("checking");
			done_once = true;
		}
	}

	public void MoveToVehicle(Transform p){
		last_point.position = p.position;
		anim.CrossFade ("Take 001");
		path_follow.StartMove ();
	}

	public void SetRagdoll(bool on)
	{
		// Inverted because ragdoll on means the rigidbodies must be non-kinematic.
		on = !on;
		Rigidbody[] rigidbodys;
		rigidbodys = policeman.GetComponentsInChildren <Rigidbody>();
		foreach (Rigidbody rb in rigidbodys)
		{
			rb.isKinematic = on;
		}
	}
}
