/*
 * Constant display texts for the launcher. Each one is a compile-time string that callers embed
 * directly.
 */
namespace Alrinor.Sprout.Windows.Launcher.Properties
{
    /// <summary>
    /// Display texts of the launcher.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Ends in a colon and a space, so a value can be appended after it.
        /// </summary>
        internal const string System_Dumps_Platform_Disclaimer = ".NET Framework: ";

        internal const string AppEntry_Main_Infinity_is_already_running_in_a_different_session_ = "Infinity is already running in a different session.";

        internal const string AppEntry_Main_There_was_a_fatal_error_executing_the_Main_application_ = "There was a fatal error executing the main application.";

        /// <summary>
        /// {0} takes the module and {1} its version, as composite format placeholders.
        /// </summary>
        internal const string AssemblyLoading_ModularityExceptionMessage = "Module {0} (version {1}) could not be loaded.";
    }
}
