// Job 15: the music player, in a session and not in the menu, scans /sdcard/music (made here, then put back): NOTHING FOUND when empty; the first name in capitals, play, stop, next and previous wrap round.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Job15_Music : Play
{
	[Fact]
	public void ScanPlayStopNextPrev()
	{
		const string dir = "/sdcard/music";
		bool madeRoot = !Directory.Exists("/sdcard");
		string kept = Directory.Exists(dir) ? dir + "." + Guid.NewGuid().ToString("N") : null;
		if (kept != null) Directory.Move(dir, kept);
		try
		{
			Directory.CreateDirectory(dir + "/sub");
			PlayerPrefs.SetInt("drivingpopup", 1);
			Do("wait 3");
			Assert.Null(UnityEngine.Object.FindObjectOfType<MusicPlayer>());
			Do(Job17_Session.Career);
			Do("click music_scansongs", "click music_next", "click music_play");
			Assert.Equal("NOTHING FOUND", Label("song_name"));
			File.WriteAllText(dir + "/one.mp3", "");
			File.WriteAllText(dir + "/sub/two.mp3", "");
			File.WriteAllText(dir + "/notes.txt", "");
			AudioSource player = UnityEngine.Object.FindObjectOfType<MusicPlayer>().audiosource_player;
			Do("click music_scansongs", "click music_play");
			string first = Label("song_name");
			Assert.Contains(first, new[] { "ONE.MP3", "TWO.MP3" });
			Assert.True(player.isPlaying);
			Do("click music_stop");
			Assert.False(player.isPlaying);
			Do("click music_next");
			string second = Label("song_name");
			Assert.NotEqual(first, second);
			Assert.True(player.isPlaying);
			Do("click music_next");
			Assert.Equal(first, Label("song_name"));
			Do("click music_prev");
			Assert.Equal(second, Label("song_name"));
		}
		finally
		{
			Directory.Delete(dir, true);
			if (kept != null) Directory.Move(kept, dir);
			else if (madeRoot) Directory.Delete("/sdcard");
		}
	}
}
