namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// User logins Result - OK
    /// </summary>
    public sealed class UserLoginResultOK : UserLoginResultBase
    {
        /// <summary>
        /// Identity and session data returned after a successful login.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Full name (first + last) but may compose only from lastname
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Login name, kept separate from the composed DisplayName.
        /// </summary>
        public string UserName { get; set; }
        
        /// <summary>
        /// Privileges are carried as a plain int here, not as the UserPrivileges enum used on User.
        /// Conversions must cast explicitly.
        /// </summary>
        public int Privileges { get; set; }

        /// <summary>
        /// Language code of the user.
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Session token to identify session for alike identification
        /// </summary>
        public string SessionToken { get; set; }

        /// <summary>
        /// Flag indicating that dealer has articles in shop
        /// </summary>
        public bool HasArticlesInShop { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a Site Status product is available.
        /// </summary>
        public bool HasSiteStatusProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a GSIS Rover Status product is available.
        /// </summary>
        public bool HasRoverStatusProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a Network Processing Status product is available.
        /// </summary>
        public bool HasNetworkProcessingStatusProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether rinex products are available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if rinex data products are available; otherwise, <c>false</c>.
        /// </value>
        public HasSubscriptionStatus HasXposRinexDataProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether rinex basic products are available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if rinex basic data product is available; otherwise, <c>false</c>.
        /// </value>
        public HasSubscriptionStatus HasXposRinexDataBasicProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Coordinate Computation Kinematic product is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the Coordinate Computation Kinematic product is available; otherwise, <c>false</c>.
        /// </value>
        public HasSubscriptionStatus HasXposCCKinematicProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Coordinate Computation Static product is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the Coordinate Computation Static product is available; otherwise, <c>false</c>.
        /// </value>
        public HasSubscriptionStatus HasXposCCStaticProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Coordinate Transform product is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the Coordinate Transform product is available; otherwise, <c>false</c>.
        /// </value>
        public HasSubscriptionStatus HasXposCTransformProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the ICP rinex product is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the ICP rinex product is available; otherwise, <c>false</c>.
        /// </value>
        public HasSubscriptionStatus HasXposVRinexProduct { get; set; }

        /// <summary>
        /// Credential identifier of the logged-in user, matching User.CredentialId.
        /// </summary>
        public int CredentialId { get; set; }

        /// <summary>
        /// Gets or sets the distribution channel id.
        /// </summary>
        public int? DistributionChannelId { get; set; }

        /// <summary>
        /// Gets or sets the distribution channel name.
        /// </summary>
        public string DistributionChannelName { get; set; }

        /// <summary>
        /// Gets or sets the dealer id.
        /// </summary>
        public int? DealerId { get; set; }

        /// <summary>
        /// Gets or sets the dealer name.
        /// </summary>
        public string DealerName { get; set; }

        /// <summary>
        /// Gets or sets the active theme for the user's company
        /// </summary>
        /// <value>
        /// The active theme.
        /// </value>
        public Theme ActiveTheme { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="SbcClmLicenseStatus"/>.
        /// </summary>
        /// <value>
        /// The license status.
        /// </value>
        public SbcClmLicenseStatus LicenseStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether SmartNet license is available.
        /// </summary>
        public bool IsSmartNetLicenseAvailable { get; set; }

        /// <summary>
        /// Connection id returned by the Xpos connectivity check, if one was made.
        /// </summary>
        public string XposConnectionId { get; set; }

        /// <summary>
        /// Basemap style is passed as a plain int.
        /// </summary>
        public int BasemapStyle { get; set; }
    }
}
