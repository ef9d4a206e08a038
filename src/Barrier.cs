/*
 * Plays slow open and close clips; after HoldTrailer, Close does nothing until CloseTrailer clears
 * the hold and closes.
 */
using UnityEngine;

public class Barrier : MonoBehaviour {
	public Animation anim;
	private bool trailer_inside;

	public void Open () {
		anim.Play ("open slow");
	}

	public void HoldTrailer () {
		trailer_inside = true;
	}

	public void Close () {
		if (!trailer_inside) {
			anim.Play ("close slow");
		}
	}

	public void CloseTrailer () {
		trailer_inside = false;
		anim.Play ("close slow");
	}
}
