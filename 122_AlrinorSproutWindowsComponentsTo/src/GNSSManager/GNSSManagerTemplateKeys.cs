namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    /// <summary>
    /// Class GNSSManagerTemplateKeys.
    /// </summary>
    internal class GNSSManagerTemplateKeys
    {
        #region Public Fields

        /// <summary>
        /// The gnss almanac data template
        /// </summary>
        public const string GNSSAlmanacDataTemplate = "GNSSAlmanacDataTemplate";

        /// <summary>
        /// The gnss antenna calibration data template
        /// </summary>
        public const string GNSSAntennaCalibrationDataTemplate = "GNSSAntennaCalibrationDataTemplate";

        /// <summary>
        /// The gnss antenna data template
        /// </summary>
        public const string GNSSAntennaDataTemplate = "GNSSAntennaDataTemplate";

        /// <summary>
        /// The gnss download status data template
        /// </summary>
        public const string GNSSDownloadStatusDataTemplate = "GNSSDownloadStatusDataTemplate";

        /// <summary>
        /// The gnss global regional iono model data template
        /// </summary>
        public const string GNSSGlobalRegionalIonoModelDataTemplate = "GNSSGlobalRegionalIonoModelDataTemplate";

        /// <summary>
        /// The gnss precise ephemeris data template
        /// </summary>
        public const string GNSSPreciseEphemerisDataTemplate = "GNSSPreciseEphemerisDataTemplate";

        /// <summary>
        /// The gnss reference station data template
        /// </summary>
        public const string GNSSReferenceStationDataTemplate = "GNSSReferenceStationDataTemplate";

        /// <summary>
        /// The gnss satellite availability data template
        /// </summary>
        public const string GNSSSatelliteAvailabilityDataTemplate = "GNSSSatelliteAvailabilityDataTemplate";

        /// <summary>
        /// The gnss satellite availability sites data template
        /// </summary>
        public const string GNSSSatelliteAvailabilitySitesDataTemplate = "GNSSSatelliteAvailabilitySitesDataTemplate";
        #endregion  // #region Public Fields
    }
}
