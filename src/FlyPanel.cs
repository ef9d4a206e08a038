/*
 * Shows and hides a panel object, optionally with Animation clips, and keeps active matching
 * whether the panel is shown. Show chooses a slide-in clip by the tablet flag. Hide plays a
 * slide-out clip and deactivates the panel only when the clip ends.
 */
using UnityEngine;
using System.Collections;

public class FlyPanel : MonoBehaviour {
	
	[HideInInspector]
	public bool active;
	public bool start_hidden;
	public Animation anim;
	public GameObject main_obj;

    public bool tablet;

	void Start () {
		// This replaces any anim set in the inspector with main_obj's own Animation component.
		anim = main_obj.GetComponent<Animation>();

        if (start_hidden)
        {
			main_obj.SetActive(false);
		}
	}

    public void Show (bool animated) {
		
		if(animated){
			main_obj.SetActive(true);
            // The local position is reset to y 683 before the slide-in clip plays.
            main_obj.transform.localPosition = new Vector3(0f, 683f, 0f);
            if (!tablet)
            {
                anim.Play("top_slide_anim");
            }
            else
            {
                anim.Play("bottom_slide_in");
            }
			active = true;
		} else {
			main_obj.SetActive(true);
			active = true;
		}
	}
	
	public void Hide (bool animated) {
		
		if(animated){

			// If MainGameplay.paused is true, the clip is skipped and the panel is hidden at once.
			if(MainGameplay.paused == false){
                anim.Play("out_slide_anim");
                StartCoroutine(SlideOutAnimation());
			} else {
				main_obj.SetActive(false);
				active = false;            
            }
		} else {
			main_obj.SetActive(false);
			active = false;
		}// else
	}// ()
		
	IEnumerator SlideOutAnimation(){
		// The do-while yields one frame before it first checks isPlaying, so the clip has started
		// before the loop tests whether it is done.
		do{
			yield return null;
		}while(anim.isPlaying == true);
		
		main_obj.SetActive(false);
		active = false;
	}
	
}
