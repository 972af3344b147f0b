// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform, PlayGamesLocalUser): signs
// in a stand-in player, keeps reported achievements and scores in memory and prints them when
// their UI is asked for.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		private readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public static PlayGamesPlatform Instance { get; private set; }

		public ILocalUser localUser { get; } = new PlayGamesLocalUser();

		public static PlayGamesPlatform Activate()
		{
			Instance = new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID] = progress;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = score;
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("Achievements:");
			foreach (KeyValuePair<string, double> a in achievements)
				Console.WriteLine("  " + a.Key + ": " + a.Value);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Console.WriteLine("Leaderboard " + leaderboardId + ": " + (scores.TryGetValue(leaderboardId, out long score) ? score.ToString() : "no score"));
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		public class PlayerStats { }

		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	// Types that the binding fragments name and no code calls.
	public interface TokenClient { }
}

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus { }

	public enum CommonStatusCodes { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public struct EndpointDetails { }
}

namespace GooglePlayGames.Native.Cwrapper
{
	public static class Types { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi.Achievements { }
namespace GooglePlayGames.BasicApi.Quests { }
namespace GooglePlayGames.BasicApi.SavedGame { }
namespace GooglePlayGames.BasicApi.Video { }
namespace GooglePlayGames.OurUtils { }
