/*
 * Constant defaults for the eight per-user connection settings; WcfUser.SetDefaults assigns the
 * same values as literals instead of reading these constants.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Being const, the values are compiled into callers, and an instance has no data members to
    /// serialize.
    /// </summary>
    [DataContract]
    public class WcfUserDefaults
    {
        public const bool IncludeInConnectionLog = true;
        public const bool GenerateDetailedConnectionLog = true;
        public const bool IncognitoLiveView = true;
        public const bool IncognitoReporting = true;
        public const int MaxSimultaneousAccess = 1;
        public const int DisconnectTime = 30;
        public const bool FtpPushForDetailedConnectionLogs = false;
        public const bool GenerateNmeaDataLogs = false;
    }
}
