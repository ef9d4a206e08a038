// Stand-in for the Unity engine: UnityEngine.AI (NavMeshAgent, NavMeshPath, NavMesh: a path over the road pieces under the object tagged "minimap") and the UnityEngine.Advertisements namespace.
using System.Collections.Generic;
using System.Linq;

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
		// Corners: the source, the pieces from the one nearest the source to the one nearest the target through neighbours (within 1.5 spacings), the target.
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			GameObject mesh = GameObject.FindGameObjectWithTag("minimap");
			Vector3[] p = mesh == null ? new Vector3[0] : mesh.transform.Cast<Transform>().Select(t => t.position).ToArray();
			List<Vector3> pts = new List<Vector3> { sourcePosition };
			if (p.Length > 1)
			{
				float step = 1.5f * p.Min(a => p.Where(b => b != a).Min(b => Vector3.Distance(a, b)));
				int from = Nearest(p, sourcePosition), to = Nearest(p, targetPosition);
				int[] next = Enumerable.Repeat(-1, p.Length).ToArray();
				Queue<int> q = new Queue<int>(new[] { to });
				while (q.Count > 0)
				{
					int i = q.Dequeue();
					for (int j = 0; j < p.Length; j++)
						if (next[j] < 0 && j != to && Vector3.Distance(p[i], p[j]) <= step) { next[j] = i; q.Enqueue(j); }
				}
				for (int i = from; i >= 0; i = i == to ? -1 : next[i]) pts.Add(p[i]);
			}
			pts.Add(targetPosition);
			path.pts = pts.Distinct().ToArray(); return true;
		}

		static int Nearest(Vector3[] p, Vector3 v)
		{
			int n = 0;
			for (int i = 1; i < p.Length; i++) if (Vector3.Distance(p[i], v) < Vector3.Distance(p[n], v)) n = i;
			return n;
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
