namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    public static class ApplicationPaths
    {
        /// <summary>
        /// Directory path used to save application specific files.
        /// </summary>
        public const string AppData = "App_Files";

        /// <summary>
        /// ClientBin and WebBin are folder names.
        /// </summary>
        public const string ClientBin = "ClientBin";
        public const string WebBin = "bin";
        /// <summary>
        /// The name of the help folder containing the manuals.
        /// </summary>
        public const string Help = "help";
        /// <summary>
        /// The name of the folder containing the localizations.
        /// </summary>
        public const string Localization = "Localization";
        /// <summary>
        /// The name of the folder containing localizable files.
        /// </summary>
        public const string Resources = "Resources";

        /// <summary>
        /// The three bundle paths below are all built under this folder name, so renaming it moves
        /// every theme bundle.
        /// </summary>
        internal const string ContentThemes = "css-gen";
        /// <summary>
        /// Gives "~/css-gen/Theme-main/".
        /// </summary>
        internal static readonly string BundleAdminVirtualPath = $"~/{ContentThemes}/Theme-main/";
        internal static readonly string BundleLoginPageVirtualPath = $"~/{ContentThemes}/Theme-login/";
        internal static readonly string BundleUserPortalVirtualPath = $"~/{ContentThemes}/Theme-user/";
    }
}
