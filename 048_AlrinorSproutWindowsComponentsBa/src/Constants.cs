namespace Alrinor.Sprout.Windows.Components.Backstage
{
    using Alrinor.Sprout.Branding;

    /// <summary>
    /// The fixed names that the backstage pages share.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The registry key the image-processing host is stored under (110's notification program reads it there).
        /// </summary>
        internal const string RegistryBase = Product.Registry.Keys.Application;

        /// <summary>
        /// The registry value holding the image-processing host as "host|port|user|password".
        /// </summary>
        internal const string MvsSettingsKey = "ServiceHost";

        /// <summary>
        /// Separates the fields of the image-processing host value.
        /// </summary>
        internal const string SettingDelimiter = "|";

        /// <summary>
        /// The localization bundle that lists the tutorial videos.
        /// </summary>
        internal const string TutorialBundle = "Tutorials";

        /// <summary>
        /// The data type of a bundle item that is a web address.
        /// </summary>
        internal const string URL = "URL";
    }
}
