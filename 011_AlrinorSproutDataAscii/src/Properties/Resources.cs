/*
 * Typed access to this assembly's string resources. Each property asks one shared ResourceManager
 * for the key spelled exactly like the property's name and passes resourceCulture along. The
 * manager is built on first use and kept for every later lookup. A key that no resource file holds
 * makes GetString return null rather than throw.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
namespace Alrinor.Sprout.Data.Ascii.Properties
{
    /// <summary>
    /// Strongly typed access to the part's strings in Resources.resx.
    /// </summary>
    [DebuggerNonUserCode]
    internal class Resources
    {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs, then holds the same manager for
        /// the life of the process.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Null means every lookup uses the current UI culture at the moment of the call.
        /// </summary>
        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // Lazy creation, so nothing is loaded until a string is first asked for; the check
                // takes no lock.
                if (resourceMan == null)
                {
                    // The base name must equal the namespace-qualified name of the embedded
                    // Resources file in this assembly, or lookups cannot find it.
                    resourceMan = new ResourceManager("Alrinor.Sprout.Data.Ascii.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The key string must stay identical to the entry name in Resources.resx; renaming an
        /// entry there means renaming it here too.
        /// </summary>
        internal static string AsciiImportDefaultAtrributeNamePrefix => ResourceManager.GetString("AsciiImportDefaultAtrributeNamePrefix", resourceCulture);

        internal static string CheckFileResult_Ascii => ResourceManager.GetString("CheckFileResult_Ascii", resourceCulture);

        internal static string DisplayName_GemosNow => ResourceManager.GetString("DisplayName_GemosNow", resourceCulture);

        internal static string ExportElmenexAiProFlight_DisplayName => ResourceManager.GetString("ExportElmenexAiProFlight_DisplayName", resourceCulture);

        internal static string FileTypeName_GemosNow => ResourceManager.GetString("FileTypeName_GemosNow", resourceCulture);

        internal static string FormatName_Ascii => ResourceManager.GetString("FormatName_Ascii", resourceCulture);

        internal static string ImportColumnContentDefinition_GetAsciiType_Invalid_column_detected___FORMAT_IS_FIXED_TO_SINGLE_CHARACTER => ResourceManager.GetString("ImportColumnContentDefinition_GetAsciiType_Invalid_column_detected___FORMAT_IS_FIXED_TO_SINGLE_CHARACTER", resourceCulture);

        internal static string SupportedExtensions_Ascii => ResourceManager.GetString("SupportedExtensions_Ascii", resourceCulture);

        internal static string SupportedFileTypeExportElmenexAiProFlight => ResourceManager.GetString("SupportedFileTypeExportElmenexAiProFlight", resourceCulture);
    }
}
