/*
 * Serves localized strings from the assembly's embedded resources, each through a static property
 * that looks up one key in a shared ResourceManager using an optional culture override.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
namespace Alrinor.Sprout.Data.Idex.Properties
{
    [DebuggerNonUserCode]
    internal class Resources
    {
        /// <summary>
        /// Filled on the first read of ResourceManager and reused by every later lookup.
        /// </summary>
        private static ResourceManager resourceMan = null;

        /// <summary>
        /// While null, GetString falls back to the current UI culture.
        /// </summary>
        private static CultureInfo resourceCulture = null;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must match the embedded resource name, or lookups throw
                    // MissingManifestResourceException.
                    resourceMan = new ResourceManager("Alrinor.Sprout.Data.Idex.Properties.Resources", typeof(Alrinor.Sprout.Data.Idex.Properties.Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                // Affects every string property read after this assignment.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each such property re-reads the resource on every access and yields null if the key is
        /// absent.
        /// </summary>
        internal static string IdexFile_DataFormat => ResourceManager.GetString("IdexFile_DataFormat", resourceCulture);

        internal static string IdexFile_GetDetails_Unknown => ResourceManager.GetString("IdexFile_GetDetails_Unknown", resourceCulture);

        internal static string IdexFile_SupportedFileExtension => ResourceManager.GetString("IdexFile_SupportedFileExtension", resourceCulture);

        internal static string IdexFile_SupportedFileType => ResourceManager.GetString("IdexFile_SupportedFileType", resourceCulture);

        internal Resources()
        {
        }
    }
}
