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
		float start, played; bool playing, paused;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, spatialBlend, minDistance = 1f, maxDistance = 500f;
		public bool loop, mute, ignoreListenerPause;
		float Elapsed { get { return paused ? played : played + (Time.time - start); } }
		public bool isPlaying { get { return playing && !paused && (loop || Elapsed * Mathf.Abs(pitch) < (clip != null ? clip.length : 1f)); } }
		public void Play() { playing = true; paused = false; played = 0; start = Time.time; }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { if (!paused) { played = Elapsed; paused = true; } }
		public void UnPause() { if (paused) { paused = false; start = Time.time; } }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
