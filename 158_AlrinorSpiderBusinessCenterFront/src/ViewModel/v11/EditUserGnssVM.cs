namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    /// <summary>
    /// Gnss ViewModel belonging to User
    /// </summary>
    public sealed class EditUserGnssVM
    {
        /// <summary>
        /// Gets or sets a value indicating whether to include in connection log.
        /// </summary>
        public SbcJsonProperty<bool> IncludeInConnectionLog { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of simultaneous accesses.
        /// </summary>
        public SbcJsonProperty<int> MaxSimultaneousAccess { get; set; }

        /// <summary>
        /// Gets or sets the amount of time after which idle users will be disconnected.
        /// </summary>
        public SbcJsonProperty<int> DisconnectTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a detailed connection log should be generated.
        /// </summary>
        public SbcJsonProperty<bool> GenerateDetailedConnectionLog { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ftp should be used to push the detailed connection log.
        /// </summary>
        public SbcJsonProperty<bool> FtpPushForDetailedConnectionLogs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether NMEA data logs should be generated.
        /// </summary>
        public SbcJsonProperty<bool> GenerateNmeaDataLogs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user is visible to others.
        /// </summary>
        public SbcJsonProperty<bool> IncognitoLiveView { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user's connections are used in alrinor's reporting.
        /// </summary>
        public SbcJsonProperty<bool> IncognitoReporting { get; set; }
    }
}
