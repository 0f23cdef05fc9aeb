// Stand-in for Google Play Games: activated it becomes the social platform, its local user signs
// in when asked, it keeps the best score per board and shows a board by printing it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		readonly Dictionary<string, long> boards = new Dictionary<string, long> ();

		public static PlayGamesPlatform Instance { get; private set; }

		public static PlayGamesPlatform Activate ()
		{
			if (Instance == null) Instance = new PlayGamesPlatform ();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			long best;
			if (!boards.TryGetValue (board, out best) || score > best) boards[board] = score;
			Host.Say ("leaderboard " + board + ": reported " + score);
			callback (true);
		}

		/// <summary>Prints the board; the game then loses and regains focus, as when the player
		/// leaves for the board's screen and comes back.</summary>
		public void ShowLeaderboardUI (string board)
		{
			long best;
			Host.Say ("leaderboard " + board + ": " + (boards.TryGetValue (board, out best) ? "best " + best : "no scores"));
			Host.Later (() => {
				Host.Broadcast ("OnApplicationFocus", false);
				Host.Broadcast ("OnApplicationFocus", true);
			});
		}
	}
}
