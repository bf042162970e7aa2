namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native Ad Types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native Custom Template Ad, also known as Native Express.
        /// </summary>
        CustomTemplate
    }
}
