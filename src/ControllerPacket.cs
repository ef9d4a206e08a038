/*
 * Holds one snapshot of gamepad input: stick axes and trigger values as floats, buttons and
 * directions as flags, all starting at zero or released.
 */
using UnityEngine;

public class ControllerPacket
{
    // Analog Sticks
    public float leftStickX = 0.0f;
    public float leftStickY = 0.0f;
    public float rightStickX = 0.0f;
    public float rightStickY = 0.0f;

    // Analog Down button
    public bool leftAsDown = false;
    public bool rightAsDown = false;

    // Buttons
    public bool butX = false;
    public bool butY = false;
    public bool butA = false;
    public bool butB = false;

    public bool up = false;
    public bool down = false;
    public bool left = false;
    public bool right = false;

    public bool leftTop = false;
    public float leftTrigger = 0.0f;
    public bool rightTop = false;
    public float rightTrigger = 0.0f;

    public bool pause = false;

    public ControllerPacket Copy()
    {
        // A shallow clone gives a fully independent copy here because every field is a value type.
        return (ControllerPacket) this.MemberwiseClone();
    }
}
