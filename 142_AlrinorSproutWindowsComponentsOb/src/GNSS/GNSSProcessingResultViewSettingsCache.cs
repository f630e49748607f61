namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    using System;

    /// <summary>
    /// Represents the View Settings Cache for the gnss processings results view.
    /// </summary>
    internal sealed class GNSSProcessingResultViewSettingsCache : ViewSettingsCache
    {
        /// <summary>
        /// Lazy builds the one shared cache on first use and is thread-safe by default; the key
        /// names the processing-results view.
        /// </summary>
        private static readonly Lazy<ViewSettingsCache> InstanceField = new Lazy<ViewSettingsCache>(() => new ViewSettingsCache("GNSSProcessingResultsView", false));

        /// <summary>
        /// Gets the singleton instance of the singleton view settings cache.
        /// </summary>
        public static ViewSettingsCache Instance
        {
            get { return InstanceField.Value; }
        }
    }
}
