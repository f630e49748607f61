/*
 * Exposes one process-wide ViewSettingsCache through Instance, built on first read; the public
 * constructor adds nothing and creates an unrelated object.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    internal sealed class GNSSSatelliteAvailabilityGridSettingCache : ViewSettingsCache
    {
        #region Static and Singleton Fields
        /// <summary>
        /// The default thread-safe Lazy runs this factory once even under concurrent first access,
        /// passing this key string and a true flag to ViewSettingsCache's constructor.
        /// </summary>
        private static readonly Lazy<ViewSettingsCache> InstanceField = new Lazy<ViewSettingsCache>(() =>
                                                                                                         new ViewSettingsCache("gnssPreciseEphemerisSettings", true));
        #endregion

        #region Public properties

        public static ViewSettingsCache Instance { get { return InstanceField.Value; } }

        #endregion

        #region CTor

        /// <summary>
        /// Default CTor
        /// </summary>
        public GNSSSatelliteAvailabilityGridSettingCache()
        {
        }

        #endregion
    }
}
