// Stand-in for the Unity engine: audio (AudioSource plays for its clip's length on scaled time, AudioClip, AudioListener).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; private set; } = 1f;
		public bool isReadyToPlay { get { return true; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
		}
	}

	// A source without a clip plays for a nominal 1 s.
	public class AudioSource : Behaviour
	{
		float start; bool playing;
		public AudioClip clip;
		public float volume = 1f, spatialBlend, minDistance = 1f;
		public bool loop, ignoreListenerPause;
		public bool isPlaying { get { return playing && (loop || Time.time - start < (clip != null ? clip.length : 1f)); } }
		public void Play() { playing = true; start = Time.time; }
		public void Stop() { playing = false; }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
