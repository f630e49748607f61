using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A set container for user data from the session
    /// </summary>
    public sealed class UserFromSessionResult
    {
        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>
        /// The user id.
        /// </value>
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets the credential id.
        /// </summary>
        /// <value>
        /// The credential id.
        /// </value>
        public int CredentialId { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the user privileges.
        /// </summary>
        /// <value>
        /// The user privileges.
        /// </value>
        public UserPrivileges Privileges { get; set; }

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
        /// Gets or sets a value indicating whether the Network processing status product is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the Network processing status product is available; otherwise, <c>false</c>.
        /// </value>
        public bool HasNetworkProcessingStatusProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the rover status product is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the rover status product is available; otherwise, <c>false</c>.
        /// </value>
        public bool HasRoverStatusProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the site status product is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the site status product is available; otherwise, <c>false</c>.
        /// </value>
        public bool HasSiteStatusProduct { get; set; }

        /// <summary>
        /// Gets or sets the xpos client application id.
        /// </summary>
        /// <value>
        /// The xpos client application id.
        /// </value>
        public int XposClientApplicationId { get; set; }

        /// <summary>
        /// Gets or sets the xpos meta data.
        /// </summary>
        /// <value>
        /// The xpos meta data.
        /// </value>
        public IDictionary<string, string> XposMetaData { get; set; }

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
        /// Gets or sets the active theme.
        /// </summary>
        public Theme ActiveTheme { get; set; }
    }
}
