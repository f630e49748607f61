/*
 * Represents one folder in a lazily loaded directory tree and keeps its child list, icon state and
 * file-system watching in step with the disk. The first read of Subdirectories starts a background
 * LoadSubdirectories, which scans the folder, builds child view models that share the same drive
 * root, and merges them into the bound collection through Application.Current.InvokeOnOwner.
 * Expanding or collapsing a node walks its loaded subtree to set IsVisible. Each IsVisible change
 * and each completed load reschedules SetMonitor, which starts or stops FileSystemWatcherManager
 * watching for watcher-root folders. Reload, CreateSubDirectory, Delete and RenameWithEditName act
 * on the disk and then rescan the affected folder.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    class DirectoryViewModel : PropertyChangedBase, IFileSystemTreeItemViewModel, IHaveCompletePath
    {
        /// <summary>
        /// Root view model of the drive this folder lies on, shared by all descendants. It is null
        /// for entries created under a group, in which case IsDriveReady falls back to whether the
        /// folder exists.
        /// </summary>
        private readonly RootDirectoryViewModel? drive;
        private readonly DirectoryInfo directoryInfo;
        private readonly BindableCollection<DirectoryViewModel> subdirectories = new();
        private readonly object monitorSyncRoot = new();
        private readonly object loadDirectorySyncRoot = new();
        private double iconOpacity = 1.0d;
        private string editName;
        private string image;
        private bool isExpanded;
        private bool isReady = true;
        private bool isVisible;
        /// <summary>
        /// Tri-state: null until the reparse-point check has run, true for drive roots and reparse
        /// points, false otherwise. Only true lets SetMonitor watch the folder.
        /// </summary>
        private bool? isWatcherRoot;
        /// <summary>
        /// Counts reads of Subdirectories that found it empty; only the read that raises it to 1
        /// starts a load.
        /// </summary>
        private int loadCount;
        private bool monitorEnabled;
        private string name;
        private string? treePath;
        private bool showHiddenFolders;
        /// <summary>
        /// Set only for entries created under a group. Such entries never load children, are
        /// skipped by SetMonitor, and throw on create, delete and rename.
        /// </summary>
        private readonly bool isNoChildrenViewModel;

        /// <summary>
        /// Creates a childless entry listed under a group. The display name can be resolved through
        /// NativeMethods.GetDisplayName, while EditName keeps the raw folder name.
        /// </summary>
        public DirectoryViewModel(GroupViewModel group, DirectoryInfo directory, bool translateName = false)
            : this()
        {
            if (group is null)
                throw new ArgumentNullException(nameof(group));
            if (directory is null)
                throw new ArgumentNullException(nameof(directory));

            Parent = group;
            this.isNoChildrenViewModel = true;
            this.directoryInfo = directory;
            this.name = translateName ? NativeMethods.GetDisplayName(directory.FullName) : directory.Name;
            this.editName = directory.Name;
            this.CompletePath = directory.FullName;
            this.isVisible = Parent.IsExpanded;

            // The existence check runs in the background rather than in the constructor; a missing
            // folder is dimmed to 0.3 opacity and marked not ready.
            Task.Factory.StartNew(() =>
            {
                if (this.directoryInfo.Exists)
                {
                    this.IconOpacity = 1d;
                    this.IsReady = true;
                }
                else
                {
                    this.IconOpacity = 0.3d;
                    this.IsReady = false;
                }
            }).ContinueWithErrorLogging();
        }

        /// <summary>
        /// Creates a child folder that inherits the parent's drive root and starts visible only
        /// when the parent is expanded.
        /// </summary>
        public DirectoryViewModel(DirectoryViewModel parent, DirectoryInfo directory)
            : this()
        {
            if (parent is null)
                throw new ArgumentNullException(nameof(parent));
            if (directory is null)
                throw new ArgumentNullException(nameof(directory));

            this.Parent = parent;
            this.drive = parent.drive;
            this.directoryInfo = directory;
            this.name = directory.Name;
            this.editName = directory.Name;
            this.CompletePath = directory.FullName;
            this.isVisible = parent.isExpanded;

            // If the attribute check fails, isWatcherRoot is left false.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Marks reparse points as watcher roots so SetMonitor will watch them
                    // directly.
                    this.isWatcherRoot = this.directoryInfo.Attributes.HasFlag(FileAttributes.ReparsePoint);
                }
                catch
                {
                    this.isWatcherRoot = false;
                    throw;
                }
            }).ContinueWithErrorLogging();

            this.isReady = IsDriveReady;
        }

        /// <summary>
        /// Only RootDirectoryViewModel may use this constructor. The node becomes its own drive
        /// reference, is a watcher root from the start and is visible at once.
        /// </summary>
        protected DirectoryViewModel(GroupViewModel parent, DriveInfo drive)
            : this()
        {
            if (drive is null)
                throw new ArgumentNullException(nameof(drive));

            if (GetType() != typeof(RootDirectoryViewModel))
                throw new NotSupportedException();

            this.drive = (RootDirectoryViewModel)this;
            this.directoryInfo = drive.RootDirectory;
            this.name = drive.Name;
            this.CompletePath = this.directoryInfo.FullName;
            this.isVisible = true;
            this.isWatcherRoot = true;
            Parent = parent;
        }

        private DirectoryViewModel()
        {
            // Every constructor chains here, so each node starts with the default folder image.
            this.image = "DirectoryTree_DefaultFolder";
        }

        /// <summary>
        /// Starts or stops file-system watching for this node. It returns at once for group entries
        /// and for nodes already known not to be watcher roots.
        /// </summary>
        protected void SetMonitor()
        {
            if (this.isWatcherRoot == false)
                return;

            if (isNoChildrenViewModel)
                return;

            Task.Factory.StartNew(() =>
            {
                // If the constructor's background check has not finished, the reparse-point test
                // is repeated here; a folder that is not a reparse point leaves the value null and
                // returns below.
                if (!this.isWatcherRoot.HasValue && this.directoryInfo.Attributes.HasFlag(FileAttributes.ReparsePoint))
                {
                    this.isWatcherRoot = true;
                }

                if (this.isWatcherRoot != true)
                    return;

                // The lock serializes concurrent SetMonitor tasks, and monitorEnabled makes Watch
                // and StopWatch run only when the state actually changes between watched and
                // unwatched.
                lock (this.monitorSyncRoot)
                {
                    // Watching requires the drive to be ready, the folder to exist, the node to be
                    // visible and its children to be loaded, so collapsing an ancestor or a failed
                    // load stops it.
                    bool monitor = IsDriveReady && this.directoryInfo.Exists && this.isVisible && this.SubdirectoriesLoaded;

                    if (monitor && !this.monitorEnabled)
                    {
                        FileSystemWatcherManager.Instance.Watch(this);
                        this.monitorEnabled = true;
                    }
                    else if (!monitor && this.monitorEnabled)
                    {
                        FileSystemWatcherManager.Instance.StopWatch(this);
                        this.monitorEnabled = false;
                    }
                }
            }).ContinueWithErrorLogging();
        }

        /// <summary>
        /// Rescans the folder and merges the result into the bound collection. It runs on the
        /// calling thread and serializes with other loads through loadDirectorySyncRoot.
        /// </summary>
        private void LoadSubdirectories()
        {
            if (isNoChildrenViewModel)
                return;

            lock (this.loadDirectorySyncRoot)
            {
                Stopwatch stopWatch = new();
                stopWatch.Start();

                // Children are built in a local list first, so the bound collection changes only
                // through InvokeOnOwner.
                BindableCollection<DirectoryViewModel> localSubdirectories = new();


                try
                {
                    if (IsDriveReady &&
                        this.directoryInfo.Exists)
                    {
                        this.IconOpacity = 1.0d;
                        DirectoryInfo[] directoryInfos = this.directoryInfo.GetDirectories("*.*", SearchOption.TopDirectoryOnly);
                        // Each new child takes this node's ShowHiddenFolders value before its own
                        // SubdirectoriesLoaded is true, so setting it triggers no reload.
                        localSubdirectories.AddRange(directoryInfos
                            .Where(s => !FileSystemFilter.IsFiltered(s, this.ShowHiddenFolders))
                            .Select(s => new DirectoryViewModel(this, s) { ShowHiddenFolders = this.ShowHiddenFolders }));
                        this.SubdirectoriesLoaded = true;
                    }
                    else
                    {
                        this.SubdirectoriesLoaded = false;
                        this.IconOpacity = 0.3d;
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // On failure, drive roots are only dimmed while other folders get the error
                    // image. SubdirectoriesLoaded turns false, which makes SetMonitor stop
                    // watching.
                    if (this != this.drive)
                        this.Image = "DirectoryTree_ErrorFolder";
                    else
                        this.IconOpacity = 0.3d;

                    this.SubdirectoriesLoaded = false;
                }
                catch
                {
                    if (this != this.drive)
                        this.Image = "DirectoryTree_ErrorFolder";
                    else
                        this.IconOpacity = 0.3d;

                    this.SubdirectoriesLoaded = false;
                }
                stopWatch.Stop();

                // A first load adds all children at once in natural name order, so Folder2 comes
                // before Folder10.
                if (this.subdirectories.Count == 0)
                {
                    Application.Current
                        .InvokeOnOwner(() => this.subdirectories.AddRange(localSubdirectories.OrderBy(s => s.Name, NaturalStringComparer.DefaultInstance)));
                }
                else
                {
                    // Existing children are keyed by upper-case full path, so matching ignores
                    // case. A second entry with the same key is removed as a duplicate.
                    Dictionary<string, DirectoryViewModel> oldVms = new();
                    foreach (DirectoryViewModel directoryViewModel in this.subdirectories.ToList())
                    {
                        if (!oldVms.TryAdd(directoryViewModel.directoryInfo.FullName.ToUpperInvariant(), directoryViewModel))
                        {
                            Application.Current
                                .InvokeOnOwner(() => this.subdirectories.Remove(directoryViewModel));
                        }
                    }

                    HashSet<string> keys = new(oldVms.Keys);

                    // A scanned folder whose key already exists keeps its existing view model,
                    // preserving its expansion and loaded children. Only new folders are inserted,
                    // each at its sorted position.
                    foreach (DirectoryViewModel newVm in localSubdirectories)
                    {
                        string key = newVm.directoryInfo.FullName.ToUpperInvariant();
                        if (!keys.Remove(key))
                        {
                            oldVms.Add(key, newVm);
                            Application.Current
                                .InvokeOnOwner(() => this.subdirectories.Insert(newVm, v => v.Name, NaturalStringComparer.DefaultInstance));
                        }
                    }

                    // Keys still left in the set belong to folders that were not found again;
                    // these are removed unless IsProtected. For example, with children A and B and
                    // a scan that finds B and C, B is kept, C is inserted and A is removed.
                    foreach (string newKey in keys)
                    {
                        DirectoryViewModel vm = oldVms[newKey];
                        if (!vm.IsProtected)
                        {
                            Application.Current
                                .InvokeOnOwner(() => this.subdirectories.Remove(vm));
                        }
                    }
                }
            }

            // Monitoring is re-evaluated after each load because SubdirectoriesLoaded may have
            // changed.
            Task.Factory.StartNew(SetMonitor).ContinueWithErrorLogging();
        }

        /// <inheritdoc />
        public IEnumerable<IFileSystemTreeItemViewModel> Children => this.Subdirectories;

        /// <inheritdoc />
        public virtual string CompletePath { get; }

        /// <inheritdoc />
        public string EditName
        {
            get => this.editName;
            set
            {
                if (value == this.editName)
                    return;

                this.editName = value;
                NotifyOfPropertyChange();
            }
        }

        /// <inheritdoc />
        public double IconOpacity
        {
            get => this.iconOpacity;
            set
            {
                if (value.Equals(this.iconOpacity))
                    return;

                this.iconOpacity = value;
                NotifyOfPropertyChange();
            }
        }

        /// <inheritdoc />
        public string Image
        {
            get => this.image;
            set
            {
                if (value == this.image)
                    return;

                this.image = value;
                NotifyOfPropertyChange();
            }
        }

        /// <inheritdoc />
        public bool IsEditable
        {
            get { return !(this is RootDirectoryViewModel); }
        }

        /// <inheritdoc />
        public bool IsExpanded
        {
            get => this.isExpanded;
            set
            {
                if (value.Equals(this.isExpanded))
                    return;

                this.isExpanded = value;
                NotifyOfPropertyChange();

                // Collapsing hides the whole visible subtree. Expanding shows the direct children
                // and recurses only into those already expanded, so a re-expanded branch restores
                // its previous open state.
                if (!value)
                {
                    SetChildrenInvisible(this);
                }
                else
                {
                    SetChildrenVisible(this);
                }
            }
        }

        /// <inheritdoc />
        public bool IsReady
        {
            get => this.isReady;
            protected set
            {
                if (value.Equals(this.isReady))
                    return;

                this.isReady = value;
                NotifyOfPropertyChange();
            }
        }

        /// <inheritdoc />
        public bool IsVisible
        {
            get => this.isVisible;
            set
            {
                if (value.Equals(this.isVisible))
                    return;

                this.isVisible = value;
                NotifyOfPropertyChange();

                // Each visibility change re-evaluates watching, so folders hidden under a
                // collapsed ancestor stop being monitored.
                Task.Factory.StartNew(SetMonitor).ContinueWithErrorLogging();
            }
        }

        /// <summary>
        /// Gets the name of the directory view model.
        /// </summary>
        /// <value>
        /// The name of the directory view model.
        /// </value>
        public virtual string Name
        {
            get => this.name;
            protected set
            {
                if (value == this.name)
                    return;

                this.name = value;
                NotifyOfPropertyChange();
            }
        }

        public IFileSystemTreeItemViewModel Parent { get; }

        /// <summary>
        /// Gets the subdirectories.
        /// </summary>
        /// <value>
        /// The subdirectories.
        /// </value>
        /// <remarks>
        /// If the view model property gets referenced in any way the subdirectories load.
        /// </remarks>
        public BindableCollection<DirectoryViewModel> Subdirectories
        {
            get
            {
                // Reading the collection is what triggers loading. The first read that finds it
                // empty starts a background LoadSubdirectories; because loadCount is never reset,
                // later reads start no further load even if the folder stays empty.
                if (!isNoChildrenViewModel && !this.subdirectories.Any() && Interlocked.Increment(ref this.loadCount) == 1)
                {
                    Task.Factory.StartNew(LoadSubdirectories).ContinueWithErrorLogging();
                }

                return this.subdirectories;
            }
        }

        /// <summary>
        /// True only after a scan succeeded with the drive ready and the folder present. It gates
        /// monitoring and the reload in ShowHiddenFolders.
        /// </summary>
        public bool SubdirectoriesLoaded { get; private set; }

        /// <inheritdoc />
        public string? ToolTip => null;

        /// <inheritdoc />
        public virtual string TreePath
        {
            get
            {
                // Cached on first use as the folder name upper-cased with separators trimmed, so a
                // drive root named C:\ yields C:.
                return this.treePath ??= this.directoryInfo.Name.ToUpperInvariant().Trim(Path.DirectorySeparatorChar);
            }
        }

        bool IFileSystemTreeItemViewModel.IsReadOnly => false;

        /// <summary>
        /// Protected children survive a rescan that no longer finds their folder.
        /// </summary>
        internal bool IsProtected { get; set; }

        /// <inheritdoc />
        internal bool ShowHiddenFolders
        {
            get => this.showHiddenFolders;
            set
            {
                // There is no equality check, so setting the same value on a loaded node still
                // triggers a full Reload.
                this.showHiddenFolders = value;

                if (this.SubdirectoriesLoaded)
                {
                    this.Reload();
                }
            }
        }

        /// <summary>
        /// Uses the drive's readiness when a drive root is known; otherwise, as for group entries,
        /// it uses whether the folder exists.
        /// </summary>
        private bool IsDriveReady => this.drive?.DriveInfo.IsReady ?? this.directoryInfo.Exists;


        /// <summary>
        /// Creates the sub directory.
        /// </summary>
        /// <returns>The newly created directory with a unique directory name</returns>
        public async Task<string?> CreateSubDirectory()
        {
            if (isNoChildrenViewModel)
                throw new NotSupportedException();

            // The name is built from the resource base name and the current child names. Reading
            // Subdirectories here also starts a load if it is still empty.
            string name = NumberedNameBuilder.AppendNumberIfNameExits(
            Properties.Resources.DirectoryViewModel_CreateSubDirectory_New_Folder,
            this.Subdirectories.Select(s => s.Name).ToHashSet());

            string fullPath = Path.Combine(this.directoryInfo.FullName, name);

            // The rescan runs right after creation so the lookup below can find the new child by
            // path, compared without case; null is returned if it is not found.
            await Task.Run(() => {
                Directory.CreateDirectory(fullPath);
                LoadSubdirectories();
            });

            DirectoryViewModel? newVm = this.subdirectories.FirstOrDefault(s => string.Equals(s.CompletePath, fullPath, StringComparison.OrdinalIgnoreCase));

            return newVm?.CompleteTreePath();
        }


        /// <summary>
        /// Deletes the folder recursively. A failure is returned as the result rather than thrown,
        /// and the parent is rescanned either way.
        /// </summary>
        public async Task<Exception?> Delete()
        {
            if (this.Parent == null)
                throw new NotSupportedException();

            if (isNoChildrenViewModel)
                throw new NotSupportedException();

            Exception? error = null;

            await Task.Run(() => {
                try
                {
                    this.directoryInfo.Delete(true);
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                this.Parent.Reload();
            });

            return error;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Only a node that is currently monitored has a watcher to disable.
            if (!this.monitorEnabled)
                return;
            this.monitorEnabled = false;
            FileSystemWatcherManager.Instance.DisableWatcher(this);
        }

        /// <inheritdoc />
        public virtual void Reload()
        {
            // Refresh discards DirectoryInfo's cached state so that Exists reflects the disk now.
            // Group entries take readiness from existence, all others from the drive.
            Task.Factory.StartNew(() => {
                this.directoryInfo.Refresh();
                this.IconOpacity = this.directoryInfo.Exists ? 1.0d : 0.3d;
                this.IsReady = isNoChildrenViewModel ? this.directoryInfo.Exists : IsDriveReady;

                if (!isNoChildrenViewModel)
                {
                    LoadSubdirectories();
                }
            }).ContinueWithErrorLogging();
        }

        /// <inheritdoc />
        public string? RenameWithEditName()
        {
            if (isNoChildrenViewModel)
                throw new NotSupportedException();

            // Renames within the same parent folder when EditName differs from Name. It returns
            // null when nothing changed or when the parent is not a DirectoryViewModel.
            if (this.editName != this.Name)
            {
                if (this.directoryInfo.Parent == null)
                    throw new NotSupportedException();

                Directory.Move(this.directoryInfo.FullName, Path.Combine(this.directoryInfo.Parent.FullName, editName));

                if (this.Parent is DirectoryViewModel parentDirVm)
                {
                    // The parent rescans synchronously, which drops the old path's view model
                    // unless it is protected and adds one for the new path. The tree path of the
                    // new view model is returned.
                    parentDirVm.LoadSubdirectories();
                    DirectoryViewModel? dirVm = parentDirVm.subdirectories.FirstOrDefault(s => string.Equals(s.CompletePath, Path.Combine(this.directoryInfo.Parent.FullName, editName), StringComparison.OrdinalIgnoreCase));

                    return dirVm?.CompleteTreePath();
                }
            }
            return null;
        }


        /// <summary>
        /// Recurses only into children that were visible, since a hidden child's subtree is already
        /// hidden.
        /// </summary>
        internal static void SetChildrenInvisible(DirectoryViewModel vm)
        {
            foreach (DirectoryViewModel child in vm.subdirectories)
            {
                if (child.isVisible)
                {
                    child.IsVisible = false;
                    SetChildrenInvisible(child);
                }
            }
        }

        /// <summary>
        /// Every direct child becomes visible, but only expanded children pass visibility further
        /// down.
        /// </summary>
        internal static void SetChildrenVisible(DirectoryViewModel vm)
        {
            foreach (DirectoryViewModel child in vm.subdirectories)
            {
                child.IsVisible = true;
                if (child.isExpanded)
                {
                    SetChildrenVisible(child);
                }
            }
        }
    }
}
