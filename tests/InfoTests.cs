/*
 * Checks the settings popup: it shows an interstitial and closes, and it reports the achievements
 * and the leaderboard total after a winning spin. It also covers the store link from Write Review
 * and the answer of the confirm view.
 */
using UnityEngine;
using Xunit;

public class InfoTests
{
	private static Scene AfterAWinningSpin()
	{
		// The caller disposes of the returned scene. Seed 2859 makes the first spin win 240, and
		// fifteen seconds let that win finish.
		Scene scene = new Scene();
		scene.Start(2859);
		scene.Run("click bt_spin", "wait 15");
		return scene;
	}

	[Fact]
	public void PopupShowsAnInterstitialAndCloses()
	{
		using Scene scene = new Scene();
		scene.Start();
		scene.Run("click bt_setting");
		Assert.Contains("InfoView\n", scene.Screen);
		Assert.Contains("InterstitialAd.Show: ", scene.Log);
		scene.Run("click InfoView bt_close");
		Assert.DoesNotContain("InfoView", scene.Screen);
	}

	[Fact]
	public void AchievementsListWhatTheSpinsReported()
	{
		using Scene scene = AfterAWinningSpin();
		scene.Run("click bt_setting", "click Achievements");
		Assert.Contains("Achievements:\n  " + GPGSIds.achievement_super_triple_aaa + ": 100\n", scene.Log);
	}

	[Fact]
	public void LeaderboardFromBothButtonsShowsTheWinningsTotal()
	{
		using Scene scene = AfterAWinningSpin();
		scene.Run("click bt_leader", "click bt_setting", "click Leaderboard");
		// Splitting on the line gives three pieces, so it was logged twice, once from bt_leader
		// and once from the popup's Leaderboard button.
		Assert.Equal(3, scene.Log.Split("Leaderboard " + GPGSIds.leaderboard_winnings_total + ": 240\n").Length);
	}

	[Fact]
	public void WriteReviewOpensTheStore()
	{
		using Scene scene = new Scene();
		scene.Start();
		scene.Run("click bt_setting", "click Write Review");
		Assert.Contains("OpenURL: market://details?id=com.fenvonix.aaa", scene.Log);
	}

	[Fact]
	public void ConfirmViewOpensTheReviewOnlyForReview()
	{
		using Scene scene = new Scene();
		scene.Start();
		// "Later" opens nothing, while "Review" opens the store and saves isReview as "True".
		GameObject.Find("GameObject").SendMessage("ResultConfirmView", "Later");
		Assert.DoesNotContain("OpenURL", scene.Log);
		GameObject.Find("GameObject").SendMessage("ResultConfirmView", "Review");
		Assert.Contains("OpenURL: market://details?id=com.fenvonix.aaa", scene.Log);
		Assert.Equal("True", SecurityPlayerPrefs.GetString("isReview", ""));
	}
}
