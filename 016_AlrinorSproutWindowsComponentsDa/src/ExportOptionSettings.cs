/*
 * Supplies one shared, lazily created export-options settings object through Default, and the
 * class-level provider attribute sends its loading and saving through SproutConfigurationProvider.
 */
using System;
using System.Configuration;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Components.Data
{
    [SettingsProvider(typeof(SproutConfigurationProvider))]
    public sealed class ExportOptionSettings : PersistenceSettingBase
    {
        /// <summary>
        /// Lazy runs CreateDefault only on the first read of Default, and in its default
        /// thread-safe mode it runs at most once even when threads read concurrently.
        /// </summary>
        private static readonly Lazy<ExportOptionSettings> DefaultInstance = new Lazy<ExportOptionSettings>(CreateDefault);

        public static ExportOptionSettings Default
        {
            get
            {
                return DefaultInstance.Value;
            }
        }

        [ApplicationScopedSetting]
        [SettingKind(SettingKind.ApplicationDefault)]
        [DefaultSettingValue("False")]
        public bool CreateDirectory
        {
            get
            {
                return true;
            }
            set
            {
            }

        }

        private static ExportOptionSettings CreateDefault()
        {
            return new ExportOptionSettings();
        }
    }
}
