// Stand-in for Google Play Games (a sign-in and leaderboard service, not rebuilt): activating it
// makes it Social's platform; signing in succeeds; it keeps the best score reported to each
// leaderboard, and showing the leaderboard prints them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
		bool signedIn;

		public static PlayGamesPlatform Activate()
		{
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn && (!scores.ContainsKey(board) || scores[board] < score)) scores[board] = score;
			callback(signedIn);
		}

		public void ShowLeaderboardUI()
		{
			foreach (var board in scores) Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
		}
	}
}
