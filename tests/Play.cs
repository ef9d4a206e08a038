// Test helper: each test starts the program afresh (engine, empty PlayerPrefs, the game's and the stand-ins' static state) and types commands as a player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	static Dictionary<FieldInfo, object> statics;
	protected readonly StringWriter printed = new StringWriter();

	protected Play()
	{
		Engine.Reset();
		RestoreStatics();
		Engine.Output = printed;
		Engine.Exceptions.Clear();
		Host.Start();
	}

	// Runs each command in turn; returns what the last one shows.
	protected string Do(params string[] commands)
	{
		string shown = "";
		foreach (string c in commands)
			shown = Host.Do(c);
		return shown;
	}

	protected string Show() { return Host.Do("show"); }

	// The line "name: text" that show prints for a label, or null.
	protected string Label(string name)
	{
		foreach (string line in Show().Split('\n'))
			if (line.StartsWith(name + ": ")) return line.Substring(name.Length + 2);
		return null;
	}

	// The game's static fields (Level, the stand-ins' services) as a fresh start has them; collections get their first contents back.
	static void RestoreStatics()
	{
		if (statics == null)
		{
			statics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(Level).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral) statics[f] = f.GetValue(null);
			}
			foreach (FieldInfo f in new List<FieldInfo>(statics.Keys))
				if (statics[f] is IList l && !l.IsFixedSize || statics[f] is IDictionary) statics[f] = new object[] { statics[f], Copy(statics[f]) };
		}
		foreach (KeyValuePair<FieldInfo, object> s in statics)
		{
			object v = s.Value;
			if (v is object[] kept && kept.Length == 2 && kept[1] is ArrayList first)
			{
				v = kept[0];
				if (v is IList l) { l.Clear(); foreach (object o in first) l.Add(o); }
				else { IDictionary d = (IDictionary)v; d.Clear(); foreach (DictionaryEntry e in first) d.Add(e.Key, e.Value); }
			}
			if (!s.Key.IsInitOnly) s.Key.SetValue(null, v);
		}
	}

	static ArrayList Copy(object collection)
	{
		ArrayList copy = new ArrayList();
		foreach (object o in (IEnumerable)collection) copy.Add(o);
		return copy;
	}
}
