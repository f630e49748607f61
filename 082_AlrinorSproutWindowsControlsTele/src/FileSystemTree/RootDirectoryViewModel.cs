using System.IO;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    /// <summary>
    /// The top directory of a drive in the file system tree; it is its own drive, so the directories
    /// below it ask it whether the drive is ready.
    /// </summary>
    internal sealed class RootDirectoryViewModel : DirectoryViewModel
    {
        public RootDirectoryViewModel(GroupViewModel parent, DriveInfo drive)
            : base(parent, drive)
        {
            this.DriveInfo = drive;
        }

        public DriveInfo DriveInfo { get; }
    }
}
