using System;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// GeoPackage file template settings, kept in the template catalog (see SettingGovernor).
    /// </summary>
    [Serializable]
    public class GeoPackageFileTemplate : PersistenceSettings
    {
        /// <summary>Default (empty) <see cref="GeoPackageFileTemplate" />.</summary>
        public static GeoPackageFileTemplate Default { get; } = new GeoPackageFileTemplate();

        /// <inheritdoc />
        public override string SettingsKey => "geoPackageFileTemplate";
    }
}
