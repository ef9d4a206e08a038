// Stand-in for the Unity engine: the host API (frame loop, lifecycle order, scene and prefab registry, input and output).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public static TextWriter Output = Console.Out;
		public static bool Verbose;
		public static float FrameTime = 0.02f;
		public static string ResourcesFolder;
		public static Vector3 Acceleration;
		public static string[] JoystickNames = new string[0];
		public static List<Touch> Touches = new List<Touch>();
		public static int SystemMemorySize = 4096;
		public static SystemLanguage SystemLanguage = SystemLanguage.English;
		public static readonly List<Exception> Exceptions = new List<Exception>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		internal static readonly List<SceneData> loaded = new List<SceneData>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static readonly Dictionary<string, Func<Object>> prefabs = new Dictionary<string, Func<Object>>(StringComparer.OrdinalIgnoreCase);
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		internal static readonly SceneData ddol = new SceneData { handle = -1, buildIndex = -1, name = "DontDestroyOnLoad", loaded = true };
		internal static SceneData active, buildScene;
		internal static int assetMode, building, frameCount, sceneHandles, physicsVersion;
		internal static bool inFrame, inFixed;
		internal static double time, fixedTime, unscaledTime;
		internal static float timeScale = 1f, fixedDeltaTime = 0.02f, deltaTime;

		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static HashSet<string> buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>(), nextBDown = new HashSet<string>(), nextBUp = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void Print(string line) { Output.WriteLine(line); }
		public static void SetKey(KeyCode key, bool held) { if (held) { if (keys.Add(key)) nextDown.Add(key); } else if (keys.Remove(key)) nextUp.Add(key); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetButton(string name, bool held) { if (held) { if (buttons.Add(name)) nextBDown.Add(name); } else if (buttons.Remove(name)) nextBUp.Add(name); }

		public static void RegisterScene(int buildIndex, string name, Action build) { scenes[buildIndex] = new KeyValuePair<string, Action>(name, build); }
		public static void RegisterPrefab(string resourcePath, Func<Object> build) { prefabs[resourcePath] = build; assets.Remove(resourcePath); }
		public static T BuildAsset<T>(Func<T> build) where T : Object { assetMode++; try { return build(); } finally { assetMode--; } }

		public static string PlayerPrefsFile
		{
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.file = value; PlayerPrefs.Load(false); }
		}

		public static void Reset()
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); loaded.Clear(); loads.Clear(); assets.Clear();
			active = buildScene = null; assetMode = building = frameCount = 0; inFrame = inFixed = false;
			time = fixedTime = unscaledTime = 0; timeScale = 1f; fixedDeltaTime = 0.02f; deltaTime = 0f;
			keys.Clear(); keysDown.Clear(); keysUp.Clear(); nextDown.Clear(); nextUp.Clear();
			buttons.Clear(); buttonsDown.Clear(); buttonsUp.Clear(); nextBDown.Clear(); nextBUp.Clear(); axes.Clear();
			Acceleration = Vector3.zero; Touches = new List<Touch>(); JoystickNames = new string[0];
			PlayerPrefs.file = null; PlayerPrefs.Load(true);
			Physics.Clear();
			// Reset always seeds the generator with 0, so every run draws the same numbers; Unity
			// seeds it differently at each startup.
			Random.InitState(0);
			AudioListener.volume = 1f; AudioListener.pause = false; RenderSettings.fog = false; Screen.sleepTimeout = 0;
		}

		public static void Run(float seconds) { for (double t = 0; t + 1e-6 < seconds; t += FrameTime) Frame(); }

		public static void Frame()
		{
			try { Step(); } finally { inFrame = inFixed = false; }
		}
		static void Step()
		{
			inFrame = true; frameCount++;
			keysDown = nextDown; keysUp = nextUp; nextDown = new HashSet<KeyCode>(); nextUp = new HashSet<KeyCode>();
			buttonsDown = nextBDown; buttonsUp = nextBUp; nextBDown = new HashSet<string>(); nextBUp = new HashSet<string>();
			// Time moves by the fixed FrameTime each frame, not by measured real time as in Unity,
			// so deltaTime is always FrameTime times timeScale.
			unscaledTime += FrameTime; deltaTime = FrameTime * timeScale; time += deltaTime;
			Tick("Start", true);
			// No cap limits how many fixed steps run, so a large FrameTime runs every FixedUpdate
			// that is due; Unity limits this catch-up through Time.maximumDeltaTime.
			while (fixedDeltaTime > 0f && fixedTime + fixedDeltaTime <= time + 1e-6)
			{
				fixedTime += fixedDeltaTime; inFixed = true;
				Tick("FixedUpdate", true);
				Physics.Step(fixedDeltaTime);
				inFixed = false;
			}
			Tick("Update", true);
			foreach (var co in coroutines.ToArray()) if (!co.done && co.Ready(false)) co.Step();
			foreach (var i in invokes.ToArray())
			{
				if (i.cancelled || i.at > time + 1e-6) continue;
				if (i.owner.destroyed) { i.cancelled = true; continue; }
				if (i.rate > 0f) i.at += i.rate; else i.cancelled = true;
				Messages.Call(i.owner, i.method, null, false);
			}
			invokes.RemoveAll(i => i.cancelled);
			Tick("LateUpdate", false);
			// OnGUI runs once per frame here, while Unity calls it once for each GUI event, which
			// means several times a frame.
			Tick("OnGUI", false);
			foreach (var co in coroutines.ToArray()) if (!co.done && co.Ready(true)) co.Step();
			coroutines.RemoveAll(c => c.done);
			for (var due = new List<Object>(); ; due.Clear())
			{
				destroyQueue.RemoveAll(d => { if (d.Value > time + 1e-6) return false; due.Add(d.Key); return true; });
				if (due.Count == 0) break;
				foreach (var o in due) Object.DestroyImmediate(o);
			}
			foreach (var op in loads.ToArray())
			{
				if (op.ticks++ > 0) op.progress = 0.9f;
				if (op.progress < 0.9f || !op.allowSceneActivation) break;
				loads.Remove(op);
				Load(op.index, op.mode);
				op.progress = 1f; op.isDone = true;
			}
			objects.RemoveAll(g => g.destroyed); behaviours.RemoveAll(b => b.destroyed);
			keysDown.Clear(); keysUp.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
		}

		// Calls a message on every enabled behaviour; withStart: Start first for those not started yet.
		static void Tick(string message, bool withStart)
		{
			foreach (var b in behaviours.ToArray())
			{
				if (!b.isOn || b.destroyed) continue;
				if (!b.started) { if (!withStart) continue; b.started = true; Messages.Call(b, "Start", null, false); if (!b.isOn || b.destroyed || message == "Start") continue; }
				if (message != "Start") Messages.Call(b, message, null, false);
			}
		}

		internal static void LogException(Exception e, MonoBehaviour mb, string where)
		{
			Exceptions.Add(e);
			var at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Trim().Length > 0) ?? "";
			Console.Error.WriteLine("Exception in " + (mb == null ? "" : mb.GetType().Name + ".") + where + ": " + e.GetType().Name + ": " + e.Message + " " + at.Trim());
			if (Verbose) Print(e.ToString());
		}

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.isAsset); }
		internal static SceneData Active()
		{
			if (active == null) { active = new SceneData { handle = ++sceneHandles, buildIndex = -1, name = "", loaded = true }; loaded.Add(active); }
			return active;
		}
		internal static SceneData TargetScene() { return building > 0 && buildScene != null ? buildScene : Active(); }

		internal static void Register(GameObject g)
		{
			var all = new List<GameObject>(); g.Tree(all);
			foreach (var x in all)
			{
				if (x.registered) continue;
				x.registered = true; objects.Add(x);
				foreach (var c in x.comps) RegisterComponent(c);
			}
		}
		internal static void RegisterComponent(Component c) { var mb = c as MonoBehaviour; if (mb != null) behaviours.Add(mb); else if (c is Collider || c is Rigidbody) physicsVersion++; }

		// Unity's serializer: serialized strings, arrays and lists of script components are never null.
		internal static void SerializerDefaults(Component c)
		{
			if (!(c is MonoBehaviour) || c.GetType().Assembly == typeof(Engine).Assembly) return;
			foreach (var f in Object.CopiedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				var t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		internal static int IndexOf(string name)
		{
			foreach (var s in scenes) if (s.Value.Key == name) return s.Key;
			return -1;
		}
		internal static AsyncOperation RequestLoad(int index, LoadSceneMode mode, bool async)
		{
			var op = new AsyncOperation { index = index, mode = mode };
			if (!scenes.ContainsKey(index)) { Console.Error.WriteLine("Scene " + index + " couldn't be loaded: not registered"); op.isDone = true; op.progress = 1f; return op; }
			if (!async && !inFrame) { Load(index, mode); op.isDone = true; op.progress = 1f; return op; }
			if (!async) { op.ticks = 1; op.progress = 0.9f; }
			loads.Add(op);
			return op;
		}
		static void Load(int index, LoadSceneMode mode)
		{
			var reg = scenes[index];
			if (mode == LoadSceneMode.Single)
			{
				foreach (var g in SceneObjects().Where(g => g.tr.parent_ == null && g.scene_ != ddol).ToList()) g.DestroyNow();
				foreach (var s in loaded) s.loaded = false;
				loaded.Clear();
			}
			var sd = new SceneData { handle = ++sceneHandles, buildIndex = index, name = reg.Key, loaded = true };
			loaded.Add(sd);
			if (mode == LoadSceneMode.Single || active == null || !active.loaded) active = sd;
			building++; var prev = buildScene; buildScene = sd;
			try { reg.Value(); }
			catch (Exception e) { LogException(e, null, "scene builder " + reg.Key); }
			finally { building--; buildScene = prev; }
			foreach (var g in SceneObjects().ToList()) foreach (var c in g.comps.ToArray()) { var b = c as Behaviour; if (b != null) b.UpdateState(); }
		}
	}
}
