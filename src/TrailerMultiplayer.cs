/*
 * Shows a remote trailer by easing its transform each frame toward the position and rotation
 * written into the sync fields, with all lights switched off at start.
 */
using UnityEngine;

public class TrailerMultiplayer : MonoBehaviour
{
    [HideInInspector]
    public Rigidbody rigidbody;
    [HideInInspector]
    public Vector3 syncPosition;
    [HideInInspector]
    public Quaternion syncRotation;
    [HideInInspector]
    public Vector3 syncVelocity;

    public VehicleLight stops;
    public VehicleLight blinkers_left;
    public VehicleLight blinkers_right;
    public VehicleLight pozitii_spate;
    public VehicleLight rear_lights;

    public Transform Wheel_FL;
    public Transform Wheel_FR;
    public Transform Wheel_ML;
    public Transform Wheel_MR;

    public Transform Wheel_RL;
    public Transform Wheel_RR;

    void Awake()
    {
        rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));

        stops.TurnLight(false);
        pozitii_spate.TurnLight(false);
        blinkers_left.TurnLight(false);
        blinkers_right.TurnLight(false);
        rear_lights.TurnLight(false);

        // Until other code assigns the sync fields, LateUpdate pulls the trailer toward the world
        // origin with no rotation.
        syncPosition = Vector3.zero;
        syncRotation = Quaternion.identity;
    }

    void LateUpdate()
    {
        // The lerp factor is deltaTime × 15, about 0.25 at 60 fps; above 1/15 s per frame it
        // clamps to 1 and the trailer snaps to the target.
        transform.position = Vector3.Lerp(transform.position, syncPosition, Time.deltaTime * 15);
        transform.rotation = Quaternion.Lerp(transform.rotation, syncRotation, Time.deltaTime * 15);
    }
}
