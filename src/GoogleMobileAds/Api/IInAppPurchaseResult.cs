namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies IInAppPurchaseResult create methods and operations.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Client must call this when client is done with Finishing the purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Returns the product id associated with the purchase.
        /// </summary>
        string ProductId { get; }
    }
}
