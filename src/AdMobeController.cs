/*
 * Shows an interstitial ad only when the client reports one loaded: the first call creates the
 * client and requests a load, and each ad shown at once requests the next.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public static class AdMobeController
{
    static IGoogleMobileAdsInterstitialClient interstitial;

    public static void ShowInterstitial()
    {
        if (interstitial == null)
        {
            interstitial = new InterstitialClient();
            // Google's sample unit: the app's own is not here.
            interstitial.CreateInterstitialAd("ca-app-pub-3940256099942544/1033173712");
            interstitial.LoadAd(new AdRequest());
        }
        if (interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
            interstitial.LoadAd(new AdRequest());
        }
    }
}
