/*
 * Shows the saved driving options on a settings screen and lets arrow buttons change them. Start
 * reads each setting from Level once, turns on the matching steering object and writes fixed label
 * text. Each Change method then reads the current value from Level, updates its label and stores
 * the next value back through Level, so the labels follow what Level holds. ChangeMetrics and
 * ChangeGraphics also mark their setting as chosen by hand through Level.
 */
using UnityEngine;

public class Options : MonoBehaviour {

	/// <summary>
	/// One object per steering mode. Start and ChangeSteering switch them one by one, so a new mode
	/// needs its own object and a branch in both methods.
	/// </summary>
	public GameObject steering_tilt;
	public GameObject steering_buttons;
	public GameObject steering_wheel;
	public GameObject steering_real;

	/// <summary>
	/// Labels for the two-choice and four-choice settings. Start fills them with fixed English
	/// text, and the Change methods rewrite them on each press.
	/// </summary>
	public UILabel metrics;
	public UILabel transmission;
	public UILabel graphics;
	public UILabel pedals;

	/// <summary>
	/// Set once in Start from the stored sensitivity; nothing in this class reads the slider back.
	/// </summary>
	public UISlider sensitivity_slider;

	void Start() {
		// Modes are 0 tilt, 1 buttons, 2 wheel, 3 real; exactly one steering object is shown.
		// Other values leave the scene as it is.
		if (Level.GetDrivingMode() == (int)Level.DrivingMode.TIT) {
			steering_tilt.SetActive(true);
			steering_buttons.SetActive(false);
			steering_wheel.SetActive(false);
			steering_real.SetActive(false);
		}
		else if (Level.GetDrivingMode() == (int)Level.DrivingMode.BUTT) {
			steering_tilt.SetActive(false);
			steering_buttons.SetActive(true);
			steering_wheel.SetActive(false);
			steering_real.SetActive(false);
		}
		else if (Level.GetDrivingMode() == (int)Level.DrivingMode.STEER) {
			steering_tilt.SetActive(false);
			steering_buttons.SetActive(false);
			steering_wheel.SetActive(true);
			steering_real.SetActive(false);
		}
		else if (Level.GetDrivingMode() == (int)Level.DrivingMode.MANUAL) {
			steering_tilt.SetActive(false);
			steering_buttons.SetActive(false);
			steering_wheel.SetActive(false);
			steering_real.SetActive(true);
		}

		// Any nonzero speed value shows MPH. Likewise, any nonzero gear value shows MANUAL.
		if (Level.GetSpeed() == 0) {
			metrics.text = "KMH";
		}
		else {
			metrics.text = "MPH";
		}

		if (Level.GetGear() == 0) {
			transmission.text = "AUTO";
		}
		else {
			transmission.text = "MANUAL";
		}

		// A device range outside 0–3 leaves the graphics label with whatever text the scene gave
		// it.
		if (Level.GetDeviceRange() == 0) {
			graphics.text = "LOW";
		}
		else if (Level.GetDeviceRange() == 1) {
			graphics.text = "MEDIUM";
		}
		else if (Level.GetDeviceRange() == 2) {
			graphics.text = "HIGH";
		}
		else if (Level.GetDeviceRange() == 3) {
			graphics.text = "ULTRA";
		}

		// A pedal value other than 0 or 1 leaves this label with its scene text.
		if (Level.GetSliderPedals() == 0) {
			pedals.text = "OFF";
		}
		else if (Level.GetSliderPedals() == 1) {
			pedals.text = "ON";
		}

		// The slider shows sensitivity minus 0.5, e.g. a stored 1.0 shows as 0.5.
		sensitivity_slider.value = Level.GetSensitivity() - 0.5f;
	}

