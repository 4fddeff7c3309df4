// Stand-in for Unity's Social API (UnityEngine.Social): a platform service with nobody signed in.
// Sign-in fails, reports fail, and leaderboards load empty; each call is logged.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		private sealed class SignedOutUser : ILocalUser
		{
			public string id { get { return "0"; } }

			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("[Social] Authenticate: nobody can sign in here");
				callback(false);
			}
		}

		private static readonly ILocalUser _localUser = new SignedOutUser();

		public static ILocalUser localUser { get { return _localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("[Social] ReportScore " + board + " " + score + ": signed out");
			callback(false);
		}

		public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			Debug.Log("[Social] LoadScores " + leaderboardID + ": signed out, none");
			callback(new IScore[0]);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("[Social] ShowLeaderboardUI: signed out");
		}
	}
}
