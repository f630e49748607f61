/*
 * Wraps a FileSystemInfo as a display row. The constructor splits files from directories to fill
 * type, size, name and key, then builds two sort helpers. Those helpers read back from the item
 * through the static GetName and GetFileSize callbacks.
 */
using System;
using System.IO;

using Alrinor.Sprout.Utility;

using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    internal class FileSystemItem
    {
        private string name;

        public FileSystemItem(System.IO.FileSystemInfo fileSystemInfo, IFileSortingSource sortingSource, string icon)
        {
            this.FileSystemInfo = fileSystemInfo;
            // Any FileSystemInfo that is not a FileInfo, such as a DirectoryInfo, takes the
            // directory branch; a null argument throws at fileSystemInfo.Name.
            var fileInfo = fileSystemInfo as System.IO.FileInfo;
            if (fileInfo != null)
            {
                this.Type = FileUtils.GetFileTypeDescription(fileInfo.Extension);
                this.Size = FileSizeConverter.ToDisplayString(fileInfo.Length);
                // For report.txt the name becomes report, while Key keeps report.txt.
                name = System.IO.Path.GetFileNameWithoutExtension(fileInfo.FullName);
                Key = fileInfo.Name;
            }
            else
            {
                this.Type = "Directory";
                this.Size = string.Empty;
                name = fileSystemInfo.Name;
                Key = fileSystemInfo.Name;
            }

            this.Icon = icon;
            FileSystemName = new FileSystemName(this, fileInfo==null, sortingSource, GetName, GetName);
            SizeSorted = new FileSystemSortingProperty<long>(this, fileInfo==null, sortingSource, GetFileSize, GetName);
        }

        public System.DateTime CreationTime
        {
            get { return this.FileSystemInfo.CreationTime; }
        }

        public System.IO.FileSystemInfo FileSystemInfo { get; }

        public FileSystemName FileSystemName { get; }

        public string Icon { get; }

        public string Key { get; private set; }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                // Setting Name replaces Key too, so renaming report.txt to draft leaves the key as
                // draft, with no extension.
                Key = value;
            }
        }

        public string Size { get; }

        public FileSystemSortingProperty<long> SizeSorted { get; }

        public string Type { get; }

        private static long GetFileSize(object obj)
        {
            var fileInfo = ((FileSystemItem)obj).FileSystemInfo as System.IO.FileInfo;
            // Directories yield -1, which is below any real file length, as their size sort key.
            return fileInfo?.Length ?? -1;
        }

        private static string GetName(object obj)
        {
            return ((FileSystemItem)obj).Name;
        }
    }
}
