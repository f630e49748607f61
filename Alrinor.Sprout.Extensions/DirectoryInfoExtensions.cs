namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Extension methods for <see cref="DirectoryInfo"/>.
    /// </summary>
    public static class DirectoryInfoExtensions
    {
        /// <summary>
        /// The nearest folder at or below the given one that holds files, level by level and by name within a level;
        /// the given folder itself when no folder below it holds any.
        /// </summary>
        public static DirectoryInfo GetFirstSubDirectoryWithFiles(this DirectoryInfo directory)
        {
            if (directory == null)
            {
                throw new ArgumentNullException(nameof(directory));
            }

            var pending = new Queue<DirectoryInfo>();
            pending.Enqueue(directory);
            while (pending.Count > 0)
            {
                var current = pending.Dequeue();
                if (current.EnumerateFiles().Any())
                {
                    return current;
                }

                foreach (var subDirectory in current.EnumerateDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase))
                {
                    pending.Enqueue(subDirectory);
                }
            }

            return directory;
        }
    }
}
