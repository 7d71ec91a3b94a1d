// Stand-in for the Google Play Games plug-in: a sign-in service behind UnityEngine.Social that signs a
// local player in on a later frame and keeps each leaderboard's best (highest) score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static bool DebugLogEnabled;

		/// <summary>Made anew by InitializeInstance.</summary>
		public static PlayGamesPlatform Instance { get; private set; }

		/// <summary>Each leaderboard's best score, by leaderboard id.</summary>
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public ILocalUser localUser {
			get { return user; }
		}

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) {
			Instance = new PlayGamesPlatform();
		}

		/// <summary>Makes the instance the platform behind UnityEngine.Social.</summary>
		public static void Activate() {
			Social.Active = Instance;
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			long best;
			if (!scores.TryGetValue(board, out best) || score > best) {
				scores[board] = score;
			}
			if (DebugLogEnabled) {
				Debug.Log("[PlayGames] score " + score + " reported to " + board);
			}
			EngineLoop.Invoke(() => callback(true));
		}

		public void ShowLeaderboardUI() {
			Debug.Log("[PlayGames] leaderboards:" + (scores.Count == 0 ? " none" : ""));
			foreach (var pair in scores) {
				Debug.Log("[PlayGames]   " + pair.Key + ": " + pair.Value);
			}
		}

		public void ShowLeaderboardUI(string board) {
			long best;
			Debug.Log("[PlayGames] leaderboard " + board + ": " + (scores.TryGetValue(board, out best) ? best.ToString() : "no score"));
		}
	}

	/// <summary>The local player: signs in on a later frame, always with success.</summary>
	public class PlayGamesLocalUser : ILocalUser {
		public void Authenticate(Action<bool> callback) {
			EngineLoop.Invoke(() => {
				if (PlayGamesPlatform.DebugLogEnabled) {
					Debug.Log("[PlayGames] local player signed in");
				}
				callback(true);
			});
		}
	}
}

namespace GooglePlayGames.BasicApi {
	public class PlayGamesClientConfiguration {
		public class Builder {
			public PlayGamesClientConfiguration Build() {
				return new PlayGamesClientConfiguration();
			}
		}
	}
}
