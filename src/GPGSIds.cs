/*
 * Gathers achievement and leaderboard identifier strings into named constants, so other code
 * refers to each one by a field of this static class instead of repeating the literal.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

public static class GPGSIds {
	// Social
	public const string	achievement_triple_aa_bar = "ACHIEVEMENT_ID_TRIPLE_AA_BAR";
	/// <summary>
	/// Each value is const, so it is compiled into the code that uses it; changing a value means
	/// rebuilding that code as well as this class.
	/// </summary>
	public const string leaderboard_total_wins = "LEADERBOARD_ID_TOTAL_WINS";
	
	public const string achievement_triple_aaa_bar = "ACHIEVEMENT_ID_TRIPLE_AAA_BAR";
	public const string achievement_triple_big_a = "ACHIEVEMENT_ID_TRIPLE_BIG_A";
	public const string achievement_triple_a_bar = "ACHIEVEMENT_ID_TRIPLE_A_BAR";
	public const string achievement_super_triple = "ACHIEVEMENT_ID_SUPER_TRIPLE";

	public const string achievement_5000_win = "ACHIEVEMENT_ID_5000_WIN";
	public const string achievement_super_triple_aaa = "ACHIEVEMENT_ID_SUPER_TRIPLE_AAA";
	public const string achievement_triple_aaa = "ACHIEVEMENT_ID_TRIPLE_AAA";
	public const string achievement_awesome = "ACHIEVEMENT_ID_AWESOME";
	public const string achievement_totally_amazing = "ACHIEVEMENT_ID_TOTALLY_AMAZING";
	public const string leaderboard_winnings_total = "LEADERBOARD_ID_WINNINGS_TOTAL";
	
}
