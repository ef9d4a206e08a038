// Stand-in for the Unity engine: GameObject (components, activity, tags, Find, SendMessage).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool self = true, isAsset, registered;
		internal SceneData scene_;

		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag that is not defined is
		/// assigned.
		/// </summary>
		public string tag { get; set; }
		/// <summary>
		/// Any int is stored; Unity logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }

		internal GameObject(string name, bool raw)
		{
			m_name = name; tag = "Untagged";
			tr = new Transform(); tr.go = this; comps.Add(tr);
		}
		public GameObject(string name) : this(name, true)
		{
			isAsset = Engine.assetMode > 0;
			if (!isAsset) scene_ = Engine.TargetScene();
			Engine.Register(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (tr.parent_ == null || tr.parent_.go.activeInHierarchy); } }
		public void SetActive(bool value) { if (self == value) return; self = value; RefreshTree(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return tr;
			foreach (var a in type.GetCustomAttributes(true))
				if (a.GetType().Name == "RequireComponent")
					foreach (var f in a.GetType().GetFields())
					{
						var rt = f.GetValue(a) as Type;
						if (rt != null && GetComponent(rt) == null) AddComponent(rt);
					}
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this; comps.Add(c);
			if (registered) Engine.RegisterComponent(c);
			Engine.SerializerDefaults(c);
			var b = c as Behaviour; if (b != null) b.UpdateState();
			return c;
		}

		public T GetComponent<T>() { foreach (var c in comps) if (c is T) return (T)(object)c; return default(T); }
		public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c)) return c; return null; }
		public T[] GetComponents<T>() { return comps.OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { var r = new List<Component>(); Collect(r, typeof(T), includeInactive); return r.Cast<T>().ToArray(); }
		public T GetComponentInParent<T>() { for (var t = tr; t != null; t = t.parent_) { var c = t.go.GetComponent<T>(); if (c != null && t.go.activeInHierarchy) return c; } return default(T); }
		internal void Collect(List<Component> r, Type type, bool inactive)
		{
			if (!inactive && !activeInHierarchy) return;
			foreach (var c in comps) if (type.IsInstanceOfType(c)) r.Add(c);
			foreach (var ch in tr.children) ch.go.Collect(r, type, inactive);
		}

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.Contains("/"))
			{
				var p = name.TrimStart('/'); int i = p.IndexOf('/');
				string first = i < 0 ? p : p.Substring(0, i), rest = i < 0 ? null : p.Substring(i + 1);
				foreach (var g in Engine.SceneObjects())
					if (g.tr.parent_ == null && g.m_name == first && g.activeInHierarchy)
					{
						var t = rest == null ? g.tr : g.tr.Find(rest);
						if (t != null && t.go.activeInHierarchy) return t.go;
					}
				return null;
			}
			foreach (var g in Engine.SceneObjects()) if (g.m_name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from
		/// FindGameObjectWithTag; Unity throws for such a tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(new[] { this }, methodName, value, options); }
		static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (var g in targets.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (var mb in g.comps.OfType<MonoBehaviour>().ToArray())
					if (!mb.destroyed && Messages.Call(mb, name, value, true)) any = true;
			}
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal void RefreshTree()
		{
			foreach (var c in comps.ToArray()) { var b = c as Behaviour; if (b != null) b.UpdateState(); }
			foreach (var ch in tr.children.ToArray()) ch.go.RefreshTree();
		}
		internal void SetAsset(bool asset, SceneData s)
		{
			isAsset = asset; scene_ = asset ? null : s;
			foreach (var ch in tr.children) ch.go.SetAsset(asset, s);
		}
		internal void SetScene(SceneData s) { SetAsset(false, s); }
		internal void Tree(List<GameObject> r) { r.Add(this); foreach (var ch in tr.children) ch.go.Tree(r); }
		internal void DestroyNow()
		{
			if (destroyed) return;
			var all = new List<GameObject>(); Tree(all);
			foreach (var g in all) foreach (var c in g.comps.ToArray()) { var b = c as Behaviour; if (b != null && b.isOn) { b.isOn = false; var mb = b as MonoBehaviour; if (mb != null) Messages.Call(mb, "OnDisable", null, false); } }
			foreach (var g in all) foreach (var c in g.comps.ToArray()) if (!c.destroyed) c.DestroyNow(false);
			foreach (var g in all) g.destroyed = true;
			if (tr.parent_ != null) tr.parent_.children.Remove(tr);
		}
	}
}
