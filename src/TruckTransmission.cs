/*
 * Shifts a `Drivetrain` automatically, at most once per `shiftTime`. It shifts up at or above 1800
 * rpm through gears 3, 5, 7, 9, 10, 11, 12, 13, and down at or below 600 rpm along the reverse
 * order. A gear outside that list is left unchanged.
 */
using UnityEngine;

public class TruckTransmission : MonoBehaviour
{
	public Drivetrain drivetrain;

	private float last_update;

	private float MaxEngineRPM = 1800f;

	private float MinEngineRPM = 600f;

	private void Start()
	{
		// Gear 3 is the bottom of the sequence, so downshifts stop here.
		drivetrain.gear = 3;
	}

	private void Update()
	{
		// With a `shiftTime` of 0.5, checks happen only after more than 0.5 s.
		if (!(Time.time - last_update > drivetrain.shiftTime))
		{
			return;
		}
		// Gear 13 has no upshift, so it stays at the top.
		if (drivetrain.rpm >= MaxEngineRPM)
		{
			if (drivetrain.gear == 3)
			{
				drivetrain.gear = 5;
			}
			else if (drivetrain.gear == 5)
			{
				drivetrain.gear = 7;
			}
			else if (drivetrain.gear == 7)
			{
				drivetrain.gear = 9;
			}
			else if (drivetrain.gear == 9)
			{
				drivetrain.gear = 10;
			}
			else if (drivetrain.gear == 10)
			{
				drivetrain.gear = 11;
			}
			else if (drivetrain.gear == 11)
			{
				drivetrain.gear = 12;
			}
			else if (drivetrain.gear == 12)
			{
				drivetrain.gear = 13;
			}
		}
		// Both limits are tested, but since 600 is below 1800 only one can hold.
		if (drivetrain.rpm <= MinEngineRPM)
		{
			if (drivetrain.gear == 13)
			{
				drivetrain.gear = 12;
			}
			else if (drivetrain.gear == 12)
			{
				drivetrain.gear = 11;
			}
			else if (drivetrain.gear == 11)
			{
				drivetrain.gear = 10;
			}
			else if (drivetrain.gear == 10)
			{
				drivetrain.gear = 9;
			}
			else if (drivetrain.gear == 9)
			{
				drivetrain.gear = 7;
			}
			else if (drivetrain.gear == 7)
			{
				drivetrain.gear = 5;
			}
			else if (drivetrain.gear == 5)
			{
				drivetrain.gear = 3;
			}
		}
		// The timestamp is reset after every check, not just after a shift.
		last_update = Time.time;
	}
}
