namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Field Tablet relevant settings for the current user.
    /// </summary>
    public sealed class UserGnss
    {
        /// <summary>
        /// Gets or sets the max simultaneous access of the user.
        /// </summary>
        /// <value>
        /// The number of simultaneous sessions with the same user name is restricted to this number.
        /// </value>
        public int MaxSimultaneousAccess { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether connection log for the current user should
        /// be included in the Xpos connection log.
        /// </summary>
        /// <value>
        /// If this is true, the user's connection log entries are included in the Xpos connection log.
        /// </value>
        public bool IncludeInConnectionLog { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether detailed connection log for the current user should
        /// be included in the Xpos connection log.
        /// </summary>
        /// <value>
        /// If this is true, the user's detailed connection log RINEX logs are later collected in FTP.
        /// </value>
        public bool GenerateDetailedConnectionLog { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user is allowed to save detailed NMEA Logs generated during logins
        /// </summary>
        /// <value>
        /// If this is true, the user is allowed to store NMEA Logs
        /// </value>
        public bool GenerateNmeaDataLogs { get; set; }

        /// <summary>
        /// The option for "Incognito" mode for live view.
        /// </summary>
        public bool IncognitoLiveView { get; set; }

        /// <summary>
        /// The option for "Incognito" mode for report tools.
        /// </summary>
        public bool IncognitoReporting { get; set; }

        /// <summary>
        /// Gets or sets the number of minutes of inactivity 
        /// before the user session gets timed out
        /// </summary>
        public int DisconnectTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether rinex file 
        /// should be pushed to FTP server for detailed connection log
        /// </summary>
        public bool FtpPushForDetailedConnectionLogs { get; set; }
    }
}
