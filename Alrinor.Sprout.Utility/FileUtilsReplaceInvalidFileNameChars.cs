namespace Alrinor.Sprout.Utility
{
    using System.IO;

    public static partial class FileUtils
    {
        /// <summary>
        /// Replaces each character that the file system refuses in a file name with the given one.
        /// </summary>
        public static string ReplaceInvalidFileNameChars(this string fileName, char replacement)
        {
            if (fileName == null)
                return null;
            foreach (var c in Path.GetInvalidFileNameChars())
                fileName = fileName.Replace(c, replacement);
            return fileName;
        }
    }
}
