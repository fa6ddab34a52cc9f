// Stand-in for the Unity engine's Social API and for Google Play Games behind it (not the
// service itself): Activate makes it the active platform, sign-in always succeeds, and the
// leaderboard keeps the best score reported per board, in a file when the host names one.
using System;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public static class Social {

		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback){
			Active.ReportScore(score, board, callback);
		}

		public static void ShowLeaderboardUI(){
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}

	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ILeaderboard {
		IScore localUserScore { get; }
	}

	public interface IScore {
		long value { get; }
	}
}

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {

		public static bool DebugLogEnabled;
		static readonly UnityEngine.SavedNumbers boards = new UnityEngine.SavedNumbers();
		bool signedIn;

		/// <summary>Keeps the boards in that file (null: in memory).</summary>
		public static void UseFile(string path){
			boards.UseFile(path);
		}

		public static void Activate(){
			UnityEngine.Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback){
			signedIn = true;
			Log("signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback){
			if (score > boards.Get(board)) {
				boards.Set(board, score);
			}
			Log("score " + score + " reported to " + board);
			callback(true);
		}

		public void ShowLeaderboardUI(){
			Console.WriteLine("[leaderboard] " + (boards.all.Any() ? string.Join(", ", boards.all.Select(b => b.Key + ": " + b.Value)) : "empty"));
		}

		void Log(string message){
			if (DebugLogEnabled) {
				Console.WriteLine("[play games] " + message);
			}
		}
	}
}
