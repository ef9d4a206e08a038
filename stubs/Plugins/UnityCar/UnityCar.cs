// Stand-in for the UnityCar vehicle-physics asset: CarController reads the game's GetInput every fixed step and drives the body simply (speed along forward, capped per gear; brakes; steering yaws with speed); Drivetrain keeps gear, rpm, speed and shifts when automatic.
using UnityEngine;

public abstract class CarController : MonoBehaviour
{
	public float steerTime = 0.1f, steerReleaseTime = 0.1f, throttleTime = 0.1f, throttleReleaseTime = 0.1f, brakesTime = 0.1f, brakesReleaseTime = 0.1f;
	public float steerInput;
	Drivetrain train;
	Rigidbody body;
	float throttle, brake;
	const float TopSpeed = 50f, Accel = 5f, BrakeDecel = 8f, RollDecel = 0.4f, YawRate = 35f, IdleRPM = 800f, MaxRPM = 6000f;

	public Drivetrain drivetrain
	{
		get { if (train == null) train = GetComponent<Drivetrain>(); return train; }
		set { train = value; }
	}

	protected abstract void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear);

	static float Ease(float cur, float target, float tIn, float tOut, float dt)
	{
		float t = Mathf.Abs(target) > Mathf.Abs(cur) ? tIn : tOut;
		return t <= 0f ? target : cur + Mathf.Clamp(target - cur, -dt / t, dt / t);
	}

	/// <summary>
	/// No wheel, tyre or torque model: the body's velocity is set straight along its forward axis,
	/// so it never slides sideways, unlike the asset's wheel physics.
	/// </summary>
	void FixedUpdate()
	{
		float th, br, st, hb, cl, dt = Time.fixedDeltaTime;
		bool startEngine;
		int g;
		GetInput(out th, out br, out st, out hb, out cl, out startEngine, out g);
		steerInput = Ease(steerInput, st, steerTime, steerReleaseTime, dt);
		throttle = Ease(throttle, th, throttleTime, throttleReleaseTime, dt);
		brake = Ease(brake, Mathf.Max(br, hb), brakesTime, brakesReleaseTime, dt);
		Drivetrain d = drivetrain;
		if (d == null) return;
		int n = d.gearRatios.Length;
		if (g != d.gear && g >= 0 && g < n) d.gear = g;
		if (body == null) body = GetComponent<Rigidbody>();
		bool still = body == null || body.isKinematic;
		Vector3 fwd = transform.forward;
		float v = still ? 0f : Vector3.Dot(body.velocity, fwd);
		float ratio = d.gear < n ? d.gearRatios[d.gear] : 0f, dir = ratio > 0f ? 1f : ratio < 0f ? -1f : 0f;
		float top = dir == 0f ? 0f : TopSpeed * Mathf.Abs(d.gearRatios[n - 1] / ratio);
		float engaged = 1f - Mathf.Clamp01(cl), power = d.initialMaxPower > 0f ? d.maxPower / d.initialMaxPower : 1f;
		if (dir != 0f && dir * v < top) v = dir * Mathf.Min(top, dir * v + Accel * throttle * engaged * power * dt);
		float slow = (BrakeDecel * brake + RollDecel) * dt;
		v = v > 0f ? Mathf.Max(0f, v - slow) : Mathf.Min(0f, v + slow);
		if (!still)
		{
			transform.Rotate(0f, steerInput * YawRate * Mathf.Clamp(v / 3f, -1f, 1f) * dt, 0f);
			body.velocity = transform.forward * v;
		}
		d.velo = Mathf.Abs(v);
		d.rpm = dir != 0f && engaged > 0.5f ? Mathf.Clamp(IdleRPM + (MaxRPM - IdleRPM) * d.velo / top, IdleRPM, MaxRPM) : Mathf.Lerp(d.rpm, IdleRPM + (MaxRPM - IdleRPM) * throttle, 0.1f);
		if (d.automatic && d.gear >= 2)
		{
			if (d.rpm > d.shiftUpRPM && d.gear < n - 1) d.gear++;
			else if (d.rpm < d.shiftDownRPM && d.gear > 2) d.gear--;
		}
	}
}

// gear 0 = reverse, 1 = neutral, 2.. forward; velo in m/s (>= 0).
public class Drivetrain : MonoBehaviour
{
	public int gear = 1;
	public float[] gearRatios = { -3.5f, 0f, 3.5f, 2.2f, 1.5f, 1.1f, 0.9f, 0.75f };
	public float rpm, velo, maxPower = 200f, maxTorque = 400f, initialMaxPower, initialMaxTorque;
	/// <summary>
	/// Only shiftUpRPM and shiftDownRPM are read here; clutch engagement, shift time and stalling
	/// are not simulated.
	/// </summary>
	public float engageRPM = 1000f, disengageRPM = 1500f, shiftTime = 0.5f, shiftUpRPM = 5000f, shiftDownRPM = 2000f;
	public bool automatic = true, autoClutch = true, canStall;

	void Awake()
	{
		if (initialMaxPower == 0f) initialMaxPower = maxPower;
		if (initialMaxTorque == 0f) initialMaxTorque = maxTorque;
	}
}

public class CarDynamics : MonoBehaviour
{
	public Skidmarks skidmarks;
	public float airDensity = 1.2f;
}

public class Skidmarks : MonoBehaviour {}

public class SoundController : MonoBehaviour
{
	public bool playsounds;
	/// <summary>
	/// Sound intensity is not switched; the stub makes no sound.
	/// </summary>
	public void SwitchSoundsIntensity(bool exterior) {}
}
