/*
 * Line-drawing options: brightness, canvas state, end caps, joins, line type and visibility, each
 * numbered from 0.
 */
namespace Vectrosity
{
    public enum Brightness
    {
        Fog = 0,
        None = 1,
    }

    /// <summary>
    /// Internal, so only code in this assembly can use it.
    /// </summary>
    internal enum CanvasState
    {
        None = 0,
        OnCanvas = 1,
        OffCanvas = 2,
    }

    public enum EndCap
    {
        Front = 0,
        Both = 1,
        Mirror = 2,
        Back = 3,
        None = 4,
    }

    public enum Joins
    {
        Fill = 0,
        Weld = 1,
        None = 2,
    }

    public enum LineType
    {
        Continuous = 0,
        Discrete = 1,
        Points = 2,
    }

    public enum Visibility
    {
        Dynamic = 0,
        Static = 1,
        Always = 2,
        None = 3,
    }
}
