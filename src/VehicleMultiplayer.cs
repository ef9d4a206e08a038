/*
 * Displays another player's vehicle. Its rigidbody is made kinematic, and each LateUpdate eases
 * the transform toward syncPosition and syncRotation, which are set from outside. Public calls set
 * the light, blinker and horn state. LateUpdate turns that state into blinking and horn playback,
 * and uses the distance to MainGameplay's vehicle to decide HUD visibility and wheel spin. A
 * linked trailer's lamps mirror the vehicle's.
 */
using UnityEngine;

public class VehicleMultiplayer : MonoBehaviour
{
public MainGameplay main;
public Transform CenterOfMass;

[HideInInspector]
public string participant_id;
[HideInInspector]
public string username;

[HideInInspector]
public Vector3 syncPosition = new Vector3(0,0,0);
[HideInInspector]
public Quaternion syncRotation = new Quaternion(0,0,0,0);
[HideInInspector]
public Vector3 syncVelocity = new Vector3(0,0,0);
[HideInInspector]
public int syncSpeed = 0;

Rigidbody rigidbody;
public Transform hud_text_pos;
public TrailerMultiplayer trailer;

public HUDText hud_text;
public TextMesh nameplate_text;
public AudioSource sound_horn;
public AudioSource sound_engine;
bool hornplay = false;

bool lights_state = false;
bool hazards = false;

float last_update_blinkers = 0f;

[HideInInspector]
public bool    leftBlinkers = false;
[HideInInspector]
public bool    rightBlinkers = false;
public GameObject projection_light;

public Transform trailer_attach;

[HideInInspector]
public int headlight_phase = 0;

public VehicleLight[] stops;
public VehicleLight[] blinkers_left;
public VehicleLight[] blinkers_right;
public VehicleLight[] low_beam;
public VehicleLight[] high_beam;
public VehicleLight[] rear_lights;

public MeshRenderer cabin_renderer;
public Material main_material;

public Transform[] wheel_pivots_f;
public Transform[] wheel_pivots_r;

public GameObject[] wheels_f;
public GameObject[] wheels_r;



void Awake ()
{
main = GameObject.Find("Main").GetComponent<MainGameplay>();

rigidbody = this.gameObject.GetComponent<Rigidbody>();
// Kinematic, so physics doesn't move the body away from the synced transform.
rigidbody.isKinematic = true;
// Converts CenterOfMass's world position into the rigidbody's local space, which centerOfMass
// expects.
rigidbody.centerOfMass = transform.InverseTransformPoint(CenterOfMass.position);

syncPosition = rigidbody.position;
syncRotation = rigidbody.rotation;
syncVelocity = Vector3.zero;

sound_engine.volume = 0.5f;
sound_engine.spatialBlend = 7;
sound_horn.spatialBlend = 1;
sound_horn.minDistance = 15;
}

void Start () {
// Every lamp starts switched off.
Blinkers(0, false);
Headlights(0);
RearLights(0);
StopLights(0);
}

void OnEnable ()
{

}

void OnDisable (){

}

byte[] Identify(byte[] bytes)
{
// Drops the first byte, so a 5-byte input returns its last 4 bytes. An empty input gives a length
// of -1, and the allocation throws.
byte[] result = new byte[bytes.Length - 1];
for (int j = 0; j < result.Length; j++)
{
result[j] = bytes[1 + j];
}
return result;
}

void LateUpdate ()
{
	float _distance = Vector3.Distance(this.transform.position, main.vehicle.transform.position);

// Each frame the transform covers 15 × deltaTime of the remaining gap (a quarter at 60 fps),
// easing toward the target rather than snapping.
this.transform.position = Vector3.Lerp (this.transform.position, syncPosition, Time.deltaTime * 15);
this.transform.rotation = Quaternion.Lerp (this.transform.rotation, syncRotation, Time.deltaTime * 15);

if (hud_text != null) {
	
// HUD text is shown within 200 units of the local vehicle and hidden while paused. The activeSelf
// checks call SetActive only on a change.
if (_distance < 200 && !MainGameplay.paused) {
		if (!hud_text.gameObject.activeSelf) {
	hud_text.gameObject.SetActive(true);
		}
} else {
		if (hud_text.gameObject.activeSelf) {
	hud_text.gameObject.SetActive(false);
		}
}
}

// Wheels spin only within 50 units and only for positive syncSpeed, at syncSpeed × 5 degrees per
// frame, so the rate varies with frame rate. Trailer left wheels turn with the opposite sign.
if (_distance < 50) {
if (syncSpeed>0) {

for (int i=0; i<wheels_f.Length; i++) {
wheels_f[i].transform.Rotate(new Vector3(syncSpeed * 5, 0, 0));
}
for (int i=0; i<wheels_r.Length; i++) {
wheels_r[i].transform.Rotate(new Vector3(syncSpeed * 5, 0, 0));
}
if (trailer!=null) {

// For each trailer axle only the left wheel is null-checked; the right wheel is rotated with it.
if (trailer.Wheel_FL != null) {
trailer.Wheel_FL.Rotate(new Vector3(syncSpeed * -5, 0, 0));
trailer.Wheel_FR.Rotate(new Vector3(syncSpeed * 5, 0, 0));                     
}

if (trailer.Wheel_ML != null) {
trailer.Wheel_ML.Rotate(new Vector3(syncSpeed * -5, 0, 0));
trailer.Wheel_MR.Rotate(new Vector3(syncSpeed * 5, 0, 0));
}

if (trailer.Wheel_RL != null) {
trailer.Wheel_RL.Rotate(new Vector3(syncSpeed * -5, 0, 0));
trailer.Wheel_RR.Rotate(new Vector3(syncSpeed * 5, 0, 0));
}

}

}
}

// A turn signal takes precedence over hazards, and hazards blink only when no signal is set. If
// hazards and a signal are both set, every blinker stays dark.
if (!hazards && (leftBlinkers || rightBlinkers)) {
if (leftBlinkers) {
// Within each 1-second cycle from last_update_blinkers, the lamps are off for the first 0.65 s and
// on for the remaining 0.35 s.
if (Time.time - last_update_blinkers >= 0.65f) {
Blinkers(-1, true);
} else {
Blinkers(-1, false);
}
}else if (rightBlinkers) {
if (Time.time - last_update_blinkers >= 0.65f) {
Blinkers(1, true);
} else {
Blinkers(1, false);
}
}
}else if (hazards && !leftBlinkers && !rightBlinkers) {
if (Time.time - last_update_blinkers >= 0.65f) {
HazardLights(true);
} else {
HazardLights(false);
}
}else{
HazardLights(false);
}

// The cycle restarts after the blinker calls, so the frame that reaches 1.0 s still shows the
// lamps lit.
if (Time.time - last_update_blinkers >= 1.0f) {
last_update_blinkers = Time.time;
}

// Play and Stop run only on a state change, so the clip isn't restarted every frame.
if (hornplay) {
if (!sound_horn.isPlaying) {
sound_horn.Play ();
}
} else {
if (sound_horn.isPlaying) {
sound_horn.Stop ();
}
}
}

void HazardLights(bool on){
for (int i = 0; i < blinkers_left.Length; i++) {
blinkers_left[i].TurnLight(on);
}
for (int i = 0; i < blinkers_right.Length; i++) {
blinkers_right[i].TurnLight(on);
}
if (trailer != null) {
trailer.blinkers_left.TurnLight(on);
trailer.blinkers_right.TurnLight(on);
}
}

public void Horn(bool on){
if (on) {
hornplay = true;
} else {
hornplay = false;
}
}

public void Hazards(bool on){

// Any turn signal is cleared first, because an active signal would suppress the hazards in
// LateUpdate.
if (leftBlinkers || rightBlinkers) {
TurnSignals (0);
}

if (on) {
hazards = true;
} else {
hazards = false;
}
}

