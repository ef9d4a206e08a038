/*
 * On Start, moves this object's x to the anchor's x, keeps its own y and sets z to zero, in local
 * or world space as need_local chooses.
 */
using UnityEngine;

public class InitPosLevels : MonoBehaviour 
{
	
	public Transform anchor_left_point;
	
	public bool need_local = true;
	
	// Use this for initialization
	void Start () 
	{
		MoveToInitPos();
	}
	
	public void MoveToInitPos()
	{
		
		
		if(need_local)
		{
			transform.localPosition = new Vector3(anchor_left_point.localPosition.x,transform.localPosition.y,0f);
		}else{
			transform.position = new Vector3(anchor_left_point.position.x,transform.position.y,0f); 
		}
	}
}
