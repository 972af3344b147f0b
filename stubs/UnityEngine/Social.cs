// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): it hands each
// call to the active platform, which Play Games' Activate() sets.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);

		void ShowAchievementsUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser => Active.localUser;

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);

		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}
