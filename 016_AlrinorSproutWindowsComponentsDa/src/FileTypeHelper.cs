/*
 * Resolves a display name for a file extension from the Windows registry and caches it per
 * extension in one shared instance. The lookup follows the extension key to its file class key and
 * reads the description there. If that is missing it falls back to the class name, and without a
 * class it falls back to generic text built from the extension.
 */
namespace Alrinor.Sprout.Windows.Components.Data
{
    using System;
    using System.Collections.Concurrent;
    using System.Globalization;

    using Microsoft.Win32;

    using Properties;

    internal class FileTypeHelper
    {
        private static readonly Lazy<FileTypeHelper> InstanceField = new Lazy<FileTypeHelper>(() => new FileTypeHelper());

        /// <summary>
        /// Keyed by the extension exactly as passed; the default string comparison is
        /// case-sensitive, so ".TXT" and ".txt" get separate entries.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> fileTypes = new ConcurrentDictionary<string, string>();

        private FileTypeHelper()
        {
        }

        public static FileTypeHelper Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        public string GetTypeDescription(string extensionWithDot)
        {
            // GetOrAdd returns the stored description when the key is already present, so the
            // first description stored for an extension is the one every later call sees.
            return this.fileTypes.GetOrAdd(extensionWithDot, this.GetTypeDescriptionInternal(extensionWithDot));
        }

        /// <summary>
        /// Reads the file type description from the registry; if there is none, returns the file class, and if there is no file class, a generic description built from the extension.
        /// </summary>
        /// <param name="extensionWithDot">
        /// The extension with dot.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetTypeDescriptionInternal(string extensionWithDot)
        {
            // The single-pass loop lets break jump straight to the generic fallback below.
            do
            {
                string fileClass = string.Empty;
                using (RegistryKey extensionRegistryKey = Registry.ClassesRoot.OpenSubKey(extensionWithDot))
                {
                    if (extensionRegistryKey != null)
                    {
                        // The key's default value names the file class; a non-string value becomes
                        // null through as and is treated like a missing one.
                        fileClass = extensionRegistryKey.GetValue(string.Empty) as string;
                    }
                }

                if (string.IsNullOrEmpty(fileClass))
                {
                    break;
                }

                string typeDescription = string.Empty;
                using (RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(fileClass))
                {
                    if (registryKey != null)
                    {
                        typeDescription = registryKey.GetValue(string.Empty) as string;
                    }
                }

                if (!string.IsNullOrEmpty(typeDescription))
                {
                    return typeDescription;
                }

                return fileClass;
            }
            while (false);

            // TrimStart removes every leading dot, so ".tar" and "..tar" both yield "tar" for the
            // format.
            return string.Format(CultureInfo.InvariantCulture, Resources.FileViewModel_File, extensionWithDot.TrimStart('.'));
        }
    }
}
