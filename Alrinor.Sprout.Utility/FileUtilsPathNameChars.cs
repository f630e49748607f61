namespace Alrinor.Sprout.Utility
{
    using System.IO;

    public static partial class FileUtils
    {
        /// <summary>
        /// Tells whether the path holds a character that the file system refuses in a path name.
        /// </summary>
        public static bool ContainsInvalidPathNameChars(string pathName)
        {
            return pathName != null && pathName.IndexOfAny(Path.GetInvalidPathChars()) >= 0;
        }
    }
}
