using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// IsLoaded lets callers check for a loaded ad before ShowInterstitial.
  /// </summary>
  internal interface IGoogleMobileAdsInterstitialClient {
    // Create an interstitial ad.
    void CreateInterstitialAd(string adUnitId);

    // Loads the interstitial base ad.
    void LoadAd(AdRequest request);

    // Checks if the interstitial ad has loaded.
    bool IsLoaded();

    // Shows the interstitial base ad.
    void ShowInterstitial();

    // Destroys the interstitial base ad.
    void DestroyInterstitial();
  }
}
