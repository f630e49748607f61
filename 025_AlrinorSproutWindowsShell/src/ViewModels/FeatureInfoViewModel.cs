namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using System;
    using System.Diagnostics;
    using Alrinor.Sprout.Licensing;

    /// <summary>
    /// Represents the view model of the information of a feature.
    /// </summary>
    [DebuggerDisplay("{FeatureName}")]
    public sealed class FeatureInfoViewModel
    {
        /// <summary>
        /// The <see cref="FeatureDefinition"/> used to construct this instance.
        /// </summary>
        private readonly FeatureDefinition featureDefinition;

        /// <summary>
        /// The <see cref="FeatureInfo"/> from the <see cref="FeatureDefinition"/>.
        /// </summary>
        private readonly FeatureInfo featureInfo;

        /// <summary>
        /// Indicates whether this feature is available.
        /// </summary>
        private bool isAvailable = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureInfoViewModel"/> class.
        /// </summary>
        /// <param name="featureDefinition">The <see cref="FeatureDefinition"/> available using this information.</param>
        public FeatureInfoViewModel(FeatureDefinition featureDefinition)
        {
            // The definition is kept alongside the info because DisplayName reads from the
            // definition, not from the info.
            this.featureDefinition = featureDefinition;
            // The feature info is read once here, so the getters below reflect the definition's
            // info as it was at construction.
            this.featureInfo = featureDefinition.FeatureInfo;
        }

        /// <summary>
        /// Gets the entitlement id
        /// </summary>
        public string EntitlementId
        {
            get
            {
                return this.featureInfo.EntitlementId;
            }
        }

        /// <summary>
        /// Gets the expiration date. 
        /// </summary>
        public Nullable<DateTime> ExpirationDate
        {
            get
            {
                return this.featureInfo.ExpirationDate;
            }
        }

        /// <summary>
        /// Gets the feature name. 
        /// </summary>
        public string FeatureName
        {
            get
            {
                return this.featureInfo.FeatureName;
            }
        }

        /// <summary>
        /// Gets the feature version.
        /// </summary>
        public Nullable<DateTime> FeatureVersion
        {
            get
            {
                return this.featureInfo.FeatureVersion;
            }
        }

        /// <summary>
        /// Gets the license display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string displayName = this.featureDefinition.DisplayName;
                // An empty or null display name falls back to the definition's feature name, so
                // the view never shows a blank label.
                return !string.IsNullOrEmpty(displayName) ? displayName : this.featureDefinition.FeatureName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this feature is available.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return this.isAvailable;
            }

            private set
            {
                this.isAvailable = value;
            }
        }

        /// <summary>
        /// Gets the license kind. 
        /// </summary>
        public string LicenseType
        {
            get
            {
                // Only the bits covered by the Licenses mask are kept. Enum.GetName returns null
                // when the masked value matches no single named member, for example when several
                // flags remain set.
                return Enum.GetName(typeof(LicenseKind), (this.featureInfo.LicenseKind & LicenseKind.Licenses));
            }
        }

        /// <summary>
        /// Gets the license model. 
        /// </summary>
        public string LicenseModel
        {
            get
            {
                // The complement of the Licenses mask keeps the remaining bits, which name the
                // model. As with the type, a combination that matches no named member yields null.
                return Enum.GetName(typeof(LicenseKind), (this.featureInfo.LicenseKind & ~LicenseKind.Licenses));
            }
        }

        /// <summary>
        /// Gets the start date. 
        /// </summary>
        public Nullable<DateTime> StartDate
        {
            get
            {
                return this.featureInfo.StartDate;
            }
        }
    }
}
