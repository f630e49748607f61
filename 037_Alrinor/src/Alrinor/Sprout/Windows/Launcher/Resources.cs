/*
 * Constant log messages, a splash-screen label and two setting names for the launcher. The texts
 * containing {0} are composite format strings that need one argument.
 */
namespace Alrinor.Sprout.Windows.Launcher
{
    /// <summary>
    /// Log texts and setting names of the launcher.
    /// </summary>
    internal static class Resources
    {
        internal const string Log_LaunchOsVersion = "Operating system: {0}";

        internal const string SplashScreen_Version = "Version";

        internal const string Selected_Branding_and_has_been_disabled_ = "The selected branding could not be loaded and has been disabled: {0}";

        internal const string The_operation_has_been_abandoned_with_an_exception_ = "The operation has been abandoned with an exception.";

        /// <summary>
        /// Ends with a space, so a path can be appended.
        /// </summary>
        internal const string Move_Item_File_Not_Found = "File not found: ";

        /// <summary>
        /// Starts with a space, so it follows a preceding file name.
        /// </summary>
        internal const string This_File_cannot_be_loaded_with_extreme = " cannot be loaded.";

        internal const string OptimizeProfile = "DisableOptimizeProfile";

        internal const string StartupProfile = "Startup.profile";
    }
}
