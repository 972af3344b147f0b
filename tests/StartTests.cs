/*
 * Checks a fresh start: authentication is logged, the credit is 300, the bet 1 and the winnings 0,
 * and no popup is open.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void StartShowsTheGameViewWithThePopupsOffScreen()
	{
		using Scene scene = new Scene();
		scene.Start();

		Assert.Contains("HandleAuthenticated: True", scene.Log);
		Assert.Contains("Credit: 300", scene.Log);
		Assert.Equal("300", scene.Shown("GameView", "CREDITS"));
		Assert.Equal("1", scene.Shown("GameView", "BET"));
		Assert.Equal("0", scene.Shown("GameView", "WINNINGS"));
		foreach (string button in new[] { "bt_setting", "bt_spin", "bt_betmax", "bt_betone", "bt_leader", "bt_free" })
			Assert.Contains("  [" + button + "]\n", scene.Screen);
		Assert.DoesNotContain("FreeView", scene.Screen);
		Assert.DoesNotContain("InfoView", scene.Screen);
	}
}
