/*
 * Format name, file filter and file-type labels for SKI-ASCII. Each is a get-only property that
 * returns a fixed string.
 */
namespace Alrinor.Sprout.Data.SkiAscii.Properties
{
    /// <summary>
    /// The SKI-ASCII format's display texts.
    /// </summary>
    internal static class Resources
    {
        internal static string DataMapping_SkiAscii => "SKI-ASCII";

        /// <summary>
        /// A wildcard pattern that matches files with the .asc extension.
        /// </summary>
        internal static string SupportedFileExtensionSkiAscii => "*.asc";

        internal static string SupportedFileTypeExportSkiAscii => "SKI-ASCII file";

        internal static string SupportedFileTypeImportSkiAscii => "SKI-ASCII file";
    }
}
