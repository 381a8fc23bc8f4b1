namespace GoogleMobileAds.Api
{
    /// <Summary>
    /// Represents an a ICustomInAppPurchase
    /// </Summary>
    public interface ICustomInAppPurchase
    {
        /// <Summary>
        /// Gets the product ID of the purchase.
        /// </Summary>
        /// <value>The product ID.</value>
        string ProductId { get; }

        /// <Summary>
        /// Records the resolution of the purchase.
        /// </Summary>
        /// <param name="resolution">The status of the purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
