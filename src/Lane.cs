/*
 * Holds a single public flag, occupied, settable from other scripts.
 */
using UnityEngine;

public class Lane : MonoBehaviour {

	public bool occupied;
	
}
