namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Contains information about a successful authentication attempt of the SBC service
    /// and the details about the authenticated user.
    /// </summary>
    public sealed class SbcLoginResult
    {
        /// <summary>
        /// Gets or sets the unique identifier of the authenticated user.
        /// </summary>
        public int UserId { get; set; }
        /// <summary>
        /// Gets or sets the unique identifier of the credential used in the authentication attempt.
        /// </summary>
        public int CredentialId { get; set; }
        /// <summary>
        /// Gets or sets the username that was used to complete the authentication, a human readable identifier.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// Gets or sets the full name of the user, if such information has been provided during
        /// the registration process.
        /// </summary>
        public string UserDisplayName { get; set; }
        /// <summary>
        /// Gets or sets the privileges this user has in the system (what they are allowed to do).
        /// </summary>
        public UserPrivileges Privileges { get; set; }
        /// <summary>
        /// Gets or sets the menu language chosen by the user.
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// Gets or sets the unique identifier of the session.
        /// </summary>
        public string SessionToken { get; set; }
        /// <summary>
        /// Gets or set a value indicating if this user has an active smart net license on the same network this attempt
        /// was completed on.
        /// </summary>
        public bool IsSmartNetLicenseAvailable { get; set; }
        /// <summary>
        /// Gets or sets a value indicating if this user has a site status based service package avaliable.
        /// </summary>
        public bool HasSiteStatusProduct { get; set; }
        /// <summary>
        /// Gets or sets a value indicating if this user has a rover status based service package avaliable.
        /// </summary>
        public bool HasRoverStatusProduct { get; set; }
        /// <summary>
        /// Gets or sets a value indicating if this user has a network processing status based service package avaliable.
        /// </summary>
        public bool HasNetworkProcessingStatusProduct { get; set; }
		/// <summary>
		/// Gets or sets the unique identifier of the distribution channel.
		/// </summary>
		public int? DistributionChannelId { get; set; }
		/// <summary>
		/// Gets or sets the distribution channel name.
		/// </summary>
		public string DistributionChannelName { get; set; }
        /// <summary>
        /// Gets or sets the unique identifier of the dealer..
        /// </summary>
		public int? DealerId { get; set; }
		/// <summary>
		/// Gets or sets the dealer name.
		/// </summary>
		public string DealerName { get; set; }

		/// <summary>
		/// Gets or sets if the user has a valid SmartNet license in CLM
		/// </summary>
		public SbcClmLicenseStatus ClmLicenseStatus { get; set; }
        /// <summary>
        /// Gets or sets a value indicating if this user has an xPos Rinex Data
        /// product with expired (or not yet started) subscriptions.
        /// </summary>
        public HasSubscriptionStatus HasXposRinexDataProduct { get; set; }
        /// <summary>
        /// Only used in HCA, gets or sets a value indicating a subscription status of the users xPos Rinex Data Basic.
        /// </summary>
        public HasSubscriptionStatus HasXposRinexDataBasicProduct { get; set; }
        /// <summary>
        /// Only used in HCA, gets or sets a value indicating a subscription status of the users xPos C CC Kinematic.
        /// </summary>
        public HasSubscriptionStatus HasXposCCKinematicProduct { get; set; }
        /// <summary>
        /// Only used in HCA, gets or sets a value indicating a subscription status of the users xPos C CC Static.
        /// </summary>
        public HasSubscriptionStatus HasXposCCStaticProduct { get; set; }
        /// <summary>
        /// Only used in HCA, gets or sets a value indicating a subscription status of the users xPos C Transform.
        /// </summary>
        public HasSubscriptionStatus HasXposCTransformProduct { get; set; }
        /// <summary>
        /// Only used in HCA, gets or sets a value indicating a subscription status of the users xPos vRinex.
        /// </summary>
        public HasSubscriptionStatus HasXposVRinexProduct { get; set; }
        /// <summary>
        /// Gets or sets the applicable theme for this user
        /// </summary>
        public Theme ActiveTheme  { get; set; }
        /// <summary>
        /// Gets or sets a value indicating if this user has a subscriptions to products with a shop article
        /// Used in HCA for showing pay as you go page.
        /// </summary>
        public bool HasArticlesInTheShop { get; set; }
    }
}
