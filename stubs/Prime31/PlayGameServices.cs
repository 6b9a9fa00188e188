// Stand-in for the Google Play Games plug-in: logs each call; sign-in succeeds at once.
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;

		public static bool isSignedIn()
		{
			return signedIn;
		}

		/// <summary>
		/// Signs in at once; the Prime31 plug-in signs in asynchronously and can fail.
		/// </summary>
		public static void authenticate()
		{
			Debug.Log("PlayGameServices.authenticate()");
			signedIn = true;
		}

		public static void signOut()
		{
			Debug.Log("PlayGameServices.signOut()");
			signedIn = false;
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			Debug.Log("PlayGameServices.unlockAchievement(" + achievementId + ", " + showsCompletionNotification + ")");
		}

		public static void submitScore(string leaderboardId, long score, string tag)
		{
			Debug.Log("PlayGameServices.submitScore(" + leaderboardId + ", " + score + ", " + tag + ")");
		}

		public static void showAchievements()
		{
			Debug.Log("PlayGameServices.showAchievements()");
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Debug.Log("PlayGameServices.showLeaderboard(" + leaderboardId + ")");
		}
	}
}