	/// <summary>
	/// Right cycles 0→1→2→3→0 and left goes the other way. A mode outside 0–3 changes nothing.
	/// </summary>
	public void ChangeSteering(bool right) {
		// The branches are else-if, so saving a new mode inside one branch cannot make a later
		// branch run in the same press; with separate ifs, one press would step through every
		// mode. Each branch sets all four objects before saving the mode.
		if (right) {
			// Buttons
			if (Level.GetDrivingMode() == (int)Level.DrivingMode.TIT) {
				steering_tilt.SetActive(false);
				steering_buttons.SetActive(true);
				steering_wheel.SetActive(false);
				steering_real.SetActive(false);
				Level.SetDrivingMode((int)Level.DrivingMode.BUTT);
			}
			// Wheel
			else if (Level.GetDrivingMode() == (int)Level.DrivingMode.BUTT) {
				steering_tilt.SetActive(false);
				steering_buttons.SetActive(false);
				steering_wheel.SetActive(true);
				steering_real.SetActive(false);
				Level.SetDrivingMode((int)Level.DrivingMode.STEER);
			}
			// Real steering wheel
			else if (Level.GetDrivingMode() == (int)Level.DrivingMode.STEER) {
				steering_tilt.SetActive(false);
				steering_buttons.SetActive(false);
				steering_wheel.SetActive(false);
				steering_real.SetActive(true);
				Level.SetDrivingMode((int)Level.DrivingMode.MANUAL);
			}
			// Tilt
			else if (Level.GetDrivingMode() == (int)Level.DrivingMode.MANUAL) {
				steering_tilt.SetActive(true);
				steering_buttons.SetActive(false);
				steering_wheel.SetActive(false);
				steering_real.SetActive(false);
				Level.SetDrivingMode((int)Level.DrivingMode.TIT);
			}
		}
		else { // left
			if (Level.GetDrivingMode() == (int)Level.DrivingMode.TIT) {
				steering_tilt.SetActive(false);
				steering_buttons.SetActive(false);
				steering_wheel.SetActive(false);
				steering_real.SetActive(true);
				Level.SetDrivingMode((int)Level.DrivingMode.MANUAL);
			}
			else if (Level.GetDrivingMode() == (int)Level.DrivingMode.BUTT) {
				steering_tilt.SetActive(true);
				steering_buttons.SetActive(false);
				steering_wheel.SetActive(false);
				steering_real.SetActive(false);
				Level.SetDrivingMode((int)Level.DrivingMode.TIT);
			}
			else if (Level.GetDrivingMode() == (int)Level.DrivingMode.STEER) {
				steering_tilt.SetActive(false);
				steering_buttons.SetActive(true);
				steering_wheel.SetActive(false);
				steering_real.SetActive(false);
				Level.SetDrivingMode((int)Level.DrivingMode.BUTT);
			}
			else if (Level.GetDrivingMode() == (int)Level.DrivingMode.MANUAL) {
				steering_tilt.SetActive(false);
				steering_buttons.SetActive(false);
				steering_wheel.SetActive(true);
				steering_real.SetActive(false);
				Level.SetDrivingMode((int)Level.DrivingMode.STEER);
			}
		}
	}

	/// <summary>
	/// right is ignored: with two choices, either arrow toggles. ChangeGear and ChangePedals work
	/// the same way.
	/// </summary>
	public void ChangeMetrics(bool right) {
		if (Level.GetSpeed() == 0) {
			metrics.text = "MPH";
			Level.SetSpeed(1);
		}
		else {
			metrics.text = "KMH";
			Level.SetSpeed(0);
		}
		// Marks the unit as chosen by hand. It is set to 1 on every press, and nothing here sets
		// it back to 0.
		Level.SetMetricsManual(1);
	}

	/// <summary>
	/// Unlike ChangeMetrics, no chosen-by-hand flag is stored for the gear.
	/// </summary>
	public void ChangeGear(bool right) {
		if (Level.GetGear() == 0) {
			transmission.text = "MANUAL";
			Level.SetGear(1);
		}
		else {
			transmission.text = "AUTO";
			Level.SetGear(0);
		}
	}

	/// <summary>
	/// Cycles 0–3 with wraparound. Medium, High and Low go through Localization, while ULTRA is
	/// written as is.
	/// </summary>
	public void ChangeGraphics(bool right) {
		// Example: range 2 with right shows ULTRA and stores 3; pressing right again shows the
		// localized Low text and stores 0.
		if (right) {
			if (Level.GetDeviceRange() == 0) {
				graphics.text = Localization.Get("Medium");
				Level.SetDeviceRange(1);
			}
			else if (Level.GetDeviceRange() == 1) {
				graphics.text = Localization.Get("High");
				Level.SetDeviceRange(2);
			}
			else if (Level.GetDeviceRange() == 2) {
				graphics.text = "ULTRA";
				Level.SetDeviceRange(3);
			}
			else if (Level.GetDeviceRange() == 3) {
				graphics.text = Localization.Get("Low");
				Level.SetDeviceRange(0);
			}
		}
		else {
			// Going left from 0 wraps to 3, the reverse of the step from 3 to 0 above.
			if (Level.GetDeviceRange() == 0) {
				graphics.text = "ULTRA";
				Level.SetDeviceRange(3);
			}
			else if (Level.GetDeviceRange() == 1) {
				graphics.text = Localization.Get("Low");
				Level.SetDeviceRange(0);
			}
			else if (Level.GetDeviceRange() == 2) {
				graphics.text = Localization.Get("Medium");
				Level.SetDeviceRange(1);
			}
			else if (Level.GetDeviceRange() == 3) {
				graphics.text = Localization.Get("High");
				Level.SetDeviceRange(2);
			}
		}
		// Runs on every press, even when the range was outside 0–3 and nothing else changed.
		Level.SetDeviceRangeManual(1);
	}

	/// <summary>
	/// Values other than 0 or 1 leave both the label and the setting unchanged.
	/// </summary>
	public void ChangePedals(bool right) {
		// Reads the stored value again in the else-if, but only one branch runs per press, so 0
		// becomes 1 and not back to 0.
		if (Level.GetSliderPedals() == 0) {
			pedals.text = "ON";
			Level.SetSliderPedals(1);
		}
		else if (Level.GetSliderPedals() == 1) {
			pedals.text = "OFF";
			Level.SetSliderPedals(0);
		}
	}
}
