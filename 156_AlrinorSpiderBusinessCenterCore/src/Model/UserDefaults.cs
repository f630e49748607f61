namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Default values of the user settings
    /// </summary>
    public sealed class UserDefaults
    {
        /// <summary>
        /// Default value for including the user in the connection log
        /// </summary>
        public const bool IncludeInConnectionLog = true;

        /// <summary>
        /// Default value for generating a detailed connection log
        /// </summary>
        public const bool GenerateDetailedConnectionLog = true;

        /// <summary>
        /// Default value for the "Incognito" mode for live view
        /// </summary>
        public const bool IncognitoLiveView = true;

        /// <summary>
        /// Default value for the "Incognito" mode for report tools
        /// </summary>
        public const bool IncognitoReporting = true;

        /// <summary>
        /// Default number of simultaneous sessions
        /// </summary>
        public const int MaxSimultaneousAccess = 1;

        /// <summary>
        /// Default number of minutes of inactivity before the session times out
        /// </summary>
        public const int DisconnectTime = 30;

        /// <summary>
        /// Default value for pushing detailed connection logs to FTP
        /// </summary>
        public const bool FtpPushForDetailedConnectionLogs = false;

        /// <summary>
        /// Default value for generating NMEA data logs
        /// </summary>
        public const bool GenerateNmeaDataLogs = false;
    }
}
