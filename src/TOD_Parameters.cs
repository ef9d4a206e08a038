using System;
using UnityEngine;

/// <summary>
/// Stars parameters.
/// </summary>
[Serializable]
public class TOD_StarParameters
{
    /// <summary>
    /// Tiling of the stars texture.
    /// </summary>
    [TOD_Min(0.0f)]
    [Tooltip("Tiling of the stars texture.")]
    public float Tiling = 6.0f;

    /// <summary>
    /// Brightness of the stars.
    /// </summary>
    [TOD_Min(0.0f)]
    [Tooltip("Brightness of the stars.")]
    public float Brightness = 3.0f;

    /// <summary>
    /// Stars position type.
    /// </summary>
    [Tooltip("Type of the stars position calculation.")]
    public TOD_StarsPositionType Position = TOD_StarsPositionType.Rotating;
}

/// <summary>
/// World parameters.
/// </summary>
[Serializable]
public class TOD_WorldParameters
{
    /// <summary>
    /// Latitude coordinate of the current location in degree.
    /// </summary>
    [Range(-90, 90)]
    [Tooltip("Latitude of the current location in degrees.")]
    public float Latitude;

    /// <summary>
    /// Longitude coordinate of the current location in degree.
    /// </summary>
    [Range(-180, 180)]
    [Tooltip("Longitude of the current location in degrees.")]
    public float Longitude;

    /// <summary>
    /// UTC/GMT time zone of the current location in hours.
    /// </summary>
    [Range(-14, 14)]
    [Tooltip("UTC/GMT time zone of the current location in hours.")]
    public float UTC;
}
