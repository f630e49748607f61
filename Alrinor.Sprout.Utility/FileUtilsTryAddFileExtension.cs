using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Utility
{
    public static partial class FileUtils
    {
        /// <summary>
        /// Returns the path unchanged when it ends with one of the extensions, else with the first extension added.
        /// </summary>
        public static string TryAddFileExtension(this string targetPath, params string[] extensions)
        {
            return TryAddFileExtension(targetPath, (IEnumerable<string>)extensions);
        }

        public static string TryAddFileExtension(string targetPath, IEnumerable<string> extensions)
        {
            var normalized = extensions.Select(e => e.StartsWith(".") ? e : "." + e).ToArray();
            var extension = Path.GetExtension(targetPath);
            return normalized.Any(e => string.Equals(e, extension, StringComparison.OrdinalIgnoreCase)) ? targetPath : targetPath + normalized[0];
        }
    }
}
