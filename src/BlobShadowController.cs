/*
 * Keeps this object a fixed height above its parent, facing straight down with its up axis along
 * the parent's forward.
 */
using UnityEngine;

public class BlobShadowController : MonoBehaviour {
	private Transform mTransform;
	private void Start () {
		mTransform = transform;
	}
	
	private void Update () {
		mTransform.position = mTransform.parent.position + Vector3.up * 8.246965f;
		mTransform.rotation = Quaternion.LookRotation(-Vector3.up, mTransform.parent.forward);
	}
}
