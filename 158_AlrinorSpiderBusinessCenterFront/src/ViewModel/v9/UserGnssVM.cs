using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// Gnss ViewModel belonging to User
    /// </summary>
    public sealed class UserGnssVM
    {
        /// <summary>
        /// Gets or sets a value indicating whether include in connection log
        /// </summary>
        public bool IncludeInConnectionLog { get; set; }

        /// <summary>
        /// Gets or sets the maximum simultaneous access
        /// </summary>
        public int MaxSimultaneousAccess { get; set; }

        /// <summary>
        /// Gets or sets the the disconnect time
        /// </summary>
        public int DisconnectTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a detailed connection log should be generated
        /// </summary>
        public bool GenerateDetailedConnectionLog { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ftp should be used to push the detailed connection log
        /// </summary>
        public bool FtpPushForDetailedConnectionLogs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether NMEA data logs should be generated
        /// </summary>
        public bool GenerateNmeaDataLogs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user is visible to others
        /// </summary>
        public bool IncognitoLiveView { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user's connections are used in alrinor's reporting
        /// </summary>
        public bool IncognitoReporting { get; set; }
    }
}
