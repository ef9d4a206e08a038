// Stand-in for the Unity engine: legacy Animation (a named clip plays for a nominal 1 s of scaled time) and Animator (reports the state last cross-faded).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class AnimationState
	{
		float t0, at;
		float m_speed = 1f;
		public bool enabled;
		public float weight = 1f;
		/// <summary>
		/// Every clip lasts a nominal 1 s here, unlike Unity, where length is the clip's own.
		/// </summary>
		public float length { get { return 1f; } }
		public float time { get { return enabled ? at + (Time.time - t0) * m_speed : at; } set { at = value; t0 = Time.time; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
		public float speed { get { return m_speed; } set { time = time; m_speed = value; } }
		internal bool Playing { get { float t = time; return enabled && (m_speed >= 0 ? t < length : t > 0); } }
		internal void Start() { time = m_speed >= 0 ? 0 : length; enabled = true; }
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] { get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; } }
		public bool isPlaying { get { return states.Values.Any(s => s.Playing); } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.Playing; }
		public bool Play() { return Play(states.Count > 0 ? states.Keys.First() : ""); }
		public bool Play(string animation) { Stop(); this[animation].Start(); return true; }
		/// <summary>
		/// No fade: the clip starts at once and the others stop, unlike Unity's blend.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { foreach (var s in states.Values) { s.enabled = false; s.time = 0; } }
	}

	public struct AnimatorStateInfo
	{
		internal string state; internal float norm;
		public float normalizedTime { get { return norm; } }
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		string state = ""; float start;
		public float speed = 1f;
		public void Play(string stateName) { state = stateName; start = Time.time; }
		/// <summary>
		/// The transition duration is ignored.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		public void StopPlayback() { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state, norm = (Time.time - start) * speed }; }
	}
}
