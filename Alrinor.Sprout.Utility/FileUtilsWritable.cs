namespace Alrinor.Sprout.Utility
{
    using System;
    using System.IO;

    public static partial class FileUtils
    {
        /// <summary>
        /// True when the directory exists and a file can be created in it; the probe file is
        /// deleted again.
        /// </summary>
        public static bool IsDirectoryWritable(string path)
        {
            if (!Directory.Exists(path))
            {
                return false;
            }

            try
            {
                var probe = Path.Combine(path, Path.GetRandomFileName());
                using (File.Create(probe, 1, FileOptions.DeleteOnClose))
                {
                }

                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
