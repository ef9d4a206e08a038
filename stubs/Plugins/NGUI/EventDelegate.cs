// Stand-in for the NGUI plug-in: EventDelegate (a target's method by name, serialized as in a prefab, so a copy calls the copy; or a callback, not copied; a list runs in order).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();
	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCall;

	public EventDelegate() {}
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }
	public EventDelegate(Callback call) { mCall = call; }

	public void Execute()
	{
		if (mCall != null) { mCall(); return; }
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null) { ((Action)m.CreateDelegate(typeof(Action), mTarget))(); return; }
		}
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; ++i) if (list[i] != null) list[i].Execute();
	}
}
