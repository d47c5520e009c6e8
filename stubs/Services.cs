// Stand-in for the services the engine hosts: Unity's Social API with the Google Play games
// plugin (sign-in succeeds; scores and achievement progress are kept in memory; the leaderboard
// and achievements screens print them) and Unity Ads (always ready; Show prints the placement and
// hands a rewarded ad's result, Finished unless Host.AdResult says otherwise, to its callback).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine {
	public static class Social {
		class LocalUser : ILocalUser {
			public void Authenticate(Action<bool> callback) => callback(true);
		}

		internal static Dictionary<string, long> scores;
		internal static Dictionary<string, double> progress;
		public static ILocalUser localUser { get; } = new LocalUser();

		internal static void Reset() {
			scores = new Dictionary<string, long>();
			progress = new Dictionary<string, double>();
		}

		// A leaderboard keeps each player's best score.
		public static void ReportScore(long score, string board, Action<bool> callback) {
			scores[board] = Math.Max(score, scores.TryGetValue(board, out long best) ? best : 0);
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progressValue, Action<bool> callback) {
			progress[achievementID] = progressValue;
			callback(true);
		}

		public static void ShowAchievementsUI() =>
			Host.Out.WriteLine("achievements: " + string.Join(", ", progress.Select(p => p.Key + " " + p.Value)));
	}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		// Social already answers as Play Games does here.
		public static PlayGamesPlatform Activate() => Instance;

		public void ShowLeaderboardUI(string board) =>
			UnityEngine.Host.Out.WriteLine("leaderboard: " + board + " " + (UnityEngine.Social.scores.TryGetValue(board, out long score) ? score : 0));
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		public static bool IsReady(string placementId) => true;

		public static void Show(string placementId, ShowOptions options = null) {
			Host.Out.WriteLine("ad: " + placementId);
			options?.resultCallback?.Invoke(Host.AdResult);
		}
	}
}
