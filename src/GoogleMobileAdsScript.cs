using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests an interstitial at start; ShowInterstitial shows it once loaded and requests the next.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour {
	const string INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";

	private InterstitialAd interstitial;

	void Start () {
		RequestInterstitial();
	}

	private void RequestInterstitial() {
		interstitial = new InterstitialAd(INTERSTITIAL_ID);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial() {
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			RequestInterstitial();
		}
	}
}
