using System;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Unit template settings, kept in the workspace catalog (see SettingGovernor).
    /// </summary>
    [Serializable]
    public class UnitTemplate : PersistenceSettings
    {
        /// <summary>Default (empty) <see cref="UnitTemplate" />.</summary>
        public static UnitTemplate Default { get; } = new UnitTemplate();

        /// <inheritdoc />
        public override string SettingsKey => "unitTemplate";
    }
}
