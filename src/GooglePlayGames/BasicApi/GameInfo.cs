/*
 * Declares enums for cache-or-network reads and leaderboard queries; each member has an explicit
 * value, and only DataSource starts at zero.
 */
namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork = 0,
		ReadNetworkOnly = 1,
	}

	public enum LeaderboardCollection
	{
		Public = 1,
		Social = 2,
	}

    public enum LeaderboardStart
	{
		TopScores = 1,
		PlayerCentered = 2,
	}

    public enum LeaderboardTimeSpan
	{
		Daily = 1,
		Weekly = 2,
		AllTime = 3,
	}
}
