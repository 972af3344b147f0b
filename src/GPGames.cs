using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Ids are compile-time constants, so callers in other assemblies keep the old value until rebuilt.
/// </summary>
public static class GPGames {
	// Social
	public const string	achievement_triple_aa_bar = "ACHIEVEMENT_ID_TRIPLE_AA_BAR";
	public const string leaderboard_total_wins = "LEADERBOARD_ID_TOTAL_WINS";
	
	public const string achievement_triple_aaa_bar = "ACHIEVEMENT_ID_TRIPLE_AAA_BAR";
	public const string achievement_triple_big_a = "ACHIEVEMENT_ID_TRIPLE_BIG_A";
	public const string achievement_triple_a_bar = "ACHIEVEMENT_ID_TRIPLE_A_BAR";
	public const string achievement_super_triple = "ACHIEVEMENT_ID_SUPER_TRIPLE";
	
}
