using System;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Localization settings, kept in the global catalog (see SettingGovernor).
    /// </summary>
    [Serializable]
    public class LocalizationSettings : PersistenceSettings
    {
        /// <summary>Default (empty) <see cref="LocalizationSettings" />.</summary>
        public static LocalizationSettings Default { get; } = new LocalizationSettings();

        /// <inheritdoc />
        public override string SettingsKey => "localization";
    }
}
