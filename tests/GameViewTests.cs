/*
 * Checks the main slot view: spins under a seeded Random, the bet buttons, the credit, bet and
 * winnings labels, and what is saved to SecurityPlayerPrefs. It also checks the effect overlays on
 * reels and items, and the rows an adjusted reel reports. The pay rules are exercised by calling
 * Game's private getWin through reflection and reading its private result fields, so the test does
 * not depend on the random stops.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameViewTests
{
	// With this seed the first spin at bet 1 stops at (1,2,2): a triple AAA, 80 x 3.
	private const int WINNING_SEED = 2859;

	/// <summary>
	/// Returns the name of the object in items[1] of the reel. After a spin it is compared with the
	/// stop saved in the "Reel" pref.
	/// </summary>
	private static string PaylineItem(int reel)
	{
		return ((GameObject)GameObject.Find("Reel_" + reel).GetComponent<Reel>().items[1]).name;
	}

	[Fact]
	public void SpinStopsTheReelsCountsUpTheWinAndSavesIt()
	{
		using Scene scene = new Scene();
		scene.Start(WINNING_SEED);
		scene.Run("click bt_spin");
		// The bet of 1 is taken as soon as the spin starts: 300 - 1 = 299.
		Assert.Contains("Result: (1,2,2) Win Type : (1,1,1) Adjust: (0,0,0) Win: 240", scene.Log);
		Assert.Equal("299", scene.Shown("GameView", "CREDITS"));

		// Four seconds in, the winnings label shows 240, an "effect" object exists, and
		// ReelCover_0 holds one overlay child.
		scene.Run("wait 4");
		Assert.Equal("240", scene.Shown("GameView", "WINNINGS"));
		Assert.NotNull(GameObject.Find("effect"));
		Assert.Equal(1, GameObject.Find("ReelCover_0").transform.childCount);

		// Twelve seconds later the win has been added, 299 + 240 = 539, and the effect and the
		// overlay are gone; the credit, total winnings and spin count are saved.
		scene.Run("wait 12");
		Assert.Equal("539", scene.Shown("GameView", "CREDITS"));
		Assert.Null(GameObject.Find("effect"));
		Assert.Equal(0, GameObject.Find("ReelCover_0").transform.childCount);
		Assert.Equal(539, SecurityPlayerPrefs.GetInt("Credit", 0));
		Assert.Equal(240, SecurityPlayerPrefs.GetInt("WinAll", 0));
		Assert.Equal(1, SecurityPlayerPrefs.GetInt("SpinCount", 0));
		// The "Reel" pref holds the three stops joined by '|'; each one must match the item name
		// "Reel_<reel>_<stop>" on the payline.
		string[] stops = SecurityPlayerPrefs.GetString("Reel", "").Split('|');
		for (int i = 0; i < 3; i++)
			Assert.Equal("Reel_" + i + "_" + stops[i], PaylineItem(i));

		// Once the win has finished, a new spin is accepted, so the log holds two results.
		scene.Run("click bt_spin");
		Assert.Equal(2, scene.Log.Split("Result:").Length - 1);
	}

	[Fact]
	public void BetOneCyclesTheBetButNotWhileSpinning()
	{
		using Scene scene = new Scene();
		scene.Start();
		// Each click raises the bet by one, wrapping from 3 back to 1.
		foreach (string bet in new[] { "2", "3", "1" })
		{
			scene.Run("click bt_betone");
			Assert.Equal(bet, scene.Shown("GameView", "BET"));
		}
		// While the reels spin, bet one is ignored and the bet stays at 1.
		scene.Run("click bt_spin", "click bt_betone");
		Assert.Equal("1", scene.Shown("GameView", "BET"));
	}

	[Fact]
	public void BetMaxBetsThreeAndSpinsButNothingWithoutCredit()
	{
		using Scene scene = new Scene();
		scene.Start();
		scene.Run("click bt_betmax");
		Assert.Equal("3", scene.Shown("GameView", "BET"));
		// Bet max sets the bet to 3 and spins at once: 300 - 3 = 297.
		Assert.Equal("297", scene.Shown("GameView", "CREDITS"));
		Assert.Contains("Result:", scene.Log);

		SecurityPlayerPrefs.SetInt("Credit", 0);
		// The log keeps its text across Start calls in one Scene, so the count of 1 below means no
		// second spin ran.
		scene.Start();
		scene.Run("click bt_betmax");
		// With a credit of 0, bet max neither raises the bet nor spins.
		Assert.Equal("1", scene.Shown("GameView", "BET"));
		Assert.Equal(1, scene.Log.Split("Result:").Length - 1);
	}

	[Fact]
	public void SpinIsRefusedWhenTheCreditIsBelowTheBet()
	{
		using Scene scene = new Scene();
		// The saved credit of 2 is below the saved bet of 3, so the spin is refused and nothing is
		// taken.
		SecurityPlayerPrefs.SetInt("Credit", 2);
		SecurityPlayerPrefs.SetInt("Bet", 3);
		scene.Start();
		scene.Run("click bt_spin");
		Assert.DoesNotContain("Result:", scene.Log);
		Assert.Equal("2", scene.Shown("GameView", "CREDITS"));
	}

	[Fact]
	public void RestartKeepsCreditBetAndReelsAndCountsThePlay()
	{
		using Scene scene = new Scene();
		scene.Start(WINNING_SEED);
		// Twenty-five seconds is enough for the bet-max spin and its win to finish before the
		// scene restarts.
		scene.Run("click bt_betmax", "wait 25");
		string[] stops = Enumerable.Range(0, 3).Select(PaylineItem).ToArray();

		scene.Start();
		// 297 plus the win gives 1017, which the label shows with a group separator.
		Assert.Equal("1,017", scene.Shown("GameView", "CREDITS"));
		Assert.Equal("3", scene.Shown("GameView", "BET"));
		Assert.Equal(stops, Enumerable.Range(0, 3).Select(PaylineItem).ToArray());
		// After two starts on the same prefs file, the play count reads 1.
		Assert.Equal(1, SecurityPlayerPrefs.GetInt("PlayCount", -1));
	}

	[Fact]
	public void SoundButtonsSwitchTheSoundAndBothSprites()
	{
		using Scene scene = new Scene();
		scene.Start();
		scene.Run("click soundButton");
		Assert.Equal("False", SecurityPlayerPrefs.GetString("isSound", ""));
		foreach (string name in new[] { "soundButton", "soundButton_inner" })
			Assert.Equal("Images/Main/bt_sound_off", GameObject.Find(name).GetComponent<Image>().sprite.name);

		// The copy of the sound button inside the settings popup switches the sound back on and
		// updates the main button's sprite too.
		scene.Run("click bt_setting", "click soundButton_inner");
		Assert.Equal("True", SecurityPlayerPrefs.GetString("isSound", ""));
		Assert.Equal("Images/Main/bt_sound_on", GameObject.Find("soundButton").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void EffectsRemoveTheirOwnOverlayAndKeepOtherChildren()
	{
		using Scene scene = new Scene();
		GameObject cover = new GameObject("ReelCover");
		Effect effect = cover.AddComponent<Effect>();
		// The "frame" child belongs to the cover, not to the effect, and must survive stopEffect.
		new GameObject("frame").transform.SetParent(cover.transform, false);
		effect.runEffect("Images/reel_cover_on");
		effect.stopEffect();
		Assert.Equal(new[] { "frame" }, Children(cover));

		GameObject item = new GameObject("Reel_0_1");
		new GameObject("frame").transform.SetParent(item.transform, false);
		item.AddComponent<Item>().runEffect();
		item.GetComponent<Item>().stopEffect();
		// Calling stopEffect a second time must not remove "frame" or fail; the frame step is run
		// before the children are checked.
		item.GetComponent<Item>().stopEffect();
		Host.Frame();
		Assert.Equal(new[] { "frame" }, Children(item));
	}

	private static string[] Children(GameObject parent)
	{
		// Returns the child names in transform order.
		return Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).name).ToArray();
	}

	// Takes the reel's messages in place of Game, and counts the rows to the stop as the reel's
	// stop check does, from items[1].
	private class ReelListener : MonoBehaviour
	{
		public Reel reel;
		public int broke = -1, rows = -1;

		void onReelBroke(int value)
		{
			broke = value;
			// Example: if items[1] has index 7, then (5 - 7 + 10) % 10 = 8 rows; an index of 5
			// gives 0. Adding 10 keeps the left side from going negative.
			rows = (5 - ((GameObject)reel.items[1]).GetComponent<Item>().GetIndex() + 10) % 10;
		}
	}

	[Fact]
	public void AdjustedReelReportsTheRowsThatItsStopCheckCounts()
	{
		using Scene scene = new Scene();
		// The name "GameObject" is what lets the reel's messages reach the listener.
		ReelListener listener = new GameObject("GameObject").AddComponent<ReelListener>();
		listener.reel = new GameObject("Reel_0").AddComponent<Reel>();
		listener.reel.initReel(0, new[] { 1, 2, 3, 4, 5, 6, 1, 2, 3, 4 });
		// The reel enters adjust mode with 1 and spins for a second before the stop at index 5 is
		// requested; the reported value must be ten times the rows the listener counts.
		listener.reel.startAdjust(1);
		Host.Wait(1f);
		listener.reel.spinReel(0f);
		listener.reel.stopReel(0.5f, 5);
		Host.Wait(1f);
		Assert.Equal(listener.rows * 10, listener.broke);
	}

	/// <summary>
	/// Some sample rows: a triple 1 pays 1000, 2500 and 5000 at bets 1 to 3, while a triple 2 at
	/// bet 2 pays 160. reel_win marks with 1 the reels that count toward the win, so "1,0,1" means
	/// the middle reel does not count, and a zero win has type 0 and marks none.
	/// </summary>
	[Theory]
	[InlineData(new[] { 1, 1, 1 }, 1, 1000, 1, "1,1,1")]
	[InlineData(new[] { 1, 1, 1 }, 2, 2500, 1, "1,1,1")]
	[InlineData(new[] { 1, 1, 1 }, 3, 5000, 1, "1,1,1")]
	[InlineData(new[] { 1, 1, 2 }, 1, 720, 2, "1,1,1")]
	[InlineData(new[] { 4, 1, 1 }, 2, 450, 4, "1,1,1")]
	[InlineData(new[] { 1, 0, 1 }, 1, 0, 0, "0,0,0")]
	[InlineData(new[] { 1, 5, 5 }, 1, 30, 5, "1,1,1")]
	[InlineData(new[] { 3, 1, 4 }, 2, 30, 7, "1,1,1")]
	[InlineData(new[] { 6, 0, 1 }, 1, 6, 6, "1,0,1")]
	[InlineData(new[] { 1, 2, 6 }, 1, 6, 6, "1,0,1")]
	[InlineData(new[] { 2, 2, 2 }, 2, 160, 2, "1,1,1")]
	[InlineData(new[] { 3, 3, 3 }, 1, 40, 3, "1,1,1")]
	[InlineData(new[] { 4, 4, 4 }, 1, 25, 4, "1,1,1")]
	[InlineData(new[] { 5, 5, 5 }, 1, 10, 5, "1,1,1")]
	[InlineData(new[] { 6, 6, 6 }, 3, 30, 6, "1,1,1")]
	[InlineData(new[] { 5, 3, 4 }, 1, 5, 7, "1,1,1")]
	[InlineData(new[] { 6, 2, 6 }, 2, 10, 6, "1,0,1")]
	[InlineData(new[] { 0, 6, 3 }, 3, 6, 6, "0,1,0")]
	[InlineData(new[] { 2, 3, 0 }, 1, 0, 0, "0,0,0")]
	public void WinRules(int[] items, int bet, int win, int winType, string reelWin)
	{
		Game game = new Game();
		// Passing the parameter types picks the private getWin(int[], int) overload, which sets
		// the fields read below.
		typeof(Game).GetMethod("getWin", BindingFlags.Instance | BindingFlags.NonPublic, new[] { typeof(int[]), typeof(int) })
			.Invoke(game, new object[] { items, bet });

		Assert.Equal(win, Field<int>(game, "win"));
		Assert.Equal(winType, Field<int>(game, "win_type"));
		Assert.Equal(reelWin, string.Join(",", Field<int[]>(game, "reel_win")));
	}

	private static T Field<T>(Game game, string name)
	{
		// If a field is renamed, GetField returns null and GetValue then throws, so the test fails
		// instead of reading a wrong value.
		return (T)typeof(Game).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
	}
}
