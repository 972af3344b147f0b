/*
 * Checks the free-credits popup and the rewards behind it, driving the game through clicks, waits
 * and messages sent to the object named GameObject. Reward times live in SecurityPlayerPrefs as
 * UTC strings written in the invariant culture, so a test makes a reward due by writing a past
 * time under its key. The hourly reward pays 50, the daily 250 and a finished video 20, each once
 * before its countdown starts again. Skipped or failed videos and early requests pay nothing.
 * Purchase and restore results decide whether interstitials keep showing.
 */
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class FreeCreditsTests
{
	/// <summary>
	/// A time one minute in the past makes the reward under that key ("hourly" or "daily") payable
	/// at the next start.
	/// </summary>
	private static void Due(string reward)
	{
		SecurityPlayerPrefs.SetString(reward, DateTime.UtcNow.AddMinutes(-1).ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// Delivers the message the way a platform callback would, without going through any button.
	/// </summary>
	private static void Send(string message, object value = null)
	{
		GameObject.Find("GameObject").SendMessage(message, value);
	}

	/// <summary>
	/// This is the alpha of the first child image under bt_free; the tests read 0 as the blink
	/// being off.
	/// </summary>
	private static float BlinkAlpha()
	{
		return Host.Find("bt_free").transform.GetChild(0).GetComponent<Image>().color.a;
	}

	[Fact]
	public void PopupShowsTheCreditAndAnInterstitialAndCloses()
	{
		using Scene scene = new Scene();
		scene.Start();
		scene.Run("click bt_free");
		Assert.Equal("300", scene.Shown("FreeView", "CURRENT CREDITS"));
		Assert.Contains("InterstitialAd.Show: ", scene.Log);
		// On a fresh start the hourly countdown begins just under ten minutes and the daily one
		// just under an hour; only a prefix is matched, so a few seconds may pass.
		Assert.Contains("  [HourlyObject] (off)\n  \"00:09:5", scene.Screen);
		Assert.Contains("  [DailyObject] (off)\n  \"00:59:5", scene.Screen);
		Assert.Contains("  [RewardAds]\n", scene.Screen);

		scene.Run("click FreeView bt_close");
		Assert.DoesNotContain("FreeView", scene.Screen);
	}

	[Theory]
	[InlineData("hourly", "HourlyObject", "350", "00:59:5")]
	[InlineData("daily", "DailyObject", "550", "23:59:5")]
	public void DueRewardPaysOnceAndCountsDownToTheNext(string reward, string button, string credit, string countdown)
	{
		using Scene scene = new Scene();
		Due(reward);
		scene.Start();
		// The second click must pay nothing: 300 + 50 = 350 for hourly and 300 + 250 = 550 for
		// daily. The countdown then restarts at about an hour or a day.
		scene.Run("click bt_free", "click " + button, "click " + button);
		Assert.Equal(credit, scene.Shown("GameView", "CREDITS"));
		Assert.Equal(credit, scene.Shown("FreeView", "CURRENT CREDITS"));
		Assert.Equal(credit, SecurityPlayerPrefs.GetInt("Credit", 0).ToString());
		Assert.Contains("  [" + button + "] (off)\n  \"" + countdown, scene.Screen);
	}

	[Fact]
	public void RewardTimesSavedInOneRegionLoadInAnother()
	{
		using Scene scene = new Scene();
		CultureInfo culture = CultureInfo.CurrentCulture;
		try
		{
			// The game first saves its reward times under en-US and then reloads them under de-DE.
			// The hourly countdown must still read just under ten minutes, which only holds if the
			// saved time is read back unchanged.
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			scene.Start();
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			scene.Start();
			scene.Run("click bt_free");
			Assert.Contains("  [HourlyObject] (off)\n  \"00:09:5", scene.Screen);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void RewardsBeforeTheyAreDuePayNothing()
	{
		using Scene scene = new Scene();
		scene.Start();
		// Neither reward has come due on a fresh start, so both messages leave the credit at 300.
		Send("getHourly");
		Send("getDaily");
		Assert.Equal("300", scene.Shown("GameView", "CREDITS"));
	}

	[Fact]
	public void VideoRewardPaysTwentyOnceThenWaits()
	{
		using Scene scene = new Scene();
		scene.Start();
		// Only one video is shown: 300 + 20 = 320, and RewardAds then turns off with a countdown
		// of just under five minutes.
		scene.Run("click bt_free", "click RewardAds", "click RewardAds");
		Assert.Equal(1, scene.Log.Split("Advertisement.Show: rewardedVideo").Length - 1);
		Assert.Equal("320", scene.Shown("FreeView", "CURRENT CREDITS"));
		Assert.Contains("  [RewardAds] (off)\n  \"Next ad in 04:5", scene.Screen);
	}

	[Fact]
	public void SkippedOrFailedVideosPayNothing()
	{
		using Scene scene = new Scene();
		scene.Start();
		// Only a finished video pays. Skipped pays silently, while Failed also logs a message.
		Send("HandleShowResult", ShowResult.Skipped);
		Send("HandleShowResult", ShowResult.Failed);
		Assert.Equal("300", scene.Shown("GameView", "CREDITS"));
		Assert.Contains("The ad failed to be shown.", scene.Log);
	}

	[Fact]
	public void CountdownTurnsTheRewardOnAndTheFreeButtonBlinksOnlyWhileOneIsDue()
	{
		using Scene scene = new Scene();
		// Hourly comes due in two seconds. The video is pushed five minutes ahead, so until then
		// no reward is due and the blink should stay dark.
		SecurityPlayerPrefs.SetString("hourly", DateTime.UtcNow.AddSeconds(2).ToString(CultureInfo.InvariantCulture));
		SecurityPlayerPrefs.SetString("ad", DateTime.UtcNow.AddMinutes(5).ToString(CultureInfo.InvariantCulture));
		scene.Start();
		scene.Run("click bt_free", "wait 1");
		Assert.Contains("  [HourlyObject] (off)\n  \"00:00:0", scene.Screen);
		Assert.Equal(0f, BlinkAlpha());

		// Reward times follow the real clock (DateTime.UtcNow), not the Host's simulated waits, so
		// the test really sleeps past the two seconds.
		Thread.Sleep(2100);
		scene.Run("wait 0.3");
		Assert.Contains("  [HourlyObject]\n  \"Get 50 Credits\"", scene.Screen);
		Assert.NotEqual(0f, BlinkAlpha());
	}

	[Fact]
	public void PointerDownPausesTheBlinkAndPointerUpResumesIt()
	{
		using Scene scene = new Scene();
		scene.Start();
		Blink blink = Host.Find("bt_free").GetComponent<Blink>();
		// The handlers are called directly with null event data; while the pointer is down, the
		// alpha stays 0.
		blink.OnPointerDown(null);
		Host.Wait(0.3f);
		Assert.Equal(0f, BlinkAlpha());
		blink.OnPointerUp(null);
		Host.Wait(0.3f);
		Assert.NotEqual(0f, BlinkAlpha());
	}

	[Fact]
	public void FailedOrCancelledPurchasesKeepTheAds()
	{
		using Scene scene = new Scene();
		scene.Start();
		// The strings "faileIAP" and "cancelIAP" are sent exactly as they stand, and neither may
		// set isNoAD.
		Send("ResultBuyItem", "faileIAP");
		Send("ResultBuyItem", "cancelIAP");
		// A restore for a different product id logs "Restore failed." and keeps the ads.
		Send("ResultRestoreItem", "another.product");
		scene.Run("click bt_free");
		Assert.Contains("InterstitialAd.Show: ", scene.Log);
		Assert.Contains("Restore failed.", scene.Log);
		Assert.Equal("none", SecurityPlayerPrefs.GetString("isNoAD", "none"));
	}

	[Theory]
	[InlineData("ResultBuyItem", "purchased")]
	[InlineData("ResultRestoreItem", "com.midalio.aaa.iap.noad")]
	public void PaidOrRestoredNoAdTurnsTheAdsOff(string message, string result)
	{
		using Scene scene = new Scene();
		scene.Start();
		Send(message, result);
		// Both the free popup and the settings popup would show an interstitial, so no
		// "InterstitialAd.Show" line means ads are off.
		scene.Run("click bt_free", "click FreeView bt_close", "click bt_setting");
		Assert.DoesNotContain("InterstitialAd.Show: ", scene.Log);
		Assert.Equal("True", SecurityPlayerPrefs.GetString("isNoAD", "none"));
	}
}
