/*
 * Shows and hides a panel object, optionally with slide animations, and keeps is_active matching
 * its visibility. An animated hide plays the slide-out clip and leaves deactivation to a coroutine
 * that waits for the animation to stop.
 */
using UnityEngine;
using System.Collections;

public class CustomPanel : MonoBehaviour {

    [HideInInspector]
    public bool is_active = false;
    public bool start_active = false;
    public Animation anim = null;
    public GameObject main_obj;

    void Start ()
    {
        anim = main_obj.GetComponent<Animation>();
	}

    public void Show(bool animated)
    {
        if (animated)
        {
            main_obj.SetActive(true);
            anim.Play("panel_slide_from_right");
            is_active = true;
        }
        else
        {
            main_obj.SetActive(true);
            is_active = true;
        }
    }

    public void Hide(bool animated)
    {
        if (animated)
        {
            anim.Play("panel_slide_to_left");
            StartCoroutine(SlideOutAnimation());
        }
        else
        {
            main_obj.SetActive(false);
            is_active = false;
        }
    }

    IEnumerator SlideOutAnimation()
    {
        do
        {
            // Waits at least one frame before checking isPlaying, then checks again each frame
            // until the clip ends.
            yield return null;
        } while (anim.isPlaying);
        main_obj.SetActive(false);        
        is_active = false;
    }
}
