namespace Alrinor.Sprout.Utility
{
    using System.IO;

    public static partial class FileUtils
    {
        /// <summary>
        /// Tells whether the name holds a character that the file system refuses in a file name.
        /// </summary>
        public static bool ContainsInvalidFileNameChars(string fileName)
        {
            return fileName != null && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0;
        }
    }
}
