/*
 * Carries what a mobile device registration supplies: a notification token, a unique device token,
 * the app version, the user agent and the remote IP address.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class MobileRegisterModel
    {
        public string NotificationDeviceIdToken { get; set; }

        public string AppVersion { get; set; }

        public string UserAgent { get; set; }

        public string RemoteIp { get; set; }

        public string UniqueDeviceIdToken { get; set; }
    }
}
