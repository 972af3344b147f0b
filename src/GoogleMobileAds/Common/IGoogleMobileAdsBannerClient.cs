// IGoogleMobileAdsBannerClient.cs
//
// This interface is to enforce a consistent API across the
// native platforms and in the editor, to allow for seemless
// integration between the platforms.

using UnityEngine;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// Internal, so only code in this assembly can implement or call these banner members.
  /// </summary>
  internal interface IGoogleMobileAdsBannerClient {

    void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
        GoogleMobileAds.Api.AdPosition position);

    void LoadAd(GoogleMobileAds.Api.AdRequest request);

    void ShowBannerView();

    void HideBannerView();

    void DestroyBannerView();
  }
}
