/*
 * Lists the same eight GNSS settings as v11 UserGnssVM. Each setting is wrapped in SbcJsonProperty
 * of the matching bool or int type rather than held as a bare value.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class EditUserGnssVM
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
