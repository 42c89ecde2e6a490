// Stand-in for Google Play Games (sign-in, leaderboards, achievements): a local player that signs in at once;
// what the real service would show or record is printed, and the reported values are kept.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class LocalPlayer : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate (Action<bool> callback)
			{
				authenticated = true;
				Console.WriteLine ("play games: signed in");
				callback (true);
			}
		}

		readonly LocalPlayer player = new LocalPlayer ();
		public readonly Dictionary<string, double> reported = new Dictionary<string, double> ();	//id: score, progress or steps

		public static void Activate () { Social.Active = new PlayGamesPlatform (); }

		public ILocalUser localUser { get { return player; } }

		public void Authenticate (Action<bool> callback, bool silent) { player.Authenticate (callback); }

		public void SignOut () { player.authenticated = false; }

		public void ShowLeaderboardUI (string board) { Console.WriteLine ("play games: leaderboard " + board + " opened"); }

		public void ShowAchievementsUI () { Console.WriteLine ("play games: achievements opened"); }

		public void ReportScore (long score, string board, Action<bool> callback) { Report (board, score, "score", callback); }

		public void ReportProgress (string achievement, double progress, Action<bool> callback) { Report (achievement, progress, "progress", callback); }

		public void IncrementAchievement (string achievement, int steps, Action<bool> callback)
		{
			double total;
			reported.TryGetValue (achievement, out total);
			Report (achievement, total + steps, "steps", callback);
		}

		void Report (string id, double value, string what, Action<bool> callback)
		{
			reported[id] = value;
			Console.WriteLine ("play games: " + id + " " + what + " " + value);
			callback (true);
		}
	}
}
