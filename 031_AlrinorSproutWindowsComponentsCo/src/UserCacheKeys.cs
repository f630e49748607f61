namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Keys under which remembered file paths and folders are stored for the user. Changing a value
    /// makes the previous choice unreadable, and the user falls back to whatever default the reader
    /// supplies.
    /// </summary>
    public static class UserCacheKeys
    {
        /// <summary>
        /// The key for referencing the "last-project" user data (this is a file path)
        /// </summary>
        public const string LastProject = "lastproject";

        /// <summary>
        /// The key for referencing the view-setting that represents the file-name of the cscs model
        /// </summary>
        public const string CscsModelFileName = "CoordinateSystemImporter.CscsModelFileName";

        /// <summary>
        /// The key for referencing the view-setting that represents the file-name of the geoid model
        /// </summary>
        public const string GeoidModelFileName = "CoordinateSystemImporter.GeoidModelFileName";

        /// <summary>
        /// The key for referencing the last-file user data for the CodeManagerView
        /// </summary>
        public const string CodeManagerFileName = "CodeManagerViewModel.FileName";

        /// <summary>
        /// The key for referencing the view-setting that represents the file-name of the coordinate system
        /// </summary>
        public const string CoordinatSystemFileName = "CoordinateSystemImporter.FileName";

        /// <summary>
        /// The key for referencing the the last quick start data container download folder
        /// </summary>
        public const string DataDownloadFolderName = "GNSSDataDownload.DownloadFolder";

        /// <summary>
        /// The key for referencing the the last almanac imported file name
        /// </summary>
        public const string GNSSAlmanacImporterFileName = "GNSSAlmanacImporter.FileName";

        /// <summary>
        /// The key for referencing the the last GNSS antenna exported file name
        /// </summary>
        public const string GNSSAntennaExporterFileName = "GNSSAntennaExporter.FileName";

        /// <summary>
        /// The key for referencing the the last GNSS antenna imported file name
        /// </summary>
        public const string GNSSAntennaImporterFileName = "GNSSAntennaImporter.FileName";

        /// <summary>
        /// The key for referencing the the last GNSS exported file name
        /// </summary>
        public const string GNSSChainExporterFileName = "GNSSChainExporter.FileName";

        /// <summary>
        /// The key for referencing the the last GNSS imported file name for precise ephemeris
        /// </summary>
        public const string GNSSPreciseEphemerisImporterFileName = "GNSSPreciseEphemerisImporter.FileName";

        /// <summary>
        /// The key for referencing the the last GNSS imported file name for global regional iono model
        /// </summary>
        public const string GNSSGlobalRegionalIonoModelImporterFileName = "GNSSGlobalRegionalIonoModelImporter.FileName";

        /// <summary>
        /// The key for referencing the the last GNSS obstruction exported file name
        /// </summary>
        public const string GNSSObstructionExporterFileName = nameof(GNSSObstructionExporterFileName);

        /// <summary>
        /// The key for referencing the the last GNSS obstruction imported file name
        /// </summary>
        public const string GNSSObstructionImporterFileName = nameof(GNSSObstructionImporterFileName);

        /// <summary>
        /// The key for referencing the the last folder name traversed
        /// </summary>
        public const string ImageManagerFileName = "ImageManager.FileName";

        /// <summary>
        /// The key for referencing the the last chart data saved file name
        /// </summary>
        public const string ChartDataFileName = "ChartData.FileName";

        /// <summary>
        /// The key for referencing the the last chart image saved file name
        /// </summary>
        public const string ChartImageFileName = "Chart.FileName";

        /// <summary>
        /// The key for referencing the the last data control export file name
        /// </summary>
        public const string ExportGridViewDataControlFileName = "ExportGridViewDataControl.FileName";

        /// <summary>
        /// The key for referencing the the last map image saved file name
        /// </summary>
        public const string MapImageFileName = "Map.FileName";

        /// <summary>
        /// The key for referencing the "project-template" user data (this is a file path)
        /// </summary>
        public const string ProjectTemplate = "projectTemplate";

        /// <summary>
        /// The key for referencing the user data for the renaming file of AIBOT GNSS data in the synchronization view
        /// </summary>
        public const string SelectAibotGNSSDataFileName = nameof(SelectAibotGNSSDataFileName);

        /// <summary>
        /// The key for referencing the user data for the renaming file of AIBOT Image data in the synchronization view
        /// </summary>
        public const string SelectAibotImageDataFileName = nameof(SelectAibotImageDataFileName);

        /// <summary>
        /// The key for referencing the user data for the select XSLT style sheet method
        /// </summary>
        public const string SelectXsltStylesheetFileName = "SelectXsltStylesheet.FileName";

        /// <summary>
        /// The key for referencing the last video saved file name
        /// </summary>
        public const string VideoExporterFileName = "VideoExporter.FileName";

        /// <summary>
        /// The key for referencing the user data for the renaming file of LGO
        /// </summary>
        public const string SelectLgoOdbFileName = nameof(SelectLgoOdbFileName);
    }
}
