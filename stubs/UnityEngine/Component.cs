// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (lifecycle, coroutines, Invoke) and message dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		/// <summary>
		/// An undefined tag simply compares unequal in this stub, unlike Unity, which reports an
		/// error for a tag that is not defined.
		/// </summary>
		public bool CompareTag(string t) { return go.tag == t; }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }

		// single: the component alone is destroyed (its object stays).
		internal void DestroyNow(bool single)
		{
			var b = this as Behaviour; var mb = this as MonoBehaviour;
			if (b != null && b.isOn) { b.isOn = false; if (single && mb != null) Messages.Call(mb, "OnDisable", null, false); }
			if (mb != null)
			{
				if (mb.awoken) Messages.Call(mb, "OnDestroy", null, false);
				mb.StopAllCoroutines(); mb.CancelInvoke();
			}
			destroyed = true;
			if (single && go != null) go.comps.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true, awoken, isOn, started;
		public bool enabled { get { return m_enabled; } set { if (m_enabled == value) return; m_enabled = value; UpdateState(); } }

		// Awake once the object is active in a scene; OnEnable/OnDisable whenever enabled-and-active changes.
		internal void UpdateState()
		{
			if (go == null || destroyed || go.isAsset || !go.registered || Engine.building > 0) return;
			var mb = this as MonoBehaviour;
			bool act = go.activeInHierarchy;
			if (act && !awoken)
			{
				awoken = true;
				if (mb != null) Messages.Call(mb, "Awake", null, false);
				if (destroyed) return;
				act = go.activeInHierarchy;
			}
			bool on = act && m_enabled && awoken;
			if (on != isOn) { isOn = on; if (mb != null) Messages.Call(mb, on ? "OnEnable" : "OnDisable", null, false); }
			if (mb != null && mb.routines > 0 && !go.activeInHierarchy) mb.StopAllCoroutines();
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal int routines;
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (go == null || !go.activeInHierarchy || destroyed) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
			var co = new Coroutine { owner = this };
			co.stack.Push(routine); routines++;
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}
		public void StopAllCoroutines()
		{
			if (routines == 0) return;
			foreach (var c in Engine.coroutines) if (c.owner == this && !c.done) c.Finish();
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Invocation { owner = this, method = methodName, at = Engine.time + time, rate = -1f }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Invocation { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate }); }
		public void CancelInvoke() { foreach (var i in Engine.invokes) if (i.owner == this) i.cancelled = true; }
		public void CancelInvoke(string methodName) { foreach (var i in Engine.invokes) if (i.owner == this && i.method == methodName) i.cancelled = true; }
	}

	internal class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; public bool cancelled; }

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait; internal int frame; internal double until; internal bool done;

		internal void Finish() { if (done) return; done = true; owner.routines--; }
		// Runs the routine up to its next yield; a yielded IEnumerator runs nested at once.
		internal void Step()
		{
			while (!done)
			{
				var e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Engine.LogException(ex, owner, "coroutine"); Finish(); return; }
				if (done) return;
				if (!more) { stack.Pop(); if (stack.Count == 0) { Finish(); return; } continue; }
				var y = e.Current;
				var ie = y as IEnumerator;
				if (ie != null) { stack.Push(ie); continue; }
				wait = y; frame = Engine.frameCount;
				var ws = y as WaitForSeconds; if (ws != null) until = Engine.time + ws.seconds;
				return;
			}
		}
		internal bool Ready(bool endOfFrame)
		{
			if (wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || frame >= Engine.frameCount) return false;
			if (wait is WaitForSeconds) return Engine.time + 1e-5 >= until;
			var op = wait as AsyncOperation; if (op != null) return op.isDone;
			var co = wait as Coroutine; if (co != null) return co.done;
			return true;
		}
	}

	// Finds message methods by name (private ones too, most derived first) and calls them, reporting exceptions.
	internal static class Messages
	{
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static MethodInfo[] Get(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> d;
			if (!cache.TryGetValue(type, out d)) cache[type] = d = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] r;
			if (d.TryGetValue(name, out r)) return r;
			r = new MethodInfo[2];
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n < 2 && r[n] == null) r[n] = m;
				}
			return d[name] = r;
		}
		internal static bool Call(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			var r = Get(mb.GetType(), name);
			MethodInfo m = null; object[] args = null;
			if (r[1] != null && hasArg)
			{
				var pt = r[1].GetParameters()[0].ParameterType;
				if (arg == null ? !pt.IsValueType : pt.IsInstanceOfType(arg)) { m = r[1]; args = new[] { arg }; }
			}
			if (m == null) m = r[0];
			if (m == null && r[1] != null && hasArg) { m = r[1]; var pt = m.GetParameters()[0].ParameterType; args = new[] { pt.IsValueType ? Activator.CreateInstance(pt) : null }; }
			if (m == null) return false;
			try
			{
				var e = m.Invoke(mb, args) as IEnumerator;
				if (e != null && !mb.destroyed && mb.go.activeInHierarchy) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { Engine.LogException(ex.InnerException, mb, name); }
			return true;
		}
	}
}
