/*
 * Groups the general, notification, infrastructure and SSO settings sections into one model. The
 * empty constructor gives every section its default state. The other constructor passes the same
 * configuration entries to the three entry-based sections and the SSO configuration to the SSO
 * section, which removes the client secret from that configuration.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Settings
{
    public sealed class SystemSettingsViewModel
    {
        public SystemSettingsGeneralViewModel General { get; set; }
        public SystemSettingNotificationViewModel Notification { get; set; }
        public SystemSettingsInfrastructureViewModel Infrastructure { get; set; }

        public SystemSettingsSsoViewModel Sso { get; set; }

        public SystemSettingsViewModel()
        {
            General = new SystemSettingsGeneralViewModel();
            Notification = new SystemSettingNotificationViewModel();
            Infrastructure = new SystemSettingsInfrastructureViewModel();
            Sso = new SystemSettingsSsoViewModel();
        }

        /// <summary>
        /// After either constructor, all four sections are non-null.
        /// </summary>
        public SystemSettingsViewModel(ConfigurationEntity[] entities, SsoConfiguration ssoConfiguration)
        {
            General = new SystemSettingsGeneralViewModel(entities);
            Notification = new SystemSettingNotificationViewModel(entities);
            Infrastructure = new SystemSettingsInfrastructureViewModel(entities);
            Sso = new SystemSettingsSsoViewModel(ssoConfiguration);
        }
    }
}
