using System;
using System.Globalization;
using Alrinor.Sprout.Licensing.Properties;

namespace Alrinor.Sprout.Licensing
{
    /// <summary>
    /// Thrown when a feature's licence could not be checked out.
    /// </summary>
    [Serializable]
    public sealed class LicenseCheckoutException : LicenseException
    {
        public LicenseCheckoutException(FeatureDefinition feature)
            : base(string.Format(CultureInfo.InvariantCulture, Resources.LicenseCheckoutFailed, feature.DisplayName ?? feature.Name))
        {
            this.Feature = feature;
        }

        public FeatureDefinition Feature { get; private set; }
    }
}
