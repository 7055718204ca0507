using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// IAdListener is a listener that listens to the BannerView ad events and interstitial ad 
    /// events from the native library.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Invoked when an ad is loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Invoked when an ad fails to load.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Invoked when an ad is opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Invoked when an ad is closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Invoked when an ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Invoked when the user is about to leave the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
