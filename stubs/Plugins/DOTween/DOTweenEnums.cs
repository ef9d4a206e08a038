// Stand-in for DOTween: the path enums splineMove takes.
namespace DG.Tweening
{
	public enum PathMode { Full3D }
	public enum PathType { Linear, CatmullRom }
	[System.Flags] public enum AxisConstraint { X = 2 }
}
