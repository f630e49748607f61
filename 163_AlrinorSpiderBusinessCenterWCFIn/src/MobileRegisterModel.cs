/*
 * Registration data from a mobile client, all strings: notification token, unique device token,
 * app version, user agent and remote IP. Nothing here checks their format.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class MobileRegisterModel
    {
        [DataMember]
        public string NotificationDeviceIdToken { get; set; }

        [DataMember]
        public string AppVersion { get; set; }

        [DataMember]
        public string UserAgent { get; set; }

        [DataMember]
        public string RemoteIp { get; set; }

        [DataMember]
        public string UniqueDeviceIdToken { get; set; }
    }
}
