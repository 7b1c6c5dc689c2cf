// Stand-in for the Unity engine (UnityEngine): time, saved settings, screen, application, input,
// the debug log, coroutine waits and Social, a plain stand-in for the sign-in and leaderboard
// service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Scaled seconds since the game started.</summary>
		public static float time { get { return (float)Engine.clock; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>Kept in a text file, one key=value a line, read on first use and written on each SetInt.</summary>
	public static class PlayerPrefs
	{
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		/// <summary>The file; setting it makes the next use read it.</summary>
		public static string Path {
			get { return path; }
			set {
				path = value;
				values = null;
			}
		}

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = File.Exists (path) ? File.ReadAllLines (path).Where (l => l.Contains ('=')).ToDictionary (l => l.Split ('=') [0], l => int.Parse (l.Split ('=') [1])) : new Dictionary<string, int> ();
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
			File.WriteAllLines (path, Values.Select (kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>At the end of the frame the scene goes and scene index is built.</summary>
		public static void LoadLevel (int index)
		{
			Engine.nextScene = index;
		}

		public static void Quit ()
		{
			Engine.Report ("quit");
		}

		public static void OpenURL (string url)
		{
			Engine.Report ("url " + url);
		}
	}

	public enum TouchPhase
	{
		Moved
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>Touches of this frame, as the host sets them.</summary>
	public static class Input
	{
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
	}

	public static class Debug
	{
		public static void LogError (object message)
		{
			Engine.Report ("error " + message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class LocalUser
	{
		public bool authenticated { get; internal set; }

		/// <summary>Signs in and calls back true.</summary>
		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			callback (true);
		}
	}

	public static class Social
	{
		public static LocalUser localUser { get; } = new LocalUser ();

		/// <summary>Posts the score to the board and calls back true.</summary>
		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Engine.Report ("leaderboard " + board + " " + score);
			callback (true);
		}

		public static void ShowLeaderboardUI ()
		{
			Engine.Report ("leaderboard shown");
		}
	}
}
