/*
 * Keeps a trailer's rigidbody, lights and damage counter and reacts to triggers and collisions.
 * Tagged trigger enters and exits mark an unloading zone, open or close a barrier, and set or
 * clear the current Police reference. Collisions spawn crash particles and add damage graded by
 * the towing vehicle's speed, at most once per second; Repair clears it. LateUpdate releases the
 * body from kinematic two seconds after Awake.
 */
using UnityEngine;

public class Trailer : MonoBehaviour
{
	[HideInInspector]
	public Rigidbody rigidbody;
    public GameObject trailer_attach;
    public GameObject foot_collider;

    public Vehicle vehicle;

    bool check_inside_unload;
    Collider unload_collider;

    public Transform collider_check0;
    public Transform collider_check1;
    public Transform collider_check2;
    public Transform collider_check3;
    [HideInInspector]
    public int damage;
    public GameObject crash_particles;
    float last_update_crash;

    //Police
    public Police police_script;

    public VehicleLight stops;
    public VehicleLight blinkers_left;
    public VehicleLight blinkers_right;
    public VehicleLight pozitii_spate;
    public VehicleLight rear_lights;

    float last_update_kinematic;

	void Awake ()
	{
		rigidbody = (Rigidbody)GetComponent (typeof(Rigidbody));

        stops.TurnLight(false);
        pozitii_spate.TurnLight(false);
        blinkers_left.TurnLight(false);
        blinkers_right.TurnLight(false);
        rear_lights.TurnLight(false);

        // Start of the two-second kinematic hold. It is set only here, so a body made kinematic
        // again later is released on the next LateUpdate.
        last_update_kinematic = Time.time;
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "point_unload")
        {
            // The collider reference stays set after exit; only the flag is cleared.
            unload_collider = col;
            check_inside_unload = true;
        }
        else if (col.tag == "barrier")
        {
            col.gameObject.GetComponent<Barrier>().HoldTrailer();
        }
        else if (col.tag == "police_trigger")
        {
            police_script = col.gameObject.GetComponent<Police>();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "point_unload")
        {
            check_inside_unload = false;
        }
        else if (col.tag == "barrier")
        {
            col.gameObject.GetComponent<Barrier>().CloseTrailer();
        }
        else if (col.tag == "police_trigger")
        {
            police_script = null;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        for (int i = 0; i < col.contacts.Length; i++)
        {
            // Particles spawn at every contact point except against objects on layer 23.
            if (col.gameObject.layer != 23)
            {
                Instantiate(crash_particles, col.contacts[i].point, Quaternion.identity);
            }

            // The one-second gate lets only the first contact of a collision add damage. Since
            // last_update_crash starts at 0, hits in the first second of play add none.
            if (Time.time - last_update_crash > 1f)
            {
                last_update_crash = Time.time;
                if (vehicle != null)
                {
                    // Speed bands: 80 or more adds 5, 50–80 adds 4, 30–50 adds 3, 15–30 adds 2,
                    // and below 15, including negative, adds 1. A hit at 60 adds 4, and with no
                    // vehicle assigned nothing is added.
                    if (vehicle.vehicleController.vehicleSpeed >= 80f)
                    {
                        damage += 5;
                    }
                    else
                    {
                        if (vehicle.vehicleController.vehicleSpeed >= 50f && vehicle.vehicleController.vehicleSpeed < 80f)
                        {
                            damage += 4;
                        }
                        else
                        {
                            if (vehicle.vehicleController.vehicleSpeed >= 30f && vehicle.vehicleController.vehicleSpeed < 50f)
                            {
                                damage += 3;
                            }
                            else
                            {
                                if (vehicle.vehicleController.vehicleSpeed >= 15f && vehicle.vehicleController.vehicleSpeed < 30f)
                                {
                                    damage += 2;
                                }
                                else
                                {
                                    if (vehicle.vehicleController.vehicleSpeed < 15f)
                                    {
                                        damage += 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public void Repair()
    {
        damage = 0;
    }

    void LateUpdate()
    {
        //是相当于任务刚开始时,无牵引车牵引拖车时的状态,所以可以进行设置
        if (rigidbody.isKinematic)
        {
            // The body stays kinematic for at least 2 s before physics takes over, and its sounds
            // are muted every frame it is kinematic.
            if (Time.time - last_update_kinematic > 2f)
            {
                rigidbody.isKinematic = false;
            }
            
            GetComponent<SoundController>().playsounds = false;
        }
    }
}
