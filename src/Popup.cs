/*
 * Collects popup requests and, three seconds after the last display, shows the oldest pending one
 * as a coloured, animated label.
 */
using UnityEngine;
using System.Collections.Generic;

public class Popup : MonoBehaviour {
	public Color color_red;
	public Color color_green;
	public Color color_blue;
	public UILabel	txt_popup;
	public Animation anim;
	public List <PopupText> 	popups_stack;
	float	last_update_execute;

	public AudioSource audio_green;
	public AudioSource audio_red;

	public void 	PopupText(string t, int c){
		popups_stack.Add (new PopupText (t, c));
	}

	/// <summary>
	/// c picks the style: 0 is red with the red sound, 1 is green with the green sound, 2 is blue
	/// with no sound, and other values keep the previous colour.
	/// </summary>
	void 	ExecutePopup(string t, int c){
		txt_popup.text = t;
		if (c == 0) {
			txt_popup.color = color_red;
			audio_red.Play ();
		} else if (c == 1) {
			txt_popup.color = color_green;
			audio_green.Play ();
		} else if (c == 2) {
			txt_popup.color = color_blue;
		}
		txt_popup.gameObject.SetActive (true);
		anim.Play ();
		last_update_execute = Time.time;
	}

	void 	LateUpdate(){
		// Only the first queued entry is shown, and Clear drops any others queued during the wait.
		if (popups_stack.Count > 0 && Time.time - last_update_execute > 3) {
			ExecutePopup (popups_stack [0].text, popups_stack [0].color);
			popups_stack.Clear ();
		}
	}

	public void 	HideWhenPaused(){
		txt_popup.gameObject.SetActive (false);
	}
}

public class PopupText : MonoBehaviour {
	public string 	text;
	public int		color;

	public 	PopupText(string t, int c){
		text = t;
		color = c;
	}
}
