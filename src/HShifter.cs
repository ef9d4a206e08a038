/*
 * A drag-and-drop H-pattern gear lever. When a drag ends, the knob snaps to the gear slot whose
 * collider bounds hold the pointer, and that gear goes into gear_to_change. Gear numbers are 0 for
 * reverse, 1 for neutral and 2 to 7 for gears one to six. Update ends the drag and returns to
 * neutral whenever the pointer leaves the container.
 */
using UnityEngine;

public class HShifter : UIDragDropItem {

	public MainGameplay main;

	public Collider container_collider;
	public Collider gear_1;
	public Collider gear_2;
	public Collider gear_3;
	public Collider gear_4;
	public Collider gear_5;
	public Collider gear_6;
	public Collider gear_r;
	public Collider gear_n;

	public Transform pointer;

	void OnDragEnd () {
		Debug.Log("drag end");

		// If clutch is not above 0, any drop puts the lever back in neutral.
		if(main.vController.clutch > 0){
				
			// Slots are checked in the order 1 to 6, R, N. The first one holding the pointer wins,
			// so overlapping bounds go to the earlier gear.
			if(gear_1.bounds.Contains(pointer.position)){
				Debug.Log("Gear 1");
				transform.position = gear_1.transform.position;
				main.vController.gear_to_change = 2;
			} else if(gear_2.bounds.Contains(pointer.position)){
				Debug.Log("Gear 2");
				transform.position = gear_2.transform.position;
				main.vController.gear_to_change = 3;
            } else if (gear_3.bounds.Contains(pointer.position)) {
                Debug.Log("Gear 3");
				transform.position = gear_3.transform.position;
				main.vController.gear_to_change = 4;
            } else if (gear_4.bounds.Contains(pointer.position)) {
                Debug.Log("Gear 4");
				transform.position = gear_4.transform.position;
				main.vController.gear_to_change = 5;
            } else if (gear_5.bounds.Contains(pointer.position)) {
                Debug.Log("Gear 5");
				transform.position = gear_5.transform.position;
				main.vController.gear_to_change = 6;
            } else if (gear_6.bounds.Contains(pointer.position)) {
                Debug.Log("Gear 6");
				transform.position = gear_6.transform.position;
				main.vController.gear_to_change = 7;
			} else if(gear_r.bounds.Contains(pointer.position)) {
				Debug.Log("Gear R");
				transform.position = gear_r.transform.position;
				main.vController.gear_to_change = 0;
			} else if(gear_n.bounds.Contains(pointer.position)) {
				Debug.Log("Gear N");
				transform.position = gear_n.transform.position;
				main.vController.gear_to_change = 1;
			} else {
				Debug.Log("Gear N");
				transform.position = gear_n.transform.position;
				main.vController.gear_to_change = 1;
			}
		} else {
			Debug.Log("No clutch, return to N");
			transform.position = gear_n.transform.position;
			main.vController.gear_to_change = 1;
		}
		
		// The inherited mCollider is turned back on so the knob can be picked up again.
		mCollider.enabled = true;
	}

	void Update () {
	
		// This runs every frame, not only during a drag, so a pointer outside the container forces
		// neutral on each frame.
		if(container_collider.bounds.Contains(pointer.position) == false){
			StopDragging(gameObject);
			transform.position = gear_n.transform.position;
			main.vController.gear_to_change = 1;
		}
	}

	/// <summary>
	/// Clutch is set to 1 while the drivetrain is forced to neutral and then set to 0, so it always
	/// ends at 0 whatever its value was before.
	/// </summary>
	public void ReturnToN(){
		transform.position = gear_n.transform.position;
		main.vController.clutch = 1;
		main.vController.gear_to_change = 1;
		main.vController.drivetrain.gear = 1;
		main.vController.clutch = 0;
	}

}
