// Stand-in for Impact Deformable: keeps its settings; there is no mesh to dent or repair.
using UnityEngine;

public class ImpactDeformable : MonoBehaviour
{
	public float Hardness = 1f, MaxDeformationRadius = 0.5f, MaxVertexMov = 0.5f;
	public void Repair(float percent, Vector3? point = null, float? radius = null) {}
}
