namespace Alrinor.Sprout.Data
{
    public sealed partial class SupportedFileType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SupportedFileType"/> class; the display name is the unique id.
        /// </summary>
        public SupportedFileType(string displayName, bool isRawDataFilter, params string[] filenamePatterns)
            : this(displayName, displayName, isRawDataFilter, filenamePatterns)
        {
        }

        private static bool IsAllFilesFilterPattern(string pattern)
        {
            return pattern == "*" || pattern == "*.*";
        }
    }
}
