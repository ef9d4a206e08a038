// The host: registers the scenes, starts at Intro and plays the engine's part of a player's typed actions.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	public static void Start()
	{
		// The invariant culture makes number parsing and formatting in game code independent of
		// the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (Engine.ResourcesFolder == null) Engine.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		// Every builder is registered before scene 0 loads; Engine.Frame then runs the first
		// frame.
		Scenes.Register();
		GameScenes.Register();
		Promo.Register();
		SceneManager.LoadScene(0);
		Engine.Frame();
	}

	// Runs one command; returns what it shows ("" if nothing). Every command but wait and show runs 5 frames after.
	public static string Do(string command)
	{
		string[] a = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// An empty line or quit does nothing and runs no frames.
		if (a.Length == 0 || a[0] == "quit") return "";
		// rest rejoins the tokens from the third on with single spaces, so "type mInput a   b"
		// submits "a b".
		string arg = a.Length > 1 ? a[1] : "", rest = a.Length > 2 ? string.Join(" ", a, 2, a.Length - 2) : "";
		GameObject go = null;
		// These commands act on a named object. If none is found, they return at once without
		// frames.
		if (a[0] == "click" || a[0] == "press" || a[0] == "release" || a[0] == "slide" || a[0] == "type" || a[0] == "drag")
		{
			go = GameObject.Find(arg);
			if (go == null) return "no " + arg;
		}
		try
		{
			switch (a[0])
			{
				case "click": go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); break;
				case "press": case "release": go.SendMessage("OnPress", a[0] == "press", SendMessageOptions.DontRequireReceiver); break;
				case "slide": go.GetComponent<UIProgressBar>().value = Num(rest); break;
				case "type": UIInput input = go.GetComponent<UIInput>(); input.value = rest; input.Submit(); break;
				case "drag":
					GameObject to = GameObject.Find(rest);
					if (to == null) return "no " + rest;
					go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
					go.transform.position = to.transform.position;
					go.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
					break;
				// This simulates one finger. With no touch held, "touch 100 200" begins at
				// (100,200); a later "touch 150 200" moves with delta (50,0); "touch up" ends at
				// the last position. Between commands a Stationary touch stays held.
				case "touch":
					bool up = arg == "up", down = Engine.Touches.Count == 0;
					if (up && down) break;
					Vector2 was = down ? Vector2.zero : Engine.Touches[0].position, at = up ? was : new Vector2(Num(arg), Num(rest));
					Engine.Touches.Clear();
					Engine.Touches.Add(new Touch { position = at, deltaPosition = down ? Vector2.zero : at - was, phase = up ? TouchPhase.Ended : down ? TouchPhase.Began : TouchPhase.Moved });
					Engine.Frame();
					Engine.Touches.Clear();
					if (!up) Engine.Touches.Add(new Touch { position = at, phase = TouchPhase.Stationary });
					break;
				case "key":
					// Keys and buttons are held for exactly one frame, while an axis or tilt value
					// stays until it is set again.
					KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
					Engine.SetKey(k, true);
					Engine.Frame();
					Engine.SetKey(k, false);
					break;
				case "button": Engine.SetButton(arg, true); Engine.Frame(); Engine.SetButton(arg, false); break;
				case "axis": Engine.SetAxis(arg, Num(rest)); break;
				case "tilt": Engine.Acceleration = new Vector3(Num(arg), Engine.Acceleration.y, Engine.Acceleration.z); break;
				case "wait": Engine.Run(Num(arg)); return "";
				case "show": return Show();
				// peer send parses each token after the ID as a decimal byte.
				case "peer":
					if (arg == "join") GPGMultiplayer.HostJoin(a[2], a.Length > 3 ? string.Join(" ", a, 3, a.Length - 3) : a[2]);
					else if (arg == "send") GPGMultiplayer.HostSend(a[2], Array.ConvertAll(a[3..], byte.Parse));
					else if (arg == "leave") GPGMultiplayer.HostLeave(a[2]);
					else return "peer join ID NAME | peer send ID BYTES | peer leave ID";
					break;
				// Unknown commands and usage text also return without running frames.
				default: return "unknown command: " + a[0];
			}
		}
		catch (Exception e)
		{
			// Exceptions, such as a bad number or a missing component, are recorded in
			// Engine.Exceptions, and the frames still run afterwards.
			Engine.Exceptions.Add(e);
			Console.Error.WriteLine("Exception in " + command.Trim() + ": " + e.GetType().Name + ": " + e.Message);
		}
		for (int i = 0; i < 5; i++) Engine.Frame();
		return "";
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// What the screen shows: every active, enabled label with text, as "name: text", in scene order.
	static string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel>())
			if (l.text != "") sb.Append(sb.Length > 0 ? "\n" : "").Append(l.name).Append(": ").Append(l.text.Replace('\n', ' '));
		return sb.ToString();
	}
}
