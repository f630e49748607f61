namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    /// <summary>
    /// Same members and comments as UserGnssVM. EditUserGnssDTO wraps the same settings in
    /// SbcJsonProperty.
    /// </summary>
    public sealed class UserGnssDTO
    {
        public bool IncludeInConnectionLog { get; set; } //True if the user has the rover in the overview of connected users

        public int MaxSimultaneousAccess { get; set; } //Maximum concurrent users who should be able to log in simultaneously.

        /// <summary>
        /// No unit or range check applies to this value in this class.
        /// </summary>
        public int DisconnectTime { get; set; } //Time interval after which a user who has not updated his connection status is disconnected from the overview of users logged in (only stopped connection to the SC, not the SpiderNet network!).

        public bool GenerateDetailedConnectionLog { get; set; } //If True, after each logins the apparent RTK positions and further information is written to a file. These files are uploaded to an offline storage (directed to a FTP server) simultaneously.

        /// <summary>
        /// No rule here ties this flag to GenerateDetailedConnectionLog.
        /// </summary>
        public bool FtpPushForDetailedConnectionLogs { get; set; } //False, True

        public bool GenerateNmeaDataLogs { get; set; } //False, True

        public bool IncognitoLiveView { get; set; } //False, True

        public bool IncognitoReporting { get; set; } //False, True
    }
}
