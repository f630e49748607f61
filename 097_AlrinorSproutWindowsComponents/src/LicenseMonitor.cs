namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Branding;
    using Licensing;

    /// <summary>
    ///     Service to monitor license status.
    /// </summary>
    public sealed class LicenseMonitor
    {
        #region Fields

        /// <summary>
        ///     Caches the checkout.
        /// </summary>
        private readonly ConcurrentDictionary<FeatureDefinition, bool> cache = new ConcurrentDictionary<FeatureDefinition, bool>();

        /// <summary>
        ///     Service instance instance.
        /// </summary>
        private static readonly Lazy<LicenseMonitor> InstanceField = new Lazy<LicenseMonitor>(() => new LicenseMonitor());

        /// <summary>
        ///     Has a valid maintenance.
        /// </summary>
        private bool hasMaintenance;

        /// <summary>
        ///     Is maintenance end date provided.
        /// </summary>
        private bool isMaintenanceEndDateInquired;
        #endregion Fields

        #region Properties

        /// <summary>
        ///     Gets the singleton instance.
        /// </summary>
        public static LicenseMonitor Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }
        #endregion Properties

        #region Public Methods and Operators

        /// <summary>
        ///     Determines whether this instance has maintenance.
        /// </summary>
        public bool HasMaintenance()
        {
            // The licensing query runs once and is reused until a license change resets the flag.
            // This check is not synchronized, so concurrent first callers may each query.
            if (!isMaintenanceEndDateInquired)
            {
                hasMaintenance = Product.Licensing.HasMaintenance();
                isMaintenanceEndDateInquired = true;
            }

            return this.hasMaintenance;
        }

        /// <summary>
        ///     Tries the check out.
        /// </summary>
        /// <param name="featureDefinition">The feature definition.</param>
        public bool TryCheckOut(FeatureDefinition featureDefinition)
        {
            bool isCheckedOut;

            // A cached result, including a failed checkout, is returned without contacting the
            // license manager until the next license status update.
            if (this.cache.TryGetValue(featureDefinition, out isCheckedOut))
            {
                return isCheckedOut;
            }

            isCheckedOut = LicenseManager.Instance.TryCheckOut(featureDefinition);
            // TryAdd keeps whichever value was stored first when two callers check out the same
            // feature at once.
            this.cache.TryAdd(featureDefinition, isCheckedOut);

            return isCheckedOut;
        }

        /// <summary>
        ///     Updates the license status.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">License event arguments.</param>
        private void UpdateLicenseStatus(object sender, LicenseEvent e)
        {
            this.UpdateLicenseStatus();
        }

        /// <summary>
        ///     Update the license status in cache and send events to update gui
        /// </summary>
        private void UpdateLicenseStatus()
        {
            // Resetting both flags makes the next HasMaintenance call query licensing again.
            this.hasMaintenance = false;
            this.isMaintenanceEndDateInquired = false;

            // Only features already in the cache are refreshed, and each one is refreshed on its
            // own background task, so this method returns before any new value is stored.
            using (var featureDefinitions = this.cache.Keys.GetEnumerator())
            {
                while (featureDefinitions.MoveNext())
                {
                    var featureDefinition = featureDefinitions.Current;

                    Task.Factory.StartNew(
                        () =>
                            {
                                // Each task clears the manager's cached checkouts for every
                                // feature before checking out again, so that the new value
                                // reflects the changed license rather than a stale manager cache.
                                foreach (var feature in Product.Features.AllFeatures)
                                {
                                    LicenseManager.Instance.ClearCachedCheckOut(feature);
                                }

                                // Until this assignment runs, TryCheckOut keeps returning the old
                                // cached value.
                                this.cache[featureDefinition] = LicenseManager.Instance.TryCheckOut(featureDefinition);
                            });
                }
            }
        }
        #endregion Public Methods and Operators
    }
}
