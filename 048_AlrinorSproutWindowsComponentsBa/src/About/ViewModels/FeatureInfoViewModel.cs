namespace Alrinor.Sprout.Windows.Components.Backstage.About.ViewModels
{
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Represents a data container for feature information.
    /// </summary>
    [DebuggerDisplay("{FeatureName}")]
    public sealed class FeatureInfoViewModel
    {
        readonly FeatureInfo featureInfo;
        FeatureDefinition featureDefinition;
        bool isAvailable;

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureInfoViewModel"/> class.
        /// </summary>
        /// <param name="featureDefinition">The feature definition.</param>
        public FeatureInfoViewModel(FeatureDefinition featureDefinition)
        {
            FeatureDefinition = featureDefinition;
            // The licence is checked out once, here; every later read uses this result, so values
            // never refresh while the instance lives. When the check-out fails, featureInfo is
            // treated as possibly null, and each licence-backed property falls back to placeholder
            // text instead of throwing.
            IsAvailable = LicenseManager.Instance.TryCheckOut(featureDefinition, out featureInfo);
        }

        /// <summary>
        /// Gets the feature definition.
        /// </summary>
        /// <value>
        /// The feature definition.
        /// </value>
        public FeatureDefinition FeatureDefinition
        {
            get { return featureDefinition; }
            private set
            {
                featureDefinition = value;
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string DisplayName
        {
            // Comes from the definition only, so it is shown even when no licence is available.
            get { return FeatureDefinition.DisplayName; }
        }

        /// <summary>
        /// Gets the entitlement id.
        /// </summary>
        /// <value>
        /// The entitlement id.
        /// </value>
        public string EntitlementId
        {
            // Returns null, not placeholder text, when no licence was checked out, so the view
            // decides what to show for an empty id.
            get { return (featureInfo is null) ? null : featureInfo.EntitlementId; }
        }

        /// <summary>
        /// Gets the expiration date.
        /// </summary>
        /// <value>
        /// The expiration date.
        /// </value>
        public string ExpirationDate
        {
            get
            {
                // Null when there is no licence or when the licence carries no expiry date; both
                // cases show the same placeholder.
                DateTime? expirationDate = featureInfo?.ExpirationDate;
                if (expirationDate is null)
                {
                    return UnitAwareBaseControl.NaNText;
                }

                return expirationDate.Value.ToDateString();
            }
        }

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <value>
        /// The name of the feature.
        /// </value>
        public string FeatureName
        {
            get { return FeatureDefinition.Name; }
        }

        /// <summary>
        /// Gets the feature version.
        /// </summary>
        /// <value>
        /// The feature version.
        /// </value>
        public string FeatureVersion
        {
            get
            {
                DateTime? featureVersion = featureInfo?.FeatureVersion;
                return (featureVersion is null) ? UnitAwareBaseControl.NaNText : featureVersion.Value.ToDateString();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is available; otherwise, <c>false</c>.
        /// </value>
        public bool IsAvailable
        {
            get { return isAvailable; }
            private set { isAvailable = value; }
        }

        /// <summary>
        /// Gets the license model.
        /// </summary>
        /// <value>
        /// The license model.
        /// </value>
        public string LicenseModel
        {
            get
            {
                if (featureInfo is null)
                {
                    // With no licence the model reads "unknown", unlike the date properties, which
                    // show the control's not-a-number text.
                    return Properties.Resources.FeatureInfoViewModel_LicenseKind_Unknown;
                }

                switch (featureInfo.LicenseKind)
                {
                    case LicenseKind.Borrowed:
                        return Properties.Resources.FeatureInfoViewModel_LicenseKind_Borrowed;
                    case LicenseKind.Floating:
                        return Properties.Resources.FeatureInfoViewModel_LicenseKind_Float;
                    case LicenseKind.NodeLocked:
                        return Properties.Resources.FeatureInfoViewModel_LicenseKind_NodeLocked;
                    // Any kind without its own case, including kinds added later, shows as unknown
                    // rather than failing.
                    default:
                        return Properties.Resources.FeatureInfoViewModel_LicenseKind_Unknown;
                }
            }
        }

        /// <summary>
        /// Gets the type of the license.
        /// </summary>
        /// <value>
        /// The license type.
        /// </value>
        public string LicenseType
        {
            get
            {
                // Maintenance is matched before the null check, so it shows the maintenance label
                // even when no licence was checked out.
                if (FeatureDefinition == Product.Features.Maintenance)
                {
                    return Properties.Resources.FeatureInfoViewModel_LicenseKind_Maintenance;
                }

                if (featureInfo is null)
                {
                    return Properties.Resources.FeatureInfoViewModel_LicenseKind_Unknown;
                }

                // Passed through as given by the licence, not mapped to a resource string like
                // LicenseModel, so it is not localized here.
                return featureInfo.LicenseType;
            }
        }

        /// <summary>
        /// Gets the start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        public string StartDate
        {
            get
            {
                // The start shown is the licence's defined date, with the same placeholder rule as
                // the other dates.
                DateTime? definedDate = featureInfo?.DefinedDate;
                return (definedDate is null) ? UnitAwareBaseControl.NaNText : definedDate.Value.ToDateString();
            }
        }
    }
}
