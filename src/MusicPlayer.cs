using UnityEngine;
using System.IO;

public class MusicPlayer : MonoBehaviour {
	public MainGameplay main;

	/// <summary>
	/// UI element: Fetches name from song metadata
	/// </summary>
	public UILabel song_name;

	/// <summary>
	/// Top audio player (there could be more in the garage and other places - I don't know)
	/// </summary>
	public AudioSource audiosource_player;

	/// <summary>
	/// Local folder where all the MP3 files are
	/// </summary>
	private string myPath = "/sdcard/music";
	/// <summary>
	/// Null until ScanSongs runs; current_song stays -1 until then.
	/// </summary>
	private FileInfo[] files;
	private DirectoryInfo MusicFolder;
	private WWW myClip;
	// Which file
	[HideInInspector]
	public int current_song = -1;
	// init as false
	private bool play;

	private void Start() {
		// when game is paused, there is usually an advertisement - even when music is paused it should still play in the ambulance repaired menu etc.
		if (audiosource_player != null) {
			// Keeps this source audible while AudioListener.pause is set.
			audiosource_player.ignoreListenerPause = true;
		}
	}

	/// <summary>
	/// When the level begins or when a custom folder is chosen
	/// </summary>
	public void ScanSongs() {
		MusicFolder = new DirectoryInfo(myPath);
		// Also searches subfolders; throws if the folder is missing, before current_song is
		// touched.
		files = MusicFolder.GetFiles("*.mp3", SearchOption.AllDirectories);
		if (files.Length > 0) {
			song_name.text = files[0].Name.ToUpper();
			current_song = 0;
		}
		else {
			song_name.text = "NOTHING FOUND";
			// -1 marks an empty list; every button method checks it before indexing files.
			current_song = -1;
		}
	}

	/// <summary>
	/// The Play button simply calls this
	/// </summary>
	public void Play() {
		if (current_song != -1) { // will be assigned at start of song (see ScanSongs ())
			if (myClip != null) {
				myClip.Dispose();
			}
			myClip = new WWW("file:///" + files[current_song].FullName);
			// The clip may still be loading, so play lets LateUpdate start it once it is ready.
			audiosource_player.clip = myClip.GetAudioClip(false, false);
			play = true;
		}
	}

	/// <summary>
	/// The Stop button simply calls this
	/// </summary>
	public void Stop() {
		if (current_song != -1) {
			play = false;
			audiosource_player.Stop();
		}
	}

	/// <summary>
	/// The Next and Previous buttons call these
	/// Also called remotely when multiplayer
	/// </summary>
	public void Next() {
		if (current_song != -1) {
			// Wraps from the last song back to the first.
			current_song = (current_song + 1) % files.Length;
			song_name.text = files[current_song].Name.ToUpper();
			Play();
		}
	}
	
	public void Prev() {
		if (current_song != -1) {
			// mod avoids C#'s negative remainder: mod(-1, 5) = (-1 % 5 + 5) % 5 = 4, so the first
			// song steps back to the last.
			current_song = mod(current_song - 1, files.Length);
			song_name.text = files[current_song].Name.ToUpper();
			Play();
		}
	}

	/// <summary>
	/// In case the sounds plays over itself, the music stops abruptly because it is over (just in case)
	/// </summary>
	private void LateUpdate() {
		// play stays true after a track ends, so the same song starts again instead of advancing.
		if (play && !audiosource_player.isPlaying && audiosource_player.clip.isReadyToPlay) {
			audiosource_player.Play();
		}
	}

	/// <summary>
	/// Ignore this
	/// </summary>
	private int mod(int x, int m) {
		return (x % m + m) % m;
	}
}
