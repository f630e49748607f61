namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Keys for remembered view settings such as tab choices and window state. A changed value
    /// loses what was stored under the old one.
    /// </summary>
    public static class ViewSettingKeys
    {
        /// <summary>
        /// The key for referencing the view-setting that represents the image group viewer 'stereo pairs visible'
        /// </summary>
        public const string ImageGroupViewer = "ImageGroupViewer";

        /// <summary>
        /// The key for referencing the view-setting that represents the infrastructure-manager 'cross-section-template-view'
        /// </summary>
        public const string InfrastructureManagerCrossSectionTemplateWindow = "InfrastructureManagerCrossSectionTemplateWindow";

        /// <summary>
        /// The key for referencing the view-setting that represents the infrastructure-manager 'cross-section-view'
        /// </summary>
        public const string InfrastructureManagerCrossSectionWindow = "InfrastructureManagerCrossSectionWindow";

        /// <summary>
        /// The key for referencing the view-setting that represents the infrastructure-manager 'horizontal-alignment-view'
        /// </summary>
        public const string InfrastructureManagerHorizontalAlignmentWindow = "InfrastructureManagerHorizontalAlignmentWindow";

        /// <summary>
        /// The key for referencing the view-setting that represents the infrastructure-manager 'vertical-alignment-view'
        /// </summary>
        public const string InfrastructureManagerVerticalAlignmentWindow = "InfrastructureManagerVerticalAlignmentWindow";

        /// <summary>
        /// The key for referencing the view-setting that represents the object-inspector gnss interval horizontal-tab
        /// </summary>
        public const string ObjectInspectorGNSSIntervalTabH = "ObjectInspectorGNSSIntervalTabH";

        /// <summary>
        /// The key for referencing the view-setting that represents the object-inspector gnss interval vertical-tab
        /// </summary>
        public const string ObjectInspectorGNSSIntervalTabV = "ObjectInspectorGNSSIntervalTabV";

        /// <summary>
        /// The key for referencing the view-setting that represents the object-inspector gnss precise-ephemeris-tab
        /// </summary>
        public const string ObjectInspectorGNSSPreciseEphemerisTab = "ObjectInspectorGNSSPreciseEphemerisTab";

        /// <summary>
        /// The key for referencing the view-setting that represents the object-inspector gnss processing results-tab
        /// </summary>
        public const string ObjectInspectorGNSSProcessingResultsTab = "ObjectInspectorGNSSProcessingResultsTab";

        /// <summary>
        /// The key for referencing the view-setting that represents the object-inspector gnss availability tab
        /// </summary>
        public const string ObjectInspectorGNSSSatelliteAvailablityTab = "ObjectInspectorGNSSSatelliteAvailabilityTab";

        /// <summary>
        /// The key for referencing the view-setting that represents the object-inspector imaging-tab view type
        /// </summary>
        public const string ObjectInspectorImagingTab = "ObjectInspectorImagingTab";

        /// <summary>
        /// The key for referencing the view-setting that represents the object-inspector multi view stereo processing results
        /// </summary>
        public const string ObjectInspectorMvsProcessingResultsTab = "ObjectInspectorMvsProcessingResultsTab";

        /// <summary>
        /// The key for referencing the view-setting that represents the processing-level-tab object inspector configuration
        /// </summary>
        public const string ObjectInspectorProcessingLevelTab = "ObjectInspectorProcessingLevelTab";

        /// <summary>
        /// The key for referencing the view-setting that represents the object-inspector time-series point results-tab
        /// </summary>
        public const string ObjectInspectorTimeSeriesPointResultsTab = "ObjectInspectorTimeSeriesPointResultsTab";
    }
}
