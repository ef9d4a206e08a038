/*
 * Applies quadratic air drag against the rigidbody's velocity on each physics step, using the air
 * density from CarDynamics.
 */
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour
{
		public float dragForce;
		private Rigidbody body;
		public float Cx = 0.3f;
		public float Area = 1.858f;
		private CarDynamics cardynamics;

		void Start ()
		{
				body = GetComponent<Rigidbody>();
		cardynamics = GetComponent<CarDynamics>();
		}

		void FixedUpdate()
		{
		// Drag is 0.5 × Cx × Area × density × speed². With the defaults, density 1.2 and 20 m/s,
		// that gives about 133.8; near-zero speeds give no drag.
		if (body.velocity.sqrMagnitude <= 0.001f)
	{
		dragForce = 0.0f;
	}
	else
	{
		dragForce = 0.5f * Cx * Area * cardynamics.airDensity * body.velocity.sqrMagnitude;
	}

		body.AddForce(- dragForce * body.velocity.normalized);
		}
}
