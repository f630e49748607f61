namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    public sealed class EditUserGnssVM
    {
        /// <summary>
        /// Which enables to track user GPS logs in GPS log table in the database and the same thing exposure in frontend application(Enables/Diabled).
        /// </summary>
        public SbcJsonProperty<bool> IncludeInConnectionLog { get; set; }

        /// <summary>
        /// The maximum allowed simulations connections made by the specific users.
        /// </summary>
        public SbcJsonProperty<int> MaxSimultaneousAccess { get; set; }

        /// <summary>
        /// The user needs to wait for a certain amount of time, determined by the following property:
        /// </summary>
        public SbcJsonProperty<int> DisconnectTime { get; set; }

        /// <summary>
        /// Which enables to track Incognito user GPS logs in GPS log table in the database.
        /// </summary>
        public SbcJsonProperty<bool> GenerateDetailedConnectionLog { get; set; }

        /// <summary>
        /// Uploading the detailed connection logs onto the external FTP site.
        /// </summary>
        public SbcJsonProperty<bool> FtpPushForDetailedConnectionLogs { get; set; }

        /// <summary>
        /// Used to find out the best available Nmea parser for the corrections.
        /// </summary>
        public SbcJsonProperty<bool> GenerateNmeaDataLogs { get; set; }

        /// <summary>
        /// Which enables Live view for Incognito user in the Frontend application.
        /// </summary>
        public SbcJsonProperty<bool> IncognitoLiveView { get; set; }

        /// <summary>
        /// Which enables Reporting for Incognito user in the Frontend application.
        /// </summary>
        public SbcJsonProperty<bool> IncognitoReporting { get; set; }
    }
}