	public void TurnSignals(int dir){

		// The opposite side's lamps go off at once; LateUpdate then blinks the chosen side. Values
		// other than -1, 0 and 1 change nothing.
		if (dir == -1) {
Blinkers (1, false);
			leftBlinkers = true;
			rightBlinkers = false;
			
		} else if (dir == 0) {
Blinkers (0, false);
			leftBlinkers = false;
			rightBlinkers = false;
		} else if (dir == 1) {
Blinkers (-1, false);
rightBlinkers = true;
leftBlinkers = false;  
		}
	}

	public void Blinkers(int dir, bool b){
		if (dir == -1) {
            for (int i = 0; i < blinkers_left.Length; i++)
            {
                blinkers_left[i].TurnLight(b);
            }
            if (trailer != null)
            {
				trailer.blinkers_left.TurnLight(b);
			}
		} else if (dir == 1) {
            for (int i = 0; i < blinkers_right.Length; i++)
            {
                blinkers_right[i].TurnLight(b);
            }
			if (trailer != null) {
				trailer.blinkers_right.TurnLight(b);
			}
		} else if (dir == 0) {
			// dir 0 turns off both sides, including the trailer's lamps, and clears both flags.
			for (int i = 0; i < blinkers_right.Length; i++) {
				blinkers_right [i].TurnLight (false);
			}
			for (int i = 0; i < blinkers_left.Length; i++) {
				blinkers_left [i].TurnLight (false);
			}
			if (trailer != null) {
				trailer.blinkers_right.TurnLight (false);
				trailer.blinkers_left.TurnLight (false);
			}
			leftBlinkers = false;
			rightBlinkers = false;
		}
	}

