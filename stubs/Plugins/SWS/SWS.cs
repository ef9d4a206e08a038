// Stand-in for Simple Waypoint System (SWS): a PathManager holds its waypoints (its children if unset); splineMove walks them at speed each frame.
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints;
		void Awake() { Points(); }
		public int GetWaypointIndex(int index) { return index; }
		internal Transform[] Points()
		{
			if (waypoints == null || waypoints.Length == 0)
			{
				List<Transform> l = new List<Transform>();
				foreach (Transform t in transform) l.Add(t);
				waypoints = l.ToArray();
			}
			return waypoints;
		}
	}

	public class splineMove : MonoBehaviour
	{
		public enum LoopType { none, loop }
		public PathManager pathContainer;
		public int startPoint, currentPoint;
		public LoopType loopType;
		public bool closeLoop;
		public PathMode pathMode;
		public PathType pathType;
		public AxisConstraint lockRotation;
		public float speed = 5f;
		Vector3[] points;
		bool moving, paused;
		float resumeAt;

		// Starts at startPoint (positions taken now) and heads for the next waypoint.
		public void StartMove()
		{
			if (pathContainer == null) return;
			Transform[] w = pathContainer.Points();
			if (w.Length == 0) return;
			points = new Vector3[w.Length];
			for (int i = 0; i < w.Length; i++) points[i] = w[i].position;
			currentPoint = Mathf.Clamp(startPoint, 0, w.Length - 1);
			transform.position = points[currentPoint];
			moving = true;
			paused = false;
		}
		public void Stop() { moving = paused = false; }
		public void Pause(float seconds = 0f)
		{
			paused = true;
			resumeAt = seconds > 0f ? Time.time + seconds : float.MaxValue;
		}
		public void Resume() { paused = false; }
		public void SetPath(PathManager path)
		{
			Stop();
			pathContainer = path;
			StartMove();
		}

		/// <summary>
		/// pathType and pathMode are ignored: the object moves in straight lines between waypoints,
		/// not along DOTween's curved paths as in SWS.
		/// </summary>
		void Update()
		{
			if (!moving || paused && Time.time < resumeAt) return;
			paused = false;
			int next = currentPoint + 1;
			if (next >= points.Length)
			{
				if (loopType == LoopType.none || points.Length < 2) { moving = false; return; }
				next = 0;
				if (!closeLoop) { transform.position = points[currentPoint = 0]; return; }
			}
			Vector3 d = points[next] - transform.position;
			if ((lockRotation & AxisConstraint.X) != 0) d.y = 0f;
			if (d.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(d);
			transform.position = Vector3.MoveTowards(transform.position, points[next], speed * Time.deltaTime);
			if ((transform.position - points[next]).sqrMagnitude < 1e-6f) currentPoint = next;
		}
	}
}
