using System.IO;

namespace Alrinor.Sprout.Service.Clients
{
    internal static class FileUtility
    {
        /// <summary>
        /// Gives the path of <paramref name="fileName"/> in the folder <paramref name="folderName"/> of the temporary folder, creating that folder.
        /// </summary>
        public static string GetTempPath(string fileName, string folderName)
        {
            string folder = Path.Combine(Path.GetTempPath(), folderName);
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }
    }
}
