using System;
using System.IO;

namespace Alrinor.Sprout.Utility
{
    public static partial class FileUtils
    {
        /// <summary>
        /// Tells whether the path is a UNC path or lies on a network drive.
        /// </summary>
        public static bool IsNetworkPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            if (path.StartsWith(@"\\", StringComparison.Ordinal) || path.StartsWith("//", StringComparison.Ordinal)) return true;
            var root = Path.GetPathRoot(Path.GetFullPath(path));
            return !string.IsNullOrEmpty(root) && root.Length > 1 && root[1] == ':' && new DriveInfo(root).DriveType == DriveType.Network;
        }
    }
}
