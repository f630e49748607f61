/*
 * Acts as a top-level tree node that shows a fixed name and image over a list of directory view
 * models, which it builds either from a special node or from a directory list passed to
 * SetDirectories. It has no parent, cannot be edited, and its Reload passes on to each listed
 * directory.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Caliburn.Micro;

    /// <summary>
    /// A top-level group of the file system tree (a special folder, favourites, recent folders, this computer's drives):
    /// a header over the directories it lists.
    /// </summary>
    internal class GroupViewModel : PropertyChangedBase, IFileSystemTreeItemViewModel
    {
        /// <summary>
        /// Children and Directories both return this same instance, so a change raises
        /// notifications through either one.
        /// </summary>
        private readonly BindableCollection<DirectoryViewModel> directories = new BindableCollection<DirectoryViewModel>();
        private bool isExpanded = true;

        public GroupViewModel(string name, string image)
        {
            Name = name;
            Image = image;
        }

        /// <summary>
        /// A null special node gives a group with a null name and image and no directories, rather
        /// than throwing.
        /// </summary>
        public GroupViewModel(IDirectoryTreeSpecialNode specialNode)
            : this(specialNode?.GroupHeader, specialNode?.ImageKey)
        {
            if (specialNode?.Directories != null)
            {
                SetDirectories(specialNode.Directories);
            }
        }

        public IEnumerable<IFileSystemTreeItemViewModel> Children => this.directories;

        public BindableCollection<DirectoryViewModel> Directories => this.directories;

        public double IconOpacity => 1.0;

        public string Image { get; }

        public bool IsEditable => false;

        public bool IsExpanded
        {
            get => this.isExpanded;
            set
            {
                this.isExpanded = value;
                NotifyOfPropertyChange(nameof(IsExpanded));
            }
        }

        public bool IsReadOnly => true;

        public string Name { get; }

        public IFileSystemTreeItemViewModel Parent => null;

        public string ToolTip => null;

        /// <summary>
        /// Since a group has no parent, its path is its name alone.
        /// </summary>
        public string TreePath => Name;

        /// <summary>
        /// Lists the given directories under this group, in the given order.
        /// </summary>
        public void SetDirectories(IEnumerable<DirectoryInfo> directoryInfos)
        {
            // Clearing first makes each call replace the list, so repeating a call does not
            // duplicate entries.
            this.directories.Clear();
            // Each child gets this group as its parent.
            this.directories.AddRange(directoryInfos.Select(d => new DirectoryViewModel(this, d)));
        }

        public virtual void Reload()
        {
            foreach (var directory in this.directories)
            {
                // The group holds no state of its own to refresh, so it only passes the call on to
                // each directory.
                directory.Reload();
            }
        }
    }
}
