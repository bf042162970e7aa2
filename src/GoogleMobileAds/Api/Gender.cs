namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumeration describing the user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The gender is not specified.
        /// </summary>
        Unknown,

        /// <summary>
        /// The user is male.
        /// </summary>
        Male,

        /// <summary>
        /// The user is female.
        /// </summary>
        Female
    }
}
