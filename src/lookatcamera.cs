/*
 * Each frame turns this object toward the main camera, yawing only.
 */
using UnityEngine;

[System.Serializable]
public class lookatcamera : MonoBehaviour {
	public virtual void  Update (){
		Vector3 target = Camera.main.transform.position - transform.position;
		// Dropping height keeps the object upright.
		target.y = 0;
		transform.rotation = Quaternion.LookRotation (target);
	}
	public virtual void  Main (){
	}
}
