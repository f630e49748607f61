namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    using System;

    /// <summary>
    /// Provides a dependent gnss interval view settings cache for splitter size configuration.
    /// </summary>
    internal sealed class IntervalViewHorizontalSettingsCache : ViewSettingsCache
    {
        /// <summary>
        /// The instance is created on first access only, and every caller shares it; the GUID
        /// string is the key under which the layout is stored, so changing it loses saved splitter
        /// sizes.
        /// </summary>
        private static readonly Lazy<ViewSettingsCache> InstanceField =
            new Lazy<ViewSettingsCache>(() => new ViewSettingsCache("{31b547ed-7ecc-4b21-a3f9-32703e40c3d7}", true));

        /// <summary>
        /// Gets the single instance used for this cache.
        /// </summary>
        public static ViewSettingsCache Instance => InstanceField.Value;
    }
}
