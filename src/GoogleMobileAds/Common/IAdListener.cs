namespace GoogleMobileAds.Common {
  /// <summary>
  /// FireAdClosing comes before FireAdClosed, as the comments below describe.
  /// </summary>
  internal interface IAdListener {
    // Called when an ad is received.
    void FireAdLoaded();

    // Called when an ad request failed.
    void FireAdFailedToLoad(string message);

    // Called when a full screen view has been presented.
    void FireAdOpened();

    // Called when the user closing full screen view.
    void FireAdClosing();

    // Called when the full screen view is dismissed.
    void FireAdClosed();

    // Called before the app exits behind an interstitial ad.
    void FireAdLeftApplication();
  }
}
