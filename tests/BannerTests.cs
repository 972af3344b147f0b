/*
 * Checks the cross-promotion banner against a local CrossServer, which the scene reaches by
 * pointing the HTTP proxy at it. The tests cover the request at start, the image fetched once and
 * then read from the cache folder, the link opened on click, and the banner closing either way.
 * Resume asks again when the saved "banner" time is two hours back, but not right after a banner.
 * With no server the game still plays. The lang parameter follows the UI culture. Every count is
 * read from the console log that Scene captures.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class BannerTests
{
	private const string REQUEST = "CrossServer: GET /cross/?title=aaa&platform=android&lang=en";
	private const string IMAGE = "CrossServer: GET /cross/banner_aaa.png";

	/// <summary>
	/// Splitting on the whole line plus its newline gives one more piece than there are matches, so
	/// a longer line that only begins with the text is not counted.
	/// </summary>
	private static int Count(Scene scene, string line)
	{
		return scene.Log.Split(line + "\n").Length - 1;
	}

	[Fact]
	public void BannerShowsAtStartAndThenFromTheCache()
	{
		using Scene scene = new Scene();
		scene.StartServer();
		scene.Start();
		Assert.Equal(1, Count(scene, REQUEST));
		Assert.Equal(1, Count(scene, IMAGE));
		Assert.Contains("BannerView\n  [Banner]\n  [BannerClose]\n", scene.Screen);
		Assert.NotNull(GameObject.Find("BlackScreen"));
		Assert.True(File.Exists(Path.Combine(Application.temporaryCachePath, "banner_aaa.png")));
		// The banner's scale must equal 640 over 1.1 times the server's image width, compared to
		// four decimal places.
		Assert.Equal(640f / (CrossServer.IMAGE_WIDTH * 1.1f), GameObject.Find("Banner").transform.localScale.x, 4);

		scene.Start();
		Assert.Equal(2, Count(scene, REQUEST));
		// The second start sends a new request, but the image count stays at 1 because the banner
		// now comes from the file written to temporaryCachePath.
		Assert.Equal(1, Count(scene, IMAGE));
		Assert.Contains("BannerView\n  [Banner]\n  [BannerClose]\n", scene.Screen);
	}

	[Fact]
	public void ClickOpensTheLinkAndCloseClosesTheBanner()
	{
		using Scene scene = new Scene();
		scene.StartServer();
		scene.Start();
		scene.Run("click Banner");
		Assert.Contains("OpenURL: http://cross.zensavik.com/cross/link?title=aaa\n", scene.Log);
		Assert.DoesNotContain("BannerView", scene.Screen);
		Assert.Null(GameObject.Find("BlackScreen"));

		scene.Start();
		scene.Run("click BannerClose");
		Assert.DoesNotContain("BannerView", scene.Screen);
		Assert.Equal(1, Count(scene, "OpenURL: http://cross.zensavik.com/cross/link?title=aaa"));
	}

	[Fact]
	public void ResumeAsksAgainOnlyAnHourAfterTheLastBanner()
	{
		using Scene scene = new Scene();
		scene.StartServer();
		scene.Start();
		scene.Run("click BannerClose", "pause", "resume");
		Assert.Equal(1, Count(scene, REQUEST));

		// The "banner" time is written back two hours in the invariant culture, so the next resume
		// is allowed to ask again.
		SecurityPlayerPrefs.SetString("banner", DateTime.UtcNow.AddHours(-2).ToString(CultureInfo.InvariantCulture));
		scene.Run("pause", "resume");
		Assert.Equal(2, Count(scene, REQUEST));
		Assert.Contains("BannerView\n  [Banner]\n", scene.Screen);
	}

	[Fact]
	public void NoAnswerShowsNoBannerAndTheGameGoesOn()
	{
		using Scene scene = new Scene();
		scene.Start();
		Assert.DoesNotContain("BannerView", scene.Screen);
		// No server is started here, so the proxy on the loopback address refuses the connection;
		// the spin must still run and log its result.
		scene.Run("click bt_spin");
		Assert.Contains("Result:", scene.Log);
	}

	[Theory]
	[InlineData("ko-KR", "ko")]
	[InlineData("zh-TW", "tw")]
	[InlineData("nl-NL", "en")]
	public void LangFollowsTheSystemLanguage(string culture, string lang)
	{
		using Scene scene = new Scene();
		CultureInfo ui = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try
		{
			scene.Start();
		}
		finally
		{
			// The UI culture is process-wide, so it is restored in finally so that later tests are
			// not affected; the Theory's nl-NL case expects the fallback "en".
			CultureInfo.CurrentUICulture = ui;
		}
		Assert.Contains("&lang=" + lang + "\n", scene.Log);
	}
}
