using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for providing methods to communicate to the GoogleMobileAdsInterstitial
    /// object in the native library.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Calls the native library to create a new interstitial.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Calls the native library to load an ad to the interstitial.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Queries the interstitial for whether an ad has loaded successfully.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows an interstitial that has been loaded.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets the in-app purchase method handlers which are called by Native side.
        /// NOTE: This must be called before performing LoadAd and ShowInterstitial and only called once.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
