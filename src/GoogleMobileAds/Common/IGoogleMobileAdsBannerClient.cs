using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// CreateBannerView sets the ad unit, size and position. The other calls act on that banner.
  /// </summary>
  internal interface IGoogleMobileAdsBannerClient {
    // Create a banner ad.
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    // Loads a banner ad.
    void LoadAd(AdRequest request);

    // Shows the banner base ad.
    void ShowBannerView();

    // Hides the banner base ad.
    void HideBannerView();

    // Destroys the banner base ad.
    void DestroyBannerView();
  }
}
