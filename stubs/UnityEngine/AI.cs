// Stand-in for the Unity engine: UnityEngine.AI (NavMeshAgent, NavMeshPath, NavMesh: a straight path) and the UnityEngine.Advertisements namespace.
namespace UnityEngine.AI
{
	public sealed class NavMeshPath
	{
		internal Vector3[] pts = new Vector3[0];
		public Vector3[] corners { get { return (Vector3[])pts.Clone(); } }
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.pts = new[] { sourcePosition, targetPosition }; return true;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public bool Warp(Vector3 newPosition) { transform.position = newPosition; return true; }
		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) { return NavMesh.CalculatePath(transform.position, targetPosition, NavMesh.AllAreas, path); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}
