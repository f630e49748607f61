namespace Alrinor.Sprout.Windows.Components.Gnss
{
    /// <summary>Keys of the commands this assembly registers: the key their callers invoke (097's context menus, the
    /// timeline's and ribbon's menus, 122's GNSS manager), else the key 031's ApplicationCommandKeys gives the command,
    /// else the command's own name.</summary>
    internal static class CommandNames
    {
        public const string AddGNSSAntennaCalibration = "GNSSAntennaCalibration.Add";
        public const string AddGNSSReferenceStationToFavourites = "AddGNSSReferenceStationToFavourites";
        public const string AssignControlPointToGNSSInstrumentSetup = "ExecuteAssignControlPointToGNSSInstrumentSetup";
        public const string ClearAllGNSSModes = "ClearAllGNSSModes";
        public const string ClearAllGNSSWindows = "ClearAllGnssSatelliteSelections";
        public const string ClearGNSSProcessingResult = Contracts.ApplicationCommandKeys.ClearGNSSProcessingResult;
        public const string ClearGNSSWindows = Contracts.ApplicationCommandKeys.ClearGNSSWindows;
        public const string CreateGNSSVRS = "CreateGnssVrsToTextCommand";
        public const string DownloadGNSSData = "DownloadGNSSData";
        public const string ExportToElmenexAiProFlight = Contracts.ApplicationCommandKeys.ExportToElmenexAiProFlight;
        public const string ExtractBaselinesFromGNSSChain = Contracts.ApplicationCommandKeys.ExtractBaselinesFromGNSSChain;
        public const string OpenGnssAdvancedSettings = Contracts.ApplicationCommandKeys.GNSSSettingsAdvanced;
        public const string OpenGnssAutomaticSettings = Contracts.ApplicationCommandKeys.GNSSSettingsAutomatic;
        public const string OpenGnssDataFilteringSettings = Contracts.ApplicationCommandKeys.GNSSSettingsDataFiltering;
        public const string OpenGnssStrategySettings = Contracts.ApplicationCommandKeys.GNSSSettingsStrategy;
        public const string ProcessAndAnalyseGNSS = "Commands.ContextMenu.GNSSProcessAndAnalyse";
        public const string ProcessGNSS = Contracts.ApplicationCommandKeys.ProcessGNSS;
        public const string ProcessGNSSStandard = "Commands.ContextMenu.GNSSProcessStandard";
        public const string RemoveGNSSReferenceStationFromFavourites = "RemoveGNSSReferenceStationFromFavourites";
        public const string ReportGNSSProcessingBaselinesResult = "GNSS_GNSSProcessingBaselinesReport";
        public const string ReportGNSSProcessingResult = "GNSS_GNSSProcessingReport";
        public const string SetGNSSMode = Contracts.ApplicationCommandKeys.SetGNSSMode;
        public const string ShowGNSSChartManager = "ShowChart";
        public const string ShowTimeSeriesPointChartManager = "Commands.OpenChart";
        public const string StoreGNSSProcessingResult = Contracts.ApplicationCommandKeys.StoreGNSSProcessingResult;
        public const string SuggestedBaselines = Contracts.ApplicationCommandKeys.SuggestedBaselines;
        public const string UpdateGNSSReferenceStations = Contracts.ApplicationCommandKeys.GNSSUpdateReferenceStations;
        public const string UpdateSmartNetOnPremiseStations = "RefreshSmartNetOnPremisenCredentials";
        public const string UpdateSmartNetStations = "RefreshSmartNetCredentials";
        public const string ViewDataInEllipseNeo = Contracts.ApplicationCommandKeys.ViewDataInEllipseNeo;
        public const string ZoomInGNSSTo = "Timeline_Windows_Zoom_In";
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
    // The docking keys the time-series chart panes are shown in (Assembly.StoringAndStationUpdates): the manager pane in the shell's
    // main docking (025 registers "MainWindow"), each chart in the docking the manager view registers.
    internal static class UriToolPaneContentProvider
    {
        public const string TimeSeriesPointChartManagerUri = "MainWindow";
        public const string TimeSeriesPointChartUri = "TimeSeriesPointChartManagerDockingManager";
    }
}
