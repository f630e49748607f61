/*
 * Exposes resource texts for the GNSS charts, timeline and views as static string properties. Each
 * one fetches its entry by key from the class's ResourceManager in resourceCulture every time it
 * is read, with no caching.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Properties {
    /// <summary>
    /// The texts the charts, timeline and proposed-baselines view read that the generated designer lacks.
    /// </summary>
    public partial class Resources {
        /// <summary>
        /// Each key is a string literal that must match a resource entry exactly; when no entry
        /// exists, GetString returns null and so does the property.
        /// </summary>
        public static string ChartDataItemCollectionNotValidIdentifier {
            get {
                return ResourceManager.GetString("ChartDataItemCollectionNotValidIdentifier", resourceCulture);
            }
        }

        /// <summary>
        /// The literal key, not the property name, decides the lookup, so renaming a property
        /// leaves the lookup unchanged.
        /// </summary>
        public static string Chart_Format_Txt {
            get {
                return ResourceManager.GetString("Chart_Format_Txt", resourceCulture);
            }
        }

        public static string Chart_IndependentFixes {
            get {
                return ResourceManager.GetString("Chart_IndependentFixes", resourceCulture);
            }
        }

        public static string Chart_InitialFixWithContradiction {
            get {
                return ResourceManager.GetString("Chart_InitialFixWithContradiction", resourceCulture);
            }
        }

        public static string Chart_NumberOfPossibleFixedAmbiguities {
            get {
                return ResourceManager.GetString("Chart_NumberOfPossibleFixedAmbiguities", resourceCulture);
            }
        }

        public static string Chart_Time_Series_Description_Height {
            get {
                return ResourceManager.GetString("Chart_Time_Series_Description_Height", resourceCulture);
            }
        }

        public static string Chart_TimeseriesResultOverTime {
            get {
                return ResourceManager.GetString("Chart_TimeseriesResultOverTime", resourceCulture);
            }
        }

        public static string Chart_TrackingStatus_NotTracked {
            get {
                return ResourceManager.GetString("Chart_TrackingStatus_NotTracked", resourceCulture);
            }
        }

        public static string Chart_TrackingStatus_Tracked {
            get {
                return ResourceManager.GetString("Chart_TrackingStatus_Tracked", resourceCulture);
            }
        }

        public static string Chart_UnknownOrIncorrect {
            get {
                return ResourceManager.GetString("Chart_UnknownOrIncorrect", resourceCulture);
            }
        }

        /// <summary>
        /// Returned as stored; any placeholders are filled by the caller, not here.
        /// </summary>
        public static string DopChartTitleFormat {
            get {
                return ResourceManager.GetString("DopChartTitleFormat", resourceCulture);
            }
        }

        /// <summary>
        /// Like the other format entries, this text is returned unformatted.
        /// </summary>
        public static string DoubleExportFormat {
            get {
                return ResourceManager.GetString("DoubleExportFormat", resourceCulture);
            }
        }

        public static string Expand_All {
            get {
                return ResourceManager.GetString("Expand_All", resourceCulture);
            }
        }

        public static string File_FailSave {
            get {
                return ResourceManager.GetString("File_FailSave", resourceCulture);
            }
        }

        public static string GNSSMenuViewModel_LineStyle {
            get {
                return ResourceManager.GetString("GNSSMenuViewModel_LineStyle", resourceCulture);
            }
        }

        public static string LabelDateTimeFormat {
            get {
                return ResourceManager.GetString("LabelDateTimeFormat", resourceCulture);
            }
        }

        public static string LocalGridChartTitleFormat {
            get {
                return ResourceManager.GetString("LocalGridChartTitleFormat", resourceCulture);
            }
        }

        public static string ProposedBaselines {
            get {
                return ResourceManager.GetString("ProposedBaselines", resourceCulture);
            }
        }

        public static string TrackingSummaryCompassLabel {
            get {
                return ResourceManager.GetString("TrackingSummaryCompassLabel", resourceCulture);
            }
        }

        public static string TrackingSummaryGalileoLabel {
            get {
                return ResourceManager.GetString("TrackingSummaryGalileoLabel", resourceCulture);
            }
        }

        public static string TrackingSummaryGlonassLabel {
            get {
                return ResourceManager.GetString("TrackingSummaryGlonassLabel", resourceCulture);
            }
        }

        public static string TrackingSummaryGpsLabel {
            get {
                return ResourceManager.GetString("TrackingSummaryGpsLabel", resourceCulture);
            }
        }

        public static string TrackingSummaryQzssLabel {
            get {
                return ResourceManager.GetString("TrackingSummaryQzssLabel", resourceCulture);
            }
        }

        /// <summary>
        /// When resourceCulture is null, ResourceManager uses the current UI culture at each read,
        /// so a culture switch changes the text that later reads return.
        /// </summary>
        public static string ApplicationInformationMessage_GNSSChainExportFailed {
            get {
                return ResourceManager.GetString("ApplicationInformationMessage_GNSSChainExportFailed", resourceCulture);
            }
        }

        public static string ApplicationInformationMessage_UpdatingGNSSReferenceStations {
            get {
                return ResourceManager.GetString("ApplicationInformationMessage_UpdatingGNSSReferenceStations", resourceCulture);
            }
        }
    }
}
