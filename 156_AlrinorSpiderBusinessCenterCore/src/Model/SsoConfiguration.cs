/*
 * Holds SSO settings: authority URL, client id and secret, login button text and sync interval,
 * plus constant setting names.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class SsoConfiguration
    {
        public const string SsoConfigPrefix = "Sso";

        /// <summary>
        /// These values come from nameof, so renaming a constant changes its string;
        /// SsoLoginBtnOverrideText is a literal and keeps its value.
        /// </summary>
        public const string SsoClientId = nameof(SsoClientId);
        public const string SsoClientSecret = nameof(SsoClientSecret);
        public const string SsoAuthorityUrl = nameof(SsoAuthorityUrl);
        public const string SsoSyncInterval = nameof(SsoSyncInterval);
        public const string SsoLoginBtnOverrideText = "SsoLoginButtonOverrideText";

        public string AuthorityUrl { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string SsoLoginBtnOverrideValue { get; set; }
        public TimeSpan SyncInterval { get; set; }
    }
}
