using System.IO;

namespace Alrinor.Sprout.Utility
{
    public static partial class FileUtils
    {
        private const int MaxPathLength = 259;

        /// <summary>
        /// Returns the path unchanged while it fits the Windows path limit; a longer one is moved into the fallback folder under its
        /// own file name, whose stem is cut (the extension kept) if the path is still too long.
        /// </summary>
        public static string GetSafeShortenFilePath(string filePath, string fallbackFolder)
        {
            if (filePath.Length <= MaxPathLength)
            {
                return filePath;
            }

            var extension = Path.GetExtension(filePath);
            var stem = Path.GetFileNameWithoutExtension(filePath);
            var shortened = Path.Combine(fallbackFolder, stem + extension);
            var excess = shortened.Length - MaxPathLength;
            if (excess > 0 && excess < stem.Length)
            {
                shortened = Path.Combine(fallbackFolder, stem.Substring(0, stem.Length - excess) + extension);
            }

            return shortened;
        }
    }
}
