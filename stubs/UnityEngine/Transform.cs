// Stand-in for the Unity engine: Transform (hierarchy, local/world pose, Euler angles read back in [0,360)).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each transform's local position, rotation and scale, and derives world values by
	/// walking up parent_ recursively. When the world pose is kept, reparenting reads the world
	/// pose before the move and writes it back after. Euler angles read back in [0,360), and a
	/// value set through localEulerAngles reads back as set until localRotation is assigned.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp = Vector3.zero, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3? hint;
		internal Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; hint = null; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return hint ?? Norm(lr.eulerAngles); } set { lr = Quaternion.Euler(value); hint = Norm(value); } }
		public Vector3 position { get { return parent_ == null ? lp : parent_.TransformPoint(lp); } set { lp = parent_ == null ? value : parent_.InverseTransformPoint(value); } }
		public Quaternion rotation { get { return parent_ == null ? lr : parent_.rotation * lr; } set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; } }
		public Vector3 eulerAngles { get { return parent_ == null ? localEulerAngles : Norm(rotation.eulerAngles); } set { if (parent_ == null) localEulerAngles = value; else rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parent_ == null ? ls : Vector3.Scale(parent_.lossyScale, ls); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		static float N(float a) { a %= 360f; if (a < 0f) a += 360f; return a > 359.999f ? 0f : a; }
		static Vector3 Norm(Vector3 v) { return new Vector3(N(v.x), N(v.y), N(v.z)); }
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z)); }

		public Vector3 TransformPoint(Vector3 p) { var q = lp + lr * Vector3.Scale(ls, p); return parent_ == null ? q : parent_.TransformPoint(q); }
		public Vector3 InverseTransformPoint(Vector3 p) { var q = parent_ == null ? p : parent_.InverseTransformPoint(p); return Div(Quaternion.Inverse(lr) * (q - lp), ls); }
		public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? TransformDirection(translation) : translation; }
		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			var q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = lr * q; else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { var d = worldPosition - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp); }

		public Transform parent { get { return parent_; } set { SetParent(value, true); } }
		public Transform root { get { var t = this; while (t.parent_ != null) t = t.parent_; return t; } }
		public int childCount { get { return children.Count; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public Transform Find(string n)
		{
			var t = this;
			foreach (var part in n.Split('/'))
			{
				Transform next = null;
				foreach (var c in t.children) if (c.go.m_name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Reparent(p, worldPositionStays);
			if (p != null) go.SetAsset(p.go.isAsset, p.go.scene_);
			go.RefreshTree();
		}
		internal void Reparent(Transform p, bool stays)
		{
			if (p == parent_) return;
			Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation; var h = hint;
			if (parent_ != null) parent_.children.Remove(this);
			parent_ = p;
			if (p != null) p.children.Add(this);
			if (!stays) return;
			position = wp; rotation = wr; ls = p == null ? ws : Div(ws, p.lossyScale);
			if (p == null) hint = h;
		}
	}
}
