namespace Alrinor.Sprout.Configuration
{
    using Microsoft.Win32;

    /// <summary>
    /// Fixed values of the setting storage.
    /// </summary>
    internal static class Constants
    {
        /// <summary>Priority of the registry provider among the storage providers (higher first).</summary>
        public const int RegistryProviderPriority = 100;

        /// <summary>The registry hive the settings are kept in.</summary>
        public const RegistryHive SystemPersistenceLocation = RegistryHive.CurrentUser;

        /// <summary>The registry key under which the settings are kept.</summary>
        public const string SettingsRoot = @"Software\Alrinor Geosystems\Infinity\Settings";

        /// <summary>Name of the table, and of its two columns, in which a file keeps settings.</summary>
        public const string FileProviderDataTable = "Settings";
        public const string FileProviderDataTableKeyColumn = "Key";
        public const string FileProviderDataTableValueColumn = "Value";

        /// <summary>Separators of the parts of a settings file name.</summary>
        public const string DashSeparator = "-";
        public const string DotSeparator = ".";
        public const string UnderscoreSeparator = "_";
    }
}
