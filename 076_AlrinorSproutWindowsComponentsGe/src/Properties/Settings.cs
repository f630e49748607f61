namespace Alrinor.Sprout.Windows.Components.Geospatial.Properties
{
    /// <summary>
    /// This assembly's user settings (the part had no Settings.settings file): the Mapillary client
    /// id the feature-info tool sends with its street-level image requests; empty until configured.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string MapillaryClientID => (string)this[nameof(MapillaryClientID)];
    }
}
