// The start: runs the game from scene Intro and passes each typed command to the host, printing what it shows.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Engine.PlayerPrefsFile = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		Prime31.PlayGameServices.SnapshotsFile = Path.Combine(AppContext.BaseDirectory, "snapshots.txt");
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string shown = Host.Do(line);
			if (shown != "") Console.WriteLine(shown);
		}
	}
}
