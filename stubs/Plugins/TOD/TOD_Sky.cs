// Stand-in for Time of Day (TOD): the sky keeps its hour and gives a plain day or night colour; the weather keeps its cloud and weather types.
using System;
using UnityEngine;

[Serializable]
public class TOD_CycleParameters
{
	public float Hour = 12f;
}

public class TOD_Sky : MonoBehaviour
{
	public TOD_CycleParameters Cycle = new TOD_CycleParameters();
	public Color SampleSkyColor()
	{
		float d = Cycle.Hour > 6f && Cycle.Hour < 19f ? 1f : 0.15f;
		return new Color(0.5f * d, 0.7f * d, d);
	}
}

public class TOD_Weather : MonoBehaviour
{
	public TOD_CloudType Clouds;
	public TOD_WeatherType Weather;
}

[AttributeUsage(AttributeTargets.Field)]
public class TOD_MinAttribute : Attribute
{
	public float min;
	public TOD_MinAttribute(float min) { this.min = min; }
}
