/*
 * Draws an on-screen steering wheel with IMGUI and turns a touch drag on it into a wheel angle
 * that drives the vehicle's steer input. Start sizes and places the wheel from the screen width.
 * In steering-wheel driving mode, Update grabs a touch that begins inside the wheel and follows
 * that finger's angle around the centre. It clamps the angle to ±maximumAngle, springs it back
 * after release and writes steer. OnGUI rotates the texture by the same angle.
 */
using UnityEngine;

public class TouchSteeringWheel : MonoBehaviour {
    public MainGameplay main;
    public Texture2D wheelTexture;

    [HideInInspector]
    public bool swheel_mode;
    public bool visible = true;
    public float maximumAngle = 500;

    private float wheelAngle;
    private float wheelSize = 256;
    private bool wheelBeingHeld;
    private Rect wheelPosition;
    private Vector2 wheelCenter;
    public Vector2 deltaPivot = Vector2.zero;
    public float wheelFreeSpeed = 200;
    private int touchId = -1;
    private float wheelTempAngle;


    void Start ()
    { 
        if (Level.GetDrivingMode() == (int)Level.DrivingMode.STEER)
        {
            swheel_mode = true;
        }

        Debug.Log("这里用脚本绘制方向盘,大小添加了乘0.8f,位置重写");
        // Scales a 228 px wheel designed for a 1280-wide screen, so a 1920-wide screen gets a 342
        // px wheel.
        wheelSize = 228 * Screen.width / 1280f;
        wheelBeingHeld = false;
        wheelPosition = new Rect(20, Screen.height - wheelSize, wheelSize, wheelSize);
        // wheelPosition uses GUI coordinates with y down from the top, while wheelCenter uses
        // touch coordinates with y up, so the centre's y is flipped.
        wheelCenter = new Vector2(wheelPosition.x + (wheelPosition.width * 0.5f), Screen.height - wheelPosition.y - (wheelPosition.height * 0.5f));
        wheelAngle = 0;
    }

    public float GetAngle()
    {
        return wheelAngle;
    }

    void Update ()
    {
        if (swheel_mode) {
            if (wheelBeingHeld) {
                InputController.sWheelPressed = true;
                Vector2 pos = new Vector2 ();
                foreach (Touch touch in Input.touches) {
                    if (touch.fingerId == touchId) {
                        pos = touch.position;
                        if ((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled)) {
                            wheelBeingHeld = false;
                        }
                    }
                }

                // Vector2.Angle is unsigned, from 0 to 180 degrees off straight up, so the
                // finger's side of the centre sets the sign. A rising angle turns the wheel
                // negative on the right side and positive on the left.
                float angle = Vector2.Angle (Vector2.up, pos - wheelCenter);

                // Within 20 px of the centre the angle jumps erratically, so those frames add no
                // rotation, but wheelTempAngle is still updated below.
                if (Vector2.Distance (pos, wheelCenter) > 20) {
                    if (pos.x > wheelCenter.x) {
                        wheelAngle -= (angle - wheelTempAngle);
                    } else {
                        wheelAngle += (angle - wheelTempAngle);
                    }
                }

                if (wheelAngle > maximumAngle) {
                    wheelAngle = maximumAngle;
                } else if (wheelAngle < -maximumAngle) {
                    wheelAngle = -maximumAngle;
                }

                // Saved so the next frame adds only the change in finger angle.
                wheelTempAngle = angle;
            } else {
                InputController.sWheelPressed = false;
                foreach (Touch touch in Input.touches) {
                    if (touch.phase == TouchPhase.Began) {
                        // The touch y is flipped to match the GUI-space rectangle.
                        if (wheelPosition.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y))) {
                            wheelBeingHeld = true;
                            wheelTempAngle = Vector2.Angle (Vector2.up, touch.position - wheelCenter);
                            touchId = touch.fingerId;
                        }
                    }
                }

            // A released wheel returns toward zero at wheelFreeSpeed degrees per second. With a
            // 0.02 s frame, 200 gives 4°, so an angle of 3° snaps to zero and the early return
            // skips this frame's steer update.
            if (!Mathf.Approximately (0, wheelAngle)) {
                float turnSpeed = wheelFreeSpeed * Time.deltaTime;
                if (Mathf.Abs (turnSpeed) > Mathf.Abs (wheelAngle)) {
                    wheelAngle = 0;
                    return;
                } else if (wheelAngle > 0) {
                    wheelAngle -= turnSpeed;
                } else {
                    wheelAngle += turnSpeed;
                }
            }

        }
            if (main.vController != null)
            {
                float abs_vSpeed_KMH = main.vController.vehicleSpeed;
                // Steer shrinks as speed rises. At wheelAngle 250 of 500, steer is −0.5 below 25,
                // −0.45 at 25–50, −0.4 at 50–80 and −0.35 at 80 or more. A negative speed matches
                // no band and leaves steer unchanged.
                if ((abs_vSpeed_KMH >= 0) && (abs_vSpeed_KMH < 25))
                {
                    main.vController.steer = (-(wheelAngle * 1.0f/ maximumAngle)) * 1f;
                }
                else if((abs_vSpeed_KMH >= 25) && (abs_vSpeed_KMH < 50))
                {
                    main.vController.steer = (-(wheelAngle * 1.0f / maximumAngle)) * 0.9f;
                }
                else if ((abs_vSpeed_KMH >= 50) && (abs_vSpeed_KMH < 80))
                {
                    main.vController.steer = (-(wheelAngle * 1.0f / maximumAngle)) * 0.8f;
                }
                else if (abs_vSpeed_KMH >= 80)
                {
                    main.vController.steer = (-(wheelAngle * 1.0f / maximumAngle)) * 0.7f;
                }

            }
        }
    }

    void OnGUI() {
        if (visible) {
            Matrix4x4 matTemp = GUI.matrix;
            // Rotates the GUI matrix about the rectangle's centre plus deltaPivot, then restores
            // it so later GUI drawing is not rotated.
            GUIUtility.RotateAroundPivot (-wheelAngle, wheelPosition.center + deltaPivot);
            GUI.DrawTexture (wheelPosition, wheelTexture);
            GUI.matrix = matTemp;
        }
    }
}
