// Stand-in for the Unity engine: Object (fake null after Destroy, Instantiate as a deep copy, Destroy, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal string m_name = "";
		internal bool destroyed;

		public string name
		{
			get { var c = this as Component; return c != null && c.go != null ? c.go.m_name : m_name; }
			set { var c = this as Component; if (c != null && c.go != null) c.go.m_name = value; else m_name = value; }
		}
		public override int GetHashCode() { return id; }
		public override bool Equals(object other) { var o = other as Object; return (o == null && other == null) || this == o; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original) { return Clone(original, null, false, default(Vector3), default(Quaternion), false); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, position, rotation, true); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, position, rotation, true); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			// Outside a frame, a Destroy with no delay removes the object at once here, whereas
			// Unity always defers Destroy until after the current Update loop.
			if (!Engine.inFrame && t <= 0f) { DestroyImmediate(obj); return; }
			Engine.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Engine.time + t));
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj)) return;
			var go = obj as GameObject; var c = obj as Component;
			if (go != null) go.DestroyNow();
			else if (c is Transform) { Debug.LogError("Can't destroy Transform component"); }
			else if (c != null) c.DestroyNow(true);
			else obj.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go == null) return;
			go = go.transform.root.gameObject;
			if (!go.isAsset) go.SetScene(Engine.ddol);
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var r = new List<Object>();
			foreach (var g in Engine.SceneObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) r.Add(g);
				foreach (var c in g.comps) if (type.IsInstanceOfType(c)) r.Add(c);
			}
			return r.ToArray();
		}

		// Deep copy of a GameObject tree (or of the tree holding a component); references into the tree point at the copies.
		static Object Clone(Object original, Transform parent, bool pose, Vector3 pos, Quaternion rot, bool worldStays)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcComp = original as Component;
			var srcGo = original as GameObject ?? (srcComp != null ? srcComp.gameObject : null);
			if (srcGo == null)
			{
				// An object that is not a GameObject or a component gets only a shallow copy here,
				// so lists and arrays it holds are shared with the original. Unity's Instantiate
				// copies serialized fields, so those collections would be separate.
				var o = (Object)original.MemberwiseClone();
				o.id = ++nextId; o.destroyed = false; o.m_name = original.m_name + "(Clone)";
				return o;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			var copy = CopyTree(srcGo, map, pairs);
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			copy.m_name = srcGo.m_name + "(Clone)";
			Transform t = copy.transform, st = srcGo.transform;
			if (st.parent_ != null && (parent == null || worldStays)) { t.lp = st.position; t.lr = st.rotation; t.ls = st.lossyScale; t.hint = null; }
			if (parent != null) t.Reparent(parent, pose || worldStays);
			if (pose) { t.position = pos; t.rotation = rot; }
			bool asset = Engine.assetMode > 0 || (parent != null && parent.gameObject.isAsset);
			copy.SetAsset(asset, asset ? null : parent != null ? parent.gameObject.scene_ : Engine.TargetScene());
			foreach (var p in pairs) Engine.SerializerDefaults(p.Value);
			Engine.Register(copy);
			copy.RefreshTree();
			return srcComp != null ? (Object)map[srcComp] : copy;
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var g = new GameObject(src.m_name, true);
			map[src] = g;
			g.tag = src.tag; g.layer = src.layer; g.self = src.self;
			var st = src.transform; var t = g.transform;
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls; t.hint = st.hint;
			map[st] = t;
			foreach (var c in src.comps)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g; g.comps.Add(n); map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
				var b = c as Behaviour; if (b != null) ((Behaviour)n).m_enabled = b.m_enabled;
			}
			foreach (var ch in st.children)
			{
				var cg = CopyTree(ch.gameObject, map, pairs);
				cg.transform.parent_ = t; t.children.Add(cg.transform);
			}
			return g;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		internal static FieldInfo[] CopiedFields(Type type)
		{
			FieldInfo[] r;
			if (fieldCache.TryGetValue(type, out r)) return r;
			var l = new List<FieldInfo>();
			bool engine = type.Assembly == typeof(Object).Assembly;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || Serialized(f)) l.Add(f);
			return fieldCache[type] = l.ToArray();
		}
		internal static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return SerializableType(f.FieldType, true);
		}
		static bool SerializableType(Type t, bool top)
		{
			if (t.IsArray) return top && t.GetArrayRank() == 1 && SerializableType(t.GetElementType(), false);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return top && SerializableType(t.GetGenericArguments()[0], false);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsGenericType || t.IsAbstract || t == typeof(object) || t == typeof(decimal)) return false;
			return t.Assembly == typeof(Object).Assembly || t.IsSerializable;
		}

		static readonly MethodInfo shallow = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			// Nested values are copied by value only down to a depth of 6. Anything deeper is
			// shared with the original rather than duplicated.
			foreach (var f in CopiedFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
		}
		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			object m;
			if (v is Object) return map.TryGetValue(v, out m) ? m : v;
			if (depth > 6 || v is Delegate) return v;
			var a = v as Array;
			if (a != null)
			{
				var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return na;
			}
			var type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(type);
				foreach (var e in (IList)v) nl.Add(CopyValue(e, map, depth + 1));
				return nl;
			}
			var dict = v as IDictionary;
			if (dict != null && type.GetConstructor(Type.EmptyTypes) != null)
			{
				var nd = (IDictionary)Activator.CreateInstance(type);
				foreach (DictionaryEntry e in dict) nd[e.Key] = CopyValue(e.Value, map, depth + 1);
				return nd;
			}
			if (type.Assembly == typeof(Object).Assembly && !type.IsValueType) return shallow.Invoke(v, null);
			if (type.IsValueType || !type.IsSerializable || type.GetConstructor(Type.EmptyTypes) == null) return v;
			var n = Activator.CreateInstance(type);
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f)) f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
			return n;
		}
	}
}
