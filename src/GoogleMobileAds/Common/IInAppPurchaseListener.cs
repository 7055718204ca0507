using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// IInAppPurchaseListener listens for IInAppPurchaseHandler method invocations from the native library.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Invokes the FireOnInAppPurchaseFinished on the IInAppPurchaseHandler object registered via the
        /// DfpIntersitialAd.SetInAppPurchaseHandler(handler);
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Invokes the FireOnInAppPurchaseVerify on the IInAppPurchaseHandler object registered via the
        /// DfpIntersitialAd.SetInAppPurchaseHandler(handler);
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}
