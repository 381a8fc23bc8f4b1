namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Failure is declared first, so a default PurchaseResolutionType reads as Failure rather than
    /// Success.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <Summary>
        /// A Failure status.
        /// </Summary>
        Failure,

        /// <Summary>
        /// A Success status.
        /// </Summary>
        Success,

        /// <Summary>
        /// A Cancelled status.
        /// </Summary>
        Cancelled,

        /// <Summary>
        /// An Invalid Product status.
        /// </Summary>
        InvalidProduct,
    }
}
