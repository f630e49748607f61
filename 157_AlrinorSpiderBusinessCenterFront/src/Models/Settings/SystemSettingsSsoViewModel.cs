/*
 * Wraps an SSO configuration for a settings form and validates it. The loading constructor copies
 * the client secret into a static field and blanks it in the configuration, so the model never
 * carries the stored secret. When the submitted secret is empty, Validate puts the stored one
 * back. Validate also checks the authority URL scheme and turns the interval in minutes into
 * SyncInterval. Init supplies the base that RedirectUrl is built on.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Settings
{
    public sealed class SystemSettingsSsoViewModel : IValidatableObject
    {
        /// <summary>
        /// Used whenever the sync interval is zero: 60 * 4 = 240 minutes.
        /// </summary>
        private static readonly double DefaultUserSyncInterval = 60 * 4; // 4 hours in minutes
        public const string SignInCallback = "/SignInCallback";
        /// <summary>
        /// This field is static, so the secret kept by the loading constructor is still there for a
        /// later instance that only runs Validate. It is cleared once SSO is no longer configured.
        /// </summary>
        private static string _clientSecretBacking;
        private string _frontendUrl;

        public SsoConfiguration SsoConfiguration { get; set; }
        /// <summary>
        /// Before Init runs, _frontendUrl is null and this yields just "/SignInCallback".
        /// </summary>
        public string RedirectUrl => _frontendUrl + SignInCallback;

        /// <summary>
        /// The sync interval in minutes as edited in the form. Validate converts it into
        /// SyncInterval.
        /// </summary>
        public double SsoUserSyncIntervalBacking { get; set; }

        /// <summary>
        /// Filling either field counts as configured, and through RequiredIf that makes both fields
        /// required.
        /// </summary>
        public bool IsSsoConfigured => !string.IsNullOrWhiteSpace(SsoConfiguration.ClientId) || !string.IsNullOrWhiteSpace(SsoConfiguration.AuthorityUrl);

        /// <summary>
        /// The secret only has to be entered when SSO is configured and no stored secret exists to
        /// fall back on.
        /// </summary>
        public bool IsClientSecretRequired => IsSsoConfigured && string.IsNullOrEmpty(_clientSecretBacking);

        [RequiredIf(nameof(IsSsoConfigured), ErrorMessage = "IDS_CONFIGURATION_VIEW_SSO_AUTHORITYURL_REQUIRED_ERROR")]
        public string AuthorityUrl
        {
            get => SsoConfiguration.AuthorityUrl;
            set => SsoConfiguration.AuthorityUrl = value;
        }

        [RequiredIf(nameof(IsSsoConfigured), ErrorMessage = "IDS_CONFIGURATION_VIEW_SSO_CLIENT_ID_REQUIRED_ERROR")]
        public string ClientId
        {
            get => SsoConfiguration.ClientId;
            set => SsoConfiguration.ClientId = value;
        }
        [RequiredIf(nameof(IsClientSecretRequired), ErrorMessage = "IDS_CONFIGURATION_VIEW_SSO_CLIENT_SECRET_REQUIRED_ERROR")]
        public string ClientSecret
        {
            get => SsoConfiguration.ClientSecret;
            set => SsoConfiguration.ClientSecret = value;
        }

        public TimeSpan SyncInterval
        {
            get => SsoConfiguration.SyncInterval;
            set => SsoConfiguration.SyncInterval = value;
        }

        public SystemSettingsSsoViewModel(SsoConfiguration ssoConfig)
        {
            SsoConfiguration = ssoConfig ?? new SsoConfiguration();
            _clientSecretBacking = ssoConfig?.ClientSecret;
            // A stored zero interval is shown as 240 minutes. Any other value, for example 30
            // minutes, stays as it is.
            SsoUserSyncIntervalBacking = SsoConfiguration.SyncInterval.TotalMinutes == 0 ? DefaultUserSyncInterval : SsoConfiguration.SyncInterval.TotalMinutes;
            // The secret is blanked only after it has been kept in _clientSecretBacking, so the
            // form never renders it.
            SsoConfiguration.ClientSecret = null;
        }
        public SystemSettingsSsoViewModel()
        {
            SsoConfiguration = new SsoConfiguration
            {
                ClientSecret = null
            };
        }

        /// <summary>
        /// Validate is an iterator, so nothing here runs, side effects included, until the results
        /// are enumerated. The writes near the end happen only if enumeration reaches them.
        /// GetRequiredService throws when no IStringLocalizer is registered.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var lang = validationContext.GetRequiredService<IStringLocalizer>();
            var hasValidationIssue = false;

            if (IsSsoConfigured)
            {
                // The authority URL must parse as an absolute URI whose scheme is http or https,
                // compared without regard to case.
                if (!(Uri.TryCreate(SsoConfiguration.AuthorityUrl, UriKind.Absolute, out var authorityUrl) &&
                    new[] { "http", "https" }.Contains(authorityUrl.Scheme, StringComparer.OrdinalIgnoreCase))) // "http" and "https" are accepted URI schemes
                {
                    hasValidationIssue = true;
                    yield return new ValidationResult(lang.Raw("IDS_CONFIGURATION_VIEW_SSO_AUTHORITYURL_FORMAT_ERROR"),
                        new[] { nameof(AuthorityUrl) });
                }

                // Values at or above TimeSpan.MaxValue in minutes are rejected before
                // TimeSpan.FromMinutes could overflow.
                if (SsoUserSyncIntervalBacking >= TimeSpan.MaxValue.TotalMinutes)
                {
                    hasValidationIssue = true;
                    yield return new ValidationResult(lang.Raw("IDS_CONFIGURATION_VIEW_SSO_SYNC_INTERVAL_FORMAT_ERROR"),
                   new[] { nameof(SyncInterval) });
                }

                // The interval is applied only when every check passed. Zero becomes 240 minutes,
                // and the backing value is rewritten from the result so the two agree.
                if (!hasValidationIssue)
                {
                    SyncInterval = TimeSpan.FromMinutes(SsoUserSyncIntervalBacking == 0 ? DefaultUserSyncInterval : SsoUserSyncIntervalBacking);
                    SsoUserSyncIntervalBacking = SyncInterval.TotalMinutes;
                }

                // An empty submitted secret means the stored secret is kept.
                if (string.IsNullOrEmpty(ClientSecret) && !hasValidationIssue)
                {
                    ClientSecret = _clientSecretBacking;
                }
            }

            // Clearing both SSO fields also drops the stored secret, so a later save cannot
            // restore it.
            if (!IsSsoConfigured)
            {
                _clientSecretBacking = null;
            }
        }

        public void Init(string frontendUrl)
        {
            _frontendUrl = frontendUrl;
        }
    }
}
