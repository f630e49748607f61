/*
 * Input for editing a user's GNSS settings: the same eight settings as UserGnssDTO, but each is
 * wrapped in SbcJsonProperty from the ViewModel namespace instead of being held as a plain bool or
 * int.
 */
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public sealed class EditUserGnssDTO
    {
        public SbcJsonProperty<bool> IncludeInConnectionLog { get; set; }

        public SbcJsonProperty<int> MaxSimultaneousAccess { get; set; }

        public SbcJsonProperty<int> DisconnectTime { get; set; }

        public SbcJsonProperty<bool> GenerateDetailedConnectionLog { get; set; }

        public SbcJsonProperty<bool> FtpPushForDetailedConnectionLogs { get; set; }

        public SbcJsonProperty<bool> GenerateNmeaDataLogs { get; set; }

        public SbcJsonProperty<bool> IncognitoLiveView { get; set; }

        public SbcJsonProperty<bool> IncognitoReporting { get; set; }
    }
}
