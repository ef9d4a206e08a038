// Scene-building helpers for the host: named and tagged objects, components, and blank placeholders for unset references.
using System;
using System.Reflection;
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		if (tag != null) go.tag = tag;
		return go;
	}

	// The object's component of type T, added if it has none.
	public static T Add<T>(GameObject go) where T : Component
	{
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}

	// Every serialized object reference still null in root's tree gets a blank placeholder beside its owner (hidden fields stay null, as Unity's loader leaves them).
	public static void Fill(GameObject root) { Fill(root, 3); }

	// The named fields of c get their placeholders under parent instead (so they show with that panel).
	public static void Place(Component c, Transform parent, params string[] fields)
	{
		foreach (string n in fields)
		{
			FieldInfo f = c.GetType().GetField(n);
			f.SetValue(c, Blank(f.FieldType, n, parent, 3));
		}
	}

	static void Fill(GameObject root, int depth)
	{
		foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true))
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsDefined(typeof(HideInInspector))
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField))) && ReferenceEquals(f.GetValue(mb), null))
					{
						object v = Blank(f.FieldType, f.Name, mb.transform, depth);
						if (v != null) f.SetValue(mb, v);
					}
	}

	// A child named after the field carrying the type (inactive for scripts, so a placeholder runs no code), or a blank asset.
	static object Blank(Type t, string name, Transform parent, int depth)
	{
		if (t == typeof(GameObject)) return Obj(name, parent);
		if (typeof(Component).IsAssignableFrom(t))
		{
			if (t.IsAbstract) return null;
			GameObject go = Obj(name, parent);
			if (t == typeof(Transform)) return go.transform;
			if (t.Assembly != typeof(GameObject).Assembly && !typeof(UIRect).IsAssignableFrom(t)) go.SetActive(false);
			Component c = go.AddComponent(t);
			if (depth > 0) Fill(go, depth - 1);
			return c;
		}
		if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
		UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
		o.name = name;
		return o;
	}
}
