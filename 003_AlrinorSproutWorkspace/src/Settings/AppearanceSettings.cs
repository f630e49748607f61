using System;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Appearance settings, kept in the global catalog (see SettingGovernor).
    /// </summary>
    [Serializable]
    public class AppearanceSettings : PersistenceSettings
    {
        /// <summary>Default (empty) <see cref="AppearanceSettings" />.</summary>
        public static AppearanceSettings Default { get; } = new AppearanceSettings();

        /// <inheritdoc />
        public override string SettingsKey => "appearance";
    }
}
