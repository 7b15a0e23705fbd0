// Stand-in for the phone's own sign-in, leaderboards and achievements: Game Center through the
// engine's Social API, and the Google Play games plug-in (GooglePlayGames). No service is reached:
// the local player signs in at once, and what is posted is kept in memory and printed.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate (Action<bool> callback);
	}

	public class SocialStandIn : ILocalUser
	{
		readonly string service;
		bool signedIn;
		// Each board's best score and each achievement's progress, as posted while signed in.
		internal readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
		public readonly Dictionary<string, double> progress = new Dictionary<string, double> ();

		internal SocialStandIn (string service)
		{
			this.service = service;
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get { return signedIn; } }

		/// <summary>
		/// Signs in and calls back true before returning, every time; the engine's Authenticate
		/// answers later from the real service and can report failure.
		/// </summary>
		public void Authenticate (Action<bool> callback)
		{
			signedIn = true;
			Console.WriteLine ("[" + service + "] signed in");
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			long best;
			if (signedIn && (!scores.TryGetValue (board, out best) || score > best))
				scores [board] = score;
			Console.WriteLine ("[" + service + "] score " + score + " to " + board);
			callback (signedIn);
		}

		public void ReportProgress (string achievement, double value, Action<bool> callback)
		{
			if (signedIn)
				progress [achievement] = value;
			Console.WriteLine ("[" + service + "] achievement " + achievement + " " + value);
			callback (signedIn);
		}

		public void ShowLeaderboardUI ()
		{
			Console.WriteLine ("[" + service + "] leaderboards:" + string.Concat (Show (scores)));
		}

		public void ShowAchievementsUI ()
		{
			Console.WriteLine ("[" + service + "] achievements:" + string.Concat (Show (progress)));
		}

		static IEnumerable<string> Show<T> (Dictionary<string, T> kept)
		{
			foreach (KeyValuePair<string, T> kv in kept)
				yield return " " + kv.Key + "=" + kv.Value;
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner (bool value)
		{
			Console.WriteLine ("[Game Center] completion banner " + (value ? "on" : "off"));
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Stays null until the host sets it, so every Social call here throws until then; the
		/// engine always has an active platform.
		/// </summary>
		internal static SocialStandIn platform { get; set; }

		public static ILocalUser localUser { get { return platform.localUser; } }

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			platform.ReportScore (score, board, callback);
		}

		public static void ReportProgress (string achievement, double progress, Action<bool> callback)
		{
			platform.ReportProgress (achievement, progress, callback);
		}

		public static void ShowLeaderboardUI ()
		{
			platform.ShowLeaderboardUI ();
		}

		public static void ShowAchievementsUI ()
		{
			platform.ShowAchievementsUI ();
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : SocialStandIn
	{
		public static PlayGamesPlatform Instance { get; internal set; }

		internal PlayGamesPlatform () : base ("Google Play Games")
		{
		}
	}
}
