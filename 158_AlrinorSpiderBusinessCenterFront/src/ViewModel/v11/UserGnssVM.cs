/*
 * Holds a user's eight GNSS settings as bare bool and int values. EditUserGnssVM in v10 lists the
 * same settings, each wrapped in SbcJsonProperty.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class UserGnssVM
    {
        public Boolean IncludeInConnectionLog { get; set; }
        public Int32 MaxSimultaneousAccess { get; set; }
        /// <summary>
        /// A plain Int32 with no unit stated here.
        /// </summary>
        public Int32 DisconnectTime { get; set; }
        public Boolean GenerateDetailedConnectionLog { get; set; }
        public Boolean FtpPushForDetailedConnectionLogs { get; set; }
        public Boolean GenerateNmeaDataLogs { get; set; }
        public Boolean IncognitoLiveView { get; set; }
        public Boolean IncognitoReporting { get; set; }
    }

}
