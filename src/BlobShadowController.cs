using UnityEngine;

public class BlobShadowController : MonoBehaviour {
	private Transform mTranform;
	private void Start () {
		mTranform = transform;
	}
	
	private void Update () {
		// Keeps the shadow a fixed height above the parent, looking straight down and turned with
		// the parent's forward.
		mTranform.position = mTranform.parent.position + Vector3.up * 8.246965f;
		mTranform.rotation = Quaternion.LookRotation(-Vector3.up, mTranform.parent.forward);
	}
}
