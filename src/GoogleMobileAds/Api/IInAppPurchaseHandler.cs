using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Client must create a class which implements this and returns it via
    /// DfpInterstitialAd.SetInAppPurchaseHandler(Client) which must be called before
    /// calling DfpInterstitialAd.LoadAd.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called when an In-App Purchase was invoked and completed successfully.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Called to check if the In-App Purchase should go ahead.
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Returns the Android Public Key from the Developer Console.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
