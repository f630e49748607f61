using System;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Environment settings, kept in the global catalog (see SettingGovernor).
    /// </summary>
    [Serializable]
    public class EnvironmentSettings : PersistenceSettings
    {
        /// <summary>Default (empty) <see cref="EnvironmentSettings" />.</summary>
        public static EnvironmentSettings Default { get; } = new EnvironmentSettings();

        /// <inheritdoc />
        public override string SettingsKey => "environment";
    }
}
