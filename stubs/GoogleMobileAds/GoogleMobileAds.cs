// Stand-in for the Google Mobile Ads plug-in and its ad network, which are not rebuilt here: an
// interstitial loads at once, with no network, and showing it writes one line.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api {
  public class AdRequest {
  }

  public class AdSize {
  }
}

namespace GoogleMobileAds.Common {
  internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {
    string adUnitId;
    bool loaded;

    public void CreateInterstitialAd(string adUnitId) {
      this.adUnitId = adUnitId;
    }

    public void LoadAd(AdRequest request) {
      loaded = true;
    }

    public bool IsLoaded() {
      return loaded;
    }

    public void ShowInterstitial() {
      Console.WriteLine("interstitial " + adUnitId + " shown");
      loaded = false;
    }

    public void DestroyInterstitial() {
      loaded = false;
    }
  }
}
