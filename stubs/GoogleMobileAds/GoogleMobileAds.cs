// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): an interstitial that loads at once and
// prints when shown; AdSize is declared only.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize { }

	public class InterstitialAd
	{
		private readonly string adUnitId;
		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) => loaded = true;

		public bool IsLoaded() => loaded;

		public void Show()
		{
			Console.WriteLine("InterstitialAd.Show: " + adUnitId);
			loaded = false;
		}
	}
}
