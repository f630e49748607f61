namespace Alrinor.Sprout.Windows.Components.Gnss
{
    /// <summary>Names of the commands this assembly registers and its ribbon invokes; each value is its own name.</summary>
    internal static class CommandNames
    {
        public const string AddGNSSAntennaCalibration = "AddGNSSAntennaCalibration";
        public const string AddGNSSReferenceStationToFavourites = "AddGNSSReferenceStationToFavourites";
        public const string AssignControlPointToGNSSInstrumentSetup = "AssignControlPointToGNSSInstrumentSetup";
        public const string ClearAllGNSSModes = "ClearAllGNSSModes";
        public const string ClearAllGNSSWindows = "ClearAllGNSSWindows";
        public const string ClearGNSSProcessingResult = "ClearGNSSProcessingResult";
        public const string ClearGNSSWindows = "ClearGNSSWindows";
        public const string CreateGNSSVRS = "CreateGNSSVRS";
        public const string DownloadGNSSData = "DownloadGNSSData";
        public const string ExportToElmenexAiProFlight = "ExportToElmenexAiProFlight";
        public const string ExtractBaselinesFromGNSSChain = "ExtractBaselinesFromGNSSChain";
        public const string OpenGnssAdvancedSettings = "OpenGnssAdvancedSettings";
        public const string OpenGnssAutomaticSettings = "OpenGnssAutomaticSettings";
        public const string OpenGnssDataFilteringSettings = "OpenGnssDataFilteringSettings";
        public const string OpenGnssStrategySettings = "OpenGnssStrategySettings";
        public const string ProcessAndAnalyseGNSS = "ProcessAndAnalyseGNSS";
        public const string ProcessGNSS = "ProcessGNSS";
        public const string ProcessGNSSStandard = "ProcessGNSSStandard";
        public const string RemoveGNSSReferenceStationFromFavourites = "RemoveGNSSReferenceStationFromFavourites";
        public const string ReportGNSSProcessingBaselinesResult = "ReportGNSSProcessingBaselinesResult";
        public const string ReportGNSSProcessingResult = "ReportGNSSProcessingResult";
        public const string SetGNSSMode = "SetGNSSMode";
        public const string ShowGNSSChartManager = "ShowGNSSChartManager";
        public const string ShowTimeSeriesPointChartManager = "ShowTimeSeriesPointChartManager";
        public const string StoreGNSSProcessingResult = "StoreGNSSProcessingResult";
        public const string SuggestedBaselines = "SuggestedBaselines";
        public const string UpdateGNSSReferenceStations = "UpdateGNSSReferenceStations";
        public const string UpdateSmartNetOnPremiseStations = "UpdateSmartNetOnPremiseStations";
        public const string UpdateSmartNetStations = "UpdateSmartNetStations";
        public const string ViewDataInEllipseNeo = "ViewDataInEllipseNeo";
        public const string ZoomInGNSSTo = "ZoomInGNSSTo";
    }

    /// <summary>Ids of tool panes, busy tickets, service endpoints and SmartNet site lists that this assembly's callers use.</summary>
    internal static class Id
    {
        public const string BusyExportSession = "BusyExportSession";
        public const string BusyUpdateReferenceStations = "BusyUpdateReferenceStations";
        public const string GNSSReferenceStationRepositoryServiceName = "GNSSReferenceStationRepository";
        public const string SmartNetSiteListPrimary = "SmartNetSiteListPrimary";
        public const string SmartNetSiteListSecondary = "SmartNetSiteListSecondary";
        public const string TimeSeriesPointChartManagerToolPaneId = "TimeSeriesPointChartManagerToolPane";
    }

    /// <summary>Cache keys, file extensions and separators of the chart exports.</summary>
    internal static class Constants
    {
        public const string ExportSeparatorWhiteSpace = " ";

        internal static class CacheKeys
        {
            public const string SelectedExportFilePath = "Gnss.Chart.SelectedExportFilePath";
        }

        internal static class FileExtensions
        {
            public const string Csv = ".csv";
            public const string Png = ".png";
            public const string Txt = ".txt";
        }
    }

    /// <summary>Label formats of the chart axes.</summary>
    internal static class StaticStrings
    {
        public const string ChartsMeterLabelDateTimeFormat = "HH:mm:ss";
        public const string StandardsNumberFormatFourDecimals = "0.0000";
    }
}

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    // Node ids of the part's own trees.
    internal static class IdReferences
    {
        public const string Baselines = "Baselines";
    }

    // Stand-in for the helper that reveals the licence option names the part keeps encoded: it decodes nothing
    // (the names stay hidden) and hands the encoded text on, so the licence check it feeds stays in force.
    internal static class EncodeUtility
    {
        public static string Base64Decode(string encoded)
        {
            return encoded;
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    // The docking keys the time-series chart panes are shown in (Assembly.15): the manager pane in the shell's
    // main docking (025 registers "MainWindow"), each chart in the docking the manager view registers.
    internal static class UriToolPaneContentProvider
    {
        public const string TimeSeriesPointChartManagerUri = "MainWindow";
        public const string TimeSeriesPointChartUri = "TimeSeriesPointChartManagerDockingManager";
    }
}
