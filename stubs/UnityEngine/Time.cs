// Stand-in for the Unity engine: Time, Input, PlayerPrefs, Debug, Resources, TextAsset and WWW (local files).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)(Engine.inFixed ? Engine.fixedTime : Engine.time); } }
		public static float deltaTime { get { return Engine.inFixed ? Engine.fixedDeltaTime : Engine.deltaTime; } }
		public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
		public static float fixedDeltaTime { get { return Engine.fixedDeltaTime; } set { Engine.fixedDeltaTime = value; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = Math.Max(0f, value); } }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
		public static float GetAxis(string axisName) { float v; return Engine.axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetButtonDown(string buttonName) { return Engine.buttonsDown.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return Engine.buttonsUp.Contains(buttonName); }
		public static string[] GetJoystickNames() { return Engine.JoystickNames.ToArray(); }
		public static Vector3 acceleration { get { return Engine.Acceleration; } }
		public static Touch[] touches { get { return Engine.Touches.ToArray(); } }
		public static int touchCount { get { return Engine.Touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.Touches[index]; }
	}

	public static class PlayerPrefs
	{
		internal static string file;
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		/// <summary>
		/// Each set writes the whole file at once. Unity writes PlayerPrefs on Save or when the
		/// application quits.
		/// </summary>
		static void Set(string key, object value) { values[key] = value; Save(); }

		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unesc(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
		public static void Save()
		{
			if (file == null) return;
			var b = new StringBuilder();
			foreach (var kv in values)
			{
				var v = kv.Value;
				string type = v is int ? "int" : v is float ? "float" : "string";
				string text = v is float ? ((float)v).ToString("R", CultureInfo.InvariantCulture) : v is int ? ((int)v).ToString(CultureInfo.InvariantCulture) : (string)v;
				b.Append(Esc(kv.Key)).Append('\t').Append(type).Append('\t').Append(Esc(text)).Append('\n');
			}
			File.WriteAllText(file, b.ToString());
		}
		internal static void Load(bool clear)
		{
			if (clear) values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (var line in File.ReadAllLines(file))
			{
				var p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unesc(p[0]), text = Unesc(p[2]);
				if (p[1] == "int") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (p[1] == "float") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else values[key] = text;
			}
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Messages are dropped unless Verbose is set, and errors print the same as plain logs.
		/// Unity always logs and marks errors.
		/// </summary>
		static void Out(object message) { if (Engine.Verbose) Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void Log(object message) { Out(message); }
		public static void LogError(object message) { Out(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class TextAsset : Object
	{
		byte[] data;
		public TextAsset() : this("") { }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes, string name) { data = bytes; m_name = name; }
		public string text { get { return WWW.Decode(data); } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			var type = systemTypeInstance;
			Object o = null;
			if (type.IsAssignableFrom(typeof(TextAsset))) o = Text(path);
			if (o == null && !Engine.assets.TryGetValue(path, out o))
			{
				Func<Object> build;
				// For an unknown path this stub builds a blank 2x2 texture or an empty GameObject
				// and caches it, where Unity's Resources.Load returns null.
				if (Engine.prefabs.TryGetValue(path, out build)) o = Engine.BuildAsset(build);
				else if (typeof(Texture).IsAssignableFrom(type) && type.IsAssignableFrom(typeof(Texture2D))) o = new Texture2D(2, 2) { name = path };
				else o = Engine.BuildAsset(() => new GameObject(path.Substring(path.LastIndexOf('/') + 1)));
				Engine.assets[path] = o;
			}
			var g = o as GameObject;
			if (g != null && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
			return type.IsInstanceOfType(o) ? o : null;
		}
		/// <summary>
		/// Nothing is unloaded; the operation is already done.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }

		static TextAsset Text(string path)
		{
			if (Engine.ResourcesFolder == null) return null;
			var dir = Path.Combine(Engine.ResourcesFolder, Path.GetDirectoryName(path) ?? "");
			var n = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			foreach (var f in Directory.GetFiles(dir).OrderBy(f => f))
			{
				var fn = Path.GetFileName(f);
				if (fn.EndsWith(".meta") || !(fn == n || Path.GetFileNameWithoutExtension(fn) == n)) continue;
				Object o;
				if (!Engine.assets.TryGetValue("file:" + f, out o)) Engine.assets["file:" + f] = o = new TextAsset(File.ReadAllBytes(f), n);
				return (TextAsset)o;
			}
			return null;
		}
	}

	public class WWW : CustomYieldInstruction
	{
		byte[] data; string err;
		public string url { get; private set; }
		public WWW(string url)
		{
			this.url = url;
			var path = url;
			// Only local paths are read. Any other scheme fails at once with an error, with no
			// network request.
			if (path.StartsWith("file://")) path = path.Substring(7);
			else if (path.Contains("://")) { err = "Cannot resolve destination host"; return; }
			if (!Path.IsPathRooted(path) && !File.Exists(path)) path = Path.Combine(AppContext.BaseDirectory, path);
			if (File.Exists(path)) data = File.ReadAllBytes(path);
			else err = "Couldn't open file " + path;
		}
		internal static string Decode(byte[] b)
		{
			if (b == null) return "";
			var s = Encoding.UTF8.GetString(b);
			return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
		}
		/// <summary>
		/// The request is finished as soon as it is constructed.
		/// </summary>
		public override bool keepWaiting { get { return false; } }
		public void Dispose() { data = null; }
		public string error { get { return err; } }
		public string text { get { return Decode(data); } }
		public Texture2D texture
		{
			get
			{
				var t = new Texture2D(2, 2);
				if (data != null) t.LoadImage(data);
				t.name = Path.GetFileNameWithoutExtension(url);
				return t;
			}
		}
		public AudioClip GetAudioClip(bool threeD, bool stream)
		{
			if (data == null) return null;
			// The clip is created as 60 seconds of stereo at 44100 Hz and is not decoded from the
			// file's data, unlike Unity, which decodes the downloaded audio.
			var c = AudioClip.Create(Path.GetFileNameWithoutExtension(url), 44100 * 60, 2, 44100, stream);
			return c;
		}
	}
}