	public void Headlights(int phase){
		//OFF
		if (phase == 0) {
			lights_state = false;
			projection_light.SetActive (false);
			for (int i = 0; i < low_beam.Length; i++) {
				low_beam [i].TurnLight (false);
			}
			for (int i = 0; i < high_beam.Length; i++) {
				high_beam [i].TurnLight (false);
			}
			if (trailer != null) {
				trailer.pozitii_spate.TurnLight (false);
			}
		}
		//PARK
		else if (phase == 1) {
			lights_state = true;
			projection_light.SetActive (true);
            // Park tilts the projector down 10 degrees with a 15-unit reach; high beam uses 5
            // degrees and 50 units.
            projection_light.transform.eulerAngles = new Vector3(10, projection_light.transform.eulerAngles.y, projection_light.transform.eulerAngles.z);
            projection_light.gameObject.GetComponent<Projector>().farClipPlane = 15;
            for (int i = 0; i < low_beam.Length; i++) {
				low_beam [i].TurnLight (true);
			}
			if (trailer != null) {
				trailer.pozitii_spate.TurnLight (true);
			}
		}
		//HIGH
		else if (phase == 2) {
			lights_state = true;
			projection_light.SetActive (true);
            projection_light.transform.eulerAngles = new Vector3(5, projection_light.transform.eulerAngles.y, projection_light.transform.eulerAngles.z);
            projection_light.gameObject.GetComponent<Projector>().farClipPlane = 50;
      
            // High beam leaves the low beams and trailer lamps as the previous phase set them.
            for (int i = 0; i < high_beam.Length; i++) {
				high_beam [i].TurnLight (true);
			}
		}

		// The phase is stored even when it is outside 0-2 and changed nothing.
		headlight_phase = phase;
	}

	public void RearLights(int s){
		bool _t = false;
		// Only 1 means on; any other value switches the lamps off.
		if (s == 1) {
			_t = true;
		}
		for (int i = 0; i < rear_lights.Length; i++) {
			rear_lights [i].TurnLight (_t);
		}
		if (trailer != null) {
			trailer.rear_lights.TurnLight (_t);
		}
	}

	public void StopLights(int s){
		bool _t = false;
		if (s == 1) {
			_t = true;
		}
		for (int i = 0; i < stops.Length; i++) {
			stops [i].TurnLight (_t);
		}
			if (trailer != null) {
				trailer.stops.TurnLight (_t);
			}
	}

	public void SpawnTrailer(int t_id){
	}

	public void DestroyTrailer(){
	}

}
