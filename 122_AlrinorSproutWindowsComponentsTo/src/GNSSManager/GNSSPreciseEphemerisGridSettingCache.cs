/*
 * Holds one shared ViewSettingsCache, created on the first read of Instance and reused afterwards;
 * constructing this class directly gives a separate object.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    internal sealed class GNSSPreciseEphemerisGridSettingCache : ViewSettingsCache
    {
        #region Static and Singleton Fields
        /// <summary>
        /// The default Lazy mode is thread-safe, so concurrent first reads still build only one
        /// cache: a plain ViewSettingsCache with this key and the flag false.
        /// </summary>
        private static readonly Lazy<ViewSettingsCache> InstanceField = new Lazy<ViewSettingsCache>(() =>
                                                                                                         new ViewSettingsCache("gnssAvailabilitySettings", false));
        #endregion

        #region Public properties

        public static ViewSettingsCache Instance { get { return InstanceField.Value; } }

        #endregion

        #region CTor

        /// <summary>
        /// Default CTor
        /// </summary>
        public GNSSPreciseEphemerisGridSettingCache()
        {
        }

        #endregion
    }
}
