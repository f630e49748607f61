using System;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Application settings, kept in the global catalog (see SettingGovernor).
    /// </summary>
    [Serializable]
    public class ApplicationSettings : PersistenceSettings
    {
        /// <summary>Default (empty) <see cref="ApplicationSettings" />.</summary>
        public static ApplicationSettings Default { get; } = new ApplicationSettings();

        /// <inheritdoc />
        public override string SettingsKey => "application";
    }
}
