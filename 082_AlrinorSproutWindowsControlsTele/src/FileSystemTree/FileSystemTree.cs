/*
 * A WPF control that lists the folder groups of a picker and tracks the selected folder path.
 * Refresh runs on Loaded and through RefreshCommand, and rebuilds the groups list in a fixed
 * order: one group per customizer special node, then the Favorites, Recent and Libraries groups
 * that are not hidden, and last a Computer group of ready drives. SelectedPath is a two-way
 * dependency property. Each change to it, and each Refresh, picks again the group whose directory
 * path is the longest prefix of SelectedPath. A change of group raises SelectedGroupChanged, which
 * CurrentSpecialNodeChanged listeners also receive.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Caliburn.Micro;

    /// <summary>
    /// The folder tree of the file and folder pickers: the customizer's special folders, favourite, recent and library
    /// folders, and this computer's drives, with the selected folder path.
    /// </summary>
    public class FileSystemTree : Control
    {
        /// <summary>
        /// Binds two-way by default, so a path chosen inside the control, for example by TryGoUp,
        /// flows back to the bound source; the change callback then picks the selected group again.
        /// </summary>
        public static readonly DependencyProperty SelectedPathProperty =
            DependencyProperty.Register(nameof(SelectedPath), typeof(string), typeof(FileSystemTree),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedPathChanged));

        private readonly BindableCollection<GroupViewModel> groups = new BindableCollection<GroupViewModel>();
        private GroupViewModel selectedGroup;

        static FileSystemTree()
        {
            // Makes the control take the theme style keyed by its own type instead of the style of
            // Control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FileSystemTree), new FrameworkPropertyMetadata(typeof(FileSystemTree)));
        }

        public FileSystemTree()
        {
            RefreshCommand = new DelegateCommand<object>(o => Refresh());
            // Groups are built when the control is loaded, so the customizer and the Hide and
            // ShowHiddenFolders settings must be set before then; later changes to them take
            // effect only on the next Refresh.
            Loaded += (s, e) => Refresh();
        }

        public event EventHandler SelectedGroupChanged;

        /// <summary>
        /// Raised with SelectedGroupChanged: the special node of the selected group may have changed.
        /// </summary>
        public event EventHandler CurrentSpecialNodeChanged { add => SelectedGroupChanged += value; remove => SelectedGroupChanged -= value; }

        /// <summary>
        /// The customizer's special node whose own view the selected group shows; null for any other group.
        /// </summary>
        public IDirectoryTreeSpecialNode CurrentSpecialNode => (SelectedGroup as GroupWithOwnViewViewModel) is GroupWithOwnViewViewModel g
            ? FileSystemTreeCustomizer?.SpecialNodes?.FirstOrDefault(n => n.GroupView == g.View) : null;

        public IEnumerable Groups => this.groups;

        public bool HideFavoritesGroup { get; set; }

        public bool HideRecentGroup { get; set; }

        public bool HideLibraryGroup { get; set; }

        public bool ShowHiddenFolders { get; set; }

        public IFileSystemTreeCustomizer FileSystemTreeCustomizer { get; set; }

        public ICommand RefreshCommand { get; }

        public string SelectedPath
        {
            get => (string)GetValue(SelectedPathProperty);
            set => SetValue(SelectedPathProperty, value);
        }

        internal GroupViewModel SelectedGroup
        {
            get => this.selectedGroup;
            private set
            {
                // Returns early when the group is unchanged, so listeners hear only real changes;
                // UpdateSelectedGroup falls back to the current group, and then no event is
                // raised.
                if (this.selectedGroup == value)
                {
                    return;
                }

                this.selectedGroup = value;
                SelectedGroupChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A local path that starts at a drive root and holds no character a path may not hold; UNC paths are not.
        /// </summary>
        public static bool IsWellformatedPath(string path)
        {
            // "C:" and "C:\Data" pass. "\\server\share" fails the UNC check, "Data\x" fails the
            // drive-letter check, and "C:Data" fails the check on its third character.
            return !string.IsNullOrWhiteSpace(path)
                   && path.IndexOfAny(Path.GetInvalidPathChars()) < 0
                   && !path.StartsWith(@"\\", StringComparison.Ordinal)
                   && path.Length >= 2 && char.IsLetter(path[0]) && path[1] == ':'
                   && (path.Length == 2 || path[2] == Path.DirectorySeparatorChar || path[2] == Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        /// Selects the parent folder of the selected one; false when there is none.
        /// </summary>
        public bool TryGoUp()
        {
            // Trims trailing separators first, so "C:\Data\" gives "C:\" and not "C:\Data". When
            // GetDirectoryName finds no parent, the result is null or empty and the method returns
            // false.
            string parent = string.IsNullOrEmpty(SelectedPath) ? null : Path.GetDirectoryName(SelectedPath.TrimEnd(Path.DirectorySeparatorChar));
            if (string.IsNullOrEmpty(parent))
            {
                return false;
            }

            SelectedPath = parent;
            return true;
        }

        /// <summary>
        /// Rebuilds the groups from the customizer and the drives.
        /// </summary>
        public void Refresh()
        {
            // Every group and directory view model is replaced, so the selected group afterwards
            // comes from the new list.
            this.groups.Clear();
            var customizer = FileSystemTreeCustomizer;
            if (customizer != null)
            {
                // A null SpecialNodes list counts as empty. A node with its own view wins over a
                // node with a path; a node with neither becomes a plain group.
                foreach (var node in customizer.SpecialNodes ?? new IDirectoryTreeSpecialNode[0])
                {
                    this.groups.Add(node.GroupView != null ? new GroupWithOwnViewViewModel(node)
                        : !string.IsNullOrEmpty(node.CompletePath) ? new GroupWithPathViewModel(node)
                        : new GroupViewModel(node));
                }

                // A hidden group passes null, so AddGroup skips it and adds no empty group. These
                // three groups exist only when there is a customizer.
                AddGroup("Favorites", "DirectoryTreeFavoritesImage", HideFavoritesGroup ? null : customizer.GetFavoriteEntries());
                AddGroup("Recent", "DirectoryTreeRecentImage", HideRecentGroup ? null : customizer.GetRecentEntries());
                AddGroup("Libraries", "DirectoryTreeLibraryImage", HideLibraryGroup ? null : customizer.GetLibraryEntries());
            }

            var computer = new GroupViewModel("Computer", "DirectoryTreeComputerImage");
            // Drives that are not ready are left out. The Computer group is added even without a
            // customizer, and it is always last.
            computer.Directories.AddRange(DriveInfo.GetDrives().Where(d => d.IsReady).Select(d => (DirectoryViewModel)new RootDirectoryViewModel(computer, d)));
            this.groups.Add(computer);

            // Only top-level directories get the hidden-folder setting here; it is copied once for
            // each Refresh.
            foreach (var directory in this.groups.SelectMany(g => g.Directories))
            {
                directory.ShowHiddenFolders = ShowHiddenFolders;
            }

            UpdateSelectedGroup();
        }

        private static void OnSelectedPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FileSystemTree)d).UpdateSelectedGroup();
        }

        /// <summary>
        /// Paths whose folders no longer exist are dropped, but the group is still added even if
        /// none remain.
        /// </summary>
        private void AddGroup(string name, string image, System.Collections.Generic.IEnumerable<string> paths)
        {
            if (paths == null)
            {
                return;
            }

            var group = new GroupViewModel(name, image);
            group.SetDirectories(paths.Where(Directory.Exists).Select(p => new DirectoryInfo(p)));
            this.groups.Add(group);
        }

        /// <summary>
        /// The selected group is the one whose folder holds the selected path most closely.
        /// </summary>
        private void UpdateSelectedGroup()
        {
            string path = SelectedPath;
            // With an empty path the selected group stays as it is.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // With "C:\Data\A" selected, a Favorites entry "C:\Data" (7 characters) beats the
            // drive root "C:\" (3), so Favorites is selected. The prefix test ignores case. When
            // nothing matches, the current group is kept.
            SelectedGroup = this.groups
                .SelectMany(g => g.Directories.Select(dir => new { Group = g, Path = dir.CompletePath }))
                .Where(x => !string.IsNullOrEmpty(x.Path) && path.StartsWith(x.Path, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(x => x.Path.Length)
                .Select(x => x.Group)
                .FirstOrDefault() ?? SelectedGroup;
        }
    }
}
