/*
 * Carries single sign-on settings: authority URL, client credentials, login button text and sync
 * interval.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SsoConfiguration
    {
        /// <summary>
        /// The const key names are not data members and are not serialized; each value starts with
        /// SsoConfigPrefix, and SsoLoginBtnOverrideText holds SsoLoginButtonOverrideText, not its
        /// own field name.
        /// </summary>
        public const string SsoConfigPrefix = "Sso";
        public const string SsoClientId = "SsoClientId";
        public const string SsoClientSecret = "SsoClientSecret";
        public const string SsoAuthorityUrl = "SsoAuthorityUrl";
        public const string SsoSyncInterval = "SsoSyncInterval";
        public const string SsoLoginBtnOverrideText = "SsoLoginButtonOverrideText";

        [DataMember]
        public string AuthorityUrl { get; set; }

        [DataMember]
        public string ClientId { get; set; }

        [DataMember]
        public string ClientSecret { get; set; }

        [DataMember]
        public string SsoLoginBtnOverrideValue { get; set; }

        [DataMember] 
        public TimeSpan SyncInterval { get; set; }
    }
}
