// Stand-in for Prime31 Play Game Services: sign-in gives the local player; achievements and scores are kept and printed; snapshots are kept in a file (in memory only without one).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;
		static readonly List<string> achievements = new List<string>();
		static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		static readonly Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();
		static string lastSnapshot, file;

		// The snapshots file, a "name base64" line a save, latest last (null: memory only); setting it loads the file.
		public static string SnapshotsFile
		{
			get { return file; }
			set
			{
				file = value;
				if (file == null || !File.Exists(file)) return;
				foreach (string line in File.ReadAllLines(file))
				{
					string[] p = line.Split(' ');
					snapshots[p[0]] = Convert.FromBase64String(p[1]);
					lastSnapshot = p[0];
				}
			}
		}

		/// <summary>
		/// Placement is ignored; no welcome-back toast is ever shown.
		/// </summary>
		public static void setWelcomeBackToastSettings(GPGToastPlacement placement, int offset) {}
		/// <summary>
		/// Sign-in succeeds at once, with no account screen or failure as the plugin may give.
		/// </summary>
		public static void authenticate() { signedIn = true; }
		public static bool isSignedIn() { return signedIn; }

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			if (achievements.Contains(achievementId)) return;
			achievements.Add(achievementId);
			Engine.Print("achievement " + achievementId);
		}
		public static void showAchievements() { Engine.Print("achievements: " + string.Join(", ", achievements)); }

		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			scores[leaderboardId] = score;
			Engine.Print("score " + leaderboardId + " " + score);
		}
		public static void showLeaderboards()
		{
			List<string> l = new List<string>();
			foreach (KeyValuePair<string, long> s in scores) l.Add(s.Key + " " + s.Value);
			Engine.Print("leaderboards: " + string.Join(", ", l));
		}

		/// <summary>
		/// createIfMissing, the description and the conflict policy are ignored: a save always
		/// overwrites.
		/// </summary>
		public static void saveSnapshot(string name, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy policy)
		{
			snapshots[name] = (byte[])data.Clone();
			lastSnapshot = name;
			if (file != null) File.AppendAllText(file, name + " " + Convert.ToBase64String(data) + "\n");
			Engine.Print("save snapshot: " + data.Length + " bytes");
		}
		public static void loadSnapshot(string name)
		{
			byte[] d;
			if (snapshots.TryGetValue(name, out d)) GPGManager.SnapshotLoaded(new GPGSnapshot { snapshotData = (byte[])d.Clone() });
		}
		// The player picks the latest saved game.
		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete)
		{
			if (lastSnapshot == null) Engine.Print("no saved games");
			else GPGManager.SnapshotSelected(new GPGSnapshotMetadata { name = lastSnapshot });
		}
	}

	public static class GPGManager
	{
		public static event Action<GPGSnapshot> loadSnapshotSucceededEvent;
		public static event Action<GPGSnapshotMetadata> snapshotListUserSelectedSnapshotEvent;
		internal static void SnapshotLoaded(GPGSnapshot s) { if (loadSnapshotSucceededEvent != null) loadSnapshotSucceededEvent(s); }
		internal static void SnapshotSelected(GPGSnapshotMetadata m) { if (snapshotListUserSelectedSnapshotEvent != null) snapshotListUserSelectedSnapshotEvent(m); }
	}

	public class GPGSnapshot
	{
		public byte[] snapshotData;
	}

	public class GPGSnapshotMetadata
	{
		public string name;
	}
}
