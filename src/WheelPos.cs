/// <summary>
/// Indexes the four wheels 0–3: front left, front right, rear left, rear right.
/// </summary>
public enum WheelPos
{
    FRONT_LEFT = 0,
    FRONT_RIGHT = 1,
    REAR_LEFT = 2,
    REAR_RIGHT = 3,
}
