// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (lifecycle, coroutines, Invoke) and message dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return go.GetComponents(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return go.GetComponentsInChildren(type, includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public Component GetComponentInParent(Type type) { return go.GetComponentInParent(type); }
		public T[] GetComponentsInParent<T>(bool includeInactive = false) { return go.GetComponentsInParent<T>(includeInactive); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { go.BroadcastMessage(methodName, value); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { go.BroadcastMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName) { go.SendMessageUpwards(methodName); }
		public void SendMessageUpwards(string methodName, object value) { go.SendMessageUpwards(methodName, value); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { go.SendMessageUpwards(methodName, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { go.SendMessageUpwards(methodName, value, options); }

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
		public bool isActiveAndEnabled { get { return m_enabled && go != null && go.activeInHierarchy; } }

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
			var co = new Coroutine { owner = this, root = routine };
			co.stack.Push(routine); routines++;
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Messages.Find(GetType(), methodName, value != null);
			var e = m == null ? null : m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
			if (e == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var co = StartCoroutine(e);
			if (co != null) co.method = methodName;
			return co;
		}
		public void StopCoroutine(IEnumerator routine) { Stop(c => c.root == routine); }
		public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
		public void StopCoroutine(string methodName) { Stop(c => c.method == methodName); }
		public void StopAllCoroutines() { Stop(c => true); }
		void Stop(Func<Coroutine, bool> match)
		{
			if (routines == 0) return;
			foreach (var c in Engine.coroutines) if (c.owner == this && !c.done && match(c)) c.Finish();
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Invocation { owner = this, method = methodName, at = Engine.time + time, rate = -1f }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Invocation { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate }); }
		public void CancelInvoke() { foreach (var i in Engine.invokes) if (i.owner == this) i.cancelled = true; }
		public void CancelInvoke(string methodName) { foreach (var i in Engine.invokes) if (i.owner == this && i.method == methodName) i.cancelled = true; }
		public bool IsInvoking() { return Engine.invokes.Any(i => i.owner == this && !i.cancelled); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.owner == this && !i.cancelled && i.method == methodName); }
	}

	internal class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; public bool cancelled; }

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner; internal IEnumerator root; internal string method;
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
		internal static MethodInfo Find(Type type, string name, bool withArg) { var r = Get(type, name); return withArg && r[1] != null ? r[1] : r[0] ?? r[1]; }
		internal static bool Has(MonoBehaviour mb, string name) { var r = Get(mb.GetType(), name); return r[0] != null || r[1] != null; }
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
