using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
// using Alrinor.Sprout.Core.Data;
// using Alrinor.Sprout.Model.Data;
using Alrinor.Sprout.Windows.UserControls;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// VM representing a directory in the folder tree
    /// </summary>
    public sealed class FolderViewModel : PropertyChangedBase, IFileSystemDirectory
    {
        #region private fields

        /// <summary>
        /// Logger to identify the caller in logfiles
        /// </summary>
        private static readonly Logger sLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared dispatcher to dispatch many calls into UI thread
        /// </summary>
        private static readonly Dispatcher sDispatcher;

        /// <summary>
        /// Information about logical drive
        /// </summary>
        private readonly DriveInfo _parentDriveInfo;

        /// <summary>
        /// Sub directories to use in edit mode
        /// </summary>
        private readonly string[] _establishedSubdirectories;

        /// <summary>
        /// Indicates whether his folder is visible by default to the user or hidden
        /// </summary>
        private readonly bool _isHidden;

        /// <summary>
        /// Indicates that this folder is a Special folder
        /// </summary>
        private readonly bool _isSpecialFolder;

        /// <summary>
        /// Represents the name of the image that should be displayed
        /// </summary>
        private readonly string _imageKey;

        /// <summary>
        /// Sub directories read from the file system
        /// </summary>
        private readonly List<FolderViewModel> _children = new List<FolderViewModel>();

        /// <summary>
        /// Guards _children, which the UI thread replaces inside AddChildren while background loads
        /// and the getters copy it; readers must take a snapshot under this lock rather than
        /// enumerate the live list.
        /// </summary>
        private readonly object _childrenLocker = new object();

        /// <summary>
        /// Parent of this directory. May be null.
        /// </summary>
        private readonly FolderViewModel _parent;

        /// <summary>
        /// Contains the sub directories of a special folder
        /// </summary>
        /// <remarks>This is null unless if this VM is created as a SpecialFolder</remarks>
        private readonly BindableCollection<FolderViewModel> _innerItems;

        /// <summary>
        /// The directory register to use for this view model
        /// </summary>
        private readonly DirectoryRegister _register;

        /// <summary>
        /// Indicates whether this folder can be renamed or not
        /// </summary>
        private readonly bool _isNonRenameableSpecialFolder;

        /// <summary>
        /// The name of the special folder
        /// </summary>
        private readonly string _specialFolderName;

        /// <summary>
        /// Serializes the reading of the sub directories
        /// </summary>
        private readonly object _loadLocker = new object();

        /// <summary>
        /// The directory represented by this view model
        /// </summary>
        private DirectoryInfo _folder;

        /// <summary>
        /// Name of the directory
        /// </summary>
        private string _name;

        /// <summary>
        /// Indicates if the folder should be expanded as it is used by the current tab.
        /// </summary>
        private bool _isExpanded;

        /// <summary>
        /// Indicates if folder is ready for representation
        /// </summary>
        private volatile bool _isReady;

        /// <summary>
        /// Indicates if folder is currently selected
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// Indicates whether the folder is in rename mode
        /// </summary>
        private bool _isInWriteMode;

        /// <summary>
        /// Indicates whether the sub directories have been read
        /// </summary>
        private volatile bool _childrenLoaded;

        /// <summary>
        /// Indicates whether reading the sub directories has been requested
        /// </summary>
        private volatile bool _isLoading;

        /// <summary>
        /// Holds the renaming directory name
        /// </summary>
        private string _newName;

        /// <summary>
        /// This is the error message to display
        /// </summary>
        private string _error;
        #endregion private fields


        /// <summary>
        /// Initializes static members of the <see cref="FolderViewModel" /> class.
        /// </summary>
        static FolderViewModel()
        {
            // Captured once when the type is first used, so the first use must happen while
            // Application.Current exists; every instance then marshals child updates through this
            // one dispatcher.
            sDispatcher = Application.Current.Dispatcher;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderViewModel"/> class
        /// </summary>
        /// <param name="register">The shared directory register</param>
        /// <param name="driveInfo">The directory information</param>
        public FolderViewModel(DirectoryRegister register, DriveInfo driveInfo)
        {
            // Drives with no volume label fall back to the root name such as "C:\", so Name is
            // never empty for a ready drive.
            _name = driveInfo.VolumeLabel;
            if (string.IsNullOrEmpty(_name))
            {
                _name = driveInfo.Name;
            }
            _register = register;
            // Built from the drive root, so a drive node reads its subfolders like any other
            // folder.
            _folder = new DirectoryInfo(driveInfo.Name);
            _parentDriveInfo = driveInfo;
            _isSelected = false;
            _isExpanded = false;
            _isInWriteMode = false;
            _isSpecialFolder = false;
            _isNonRenameableSpecialFolder = false;
            _specialFolderName = null;
            _innerItems = null;
            _isHidden = false;
            _imageKey = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderViewModel"/> class
        /// </summary>
        /// <param name="register">The shared directory register</param>
        /// <param name="parent">The parent folder of a child folder</param>
        /// <param name="directoryInfo">The directory information</param>
        public FolderViewModel(DirectoryRegister register, FolderViewModel parent, DirectoryInfo directoryInfo)
        {
            _name = directoryInfo.Name;
            _register = register;
            _folder = directoryInfo;
            _parent = parent;
            _isSelected = false;
            _isExpanded = false;
            _isInWriteMode = false;
            _isSpecialFolder = false;
            _isNonRenameableSpecialFolder = false;
            _specialFolderName = null;
            _innerItems = null;
            _isHidden = false;
            _imageKey = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderViewModel"/> class
        /// </summary>
        /// <param name="register">The shared directory register</param>
        /// <param name="specialName">The special inner name of the directory</param>
        /// <param name="imageKey">The name of the image which should be displayed inside the node</param>
        /// <param name="forceSelectFirstItem">
        /// Indicates if the virtual creator must automatically select the first item
        /// </param>
        /// <param name="includedDirectories">All included directories as sub node</param>
        public FolderViewModel(DirectoryRegister register, string specialName, string imageKey, bool forceSelectFirstItem, IEnumerable<string> includedDirectories)
            : this(register, specialName, imageKey, false, new BindableCollection<FolderViewModel>())
        {
            // Each included path becomes a child whose parent is this virtual node, so walking up
            // from a child ends here.
            _innerItems.AddRange(includedDirectories.Select(name => new FolderViewModel(_register, this, new DirectoryInfo(name))));

            // With an empty inclusion list nothing is selected even when forceSelectFirstItem is
            // set.
            if (forceSelectFirstItem && _innerItems.Count > 0)
            {
                _innerItems[0].IsSelected = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderViewModel"/> class
        /// </summary>
        /// <param name="register">The shared directory register</param>
        /// <param name="specialName">The special inner name of the directory</param>
        /// <param name="imageKey">The name of the image which should be displayed inside the node</param>
        /// <param name="forceSelectFirstItem">
        /// Indicates if the virtual creator must automatically select the first item
        /// </param>
        /// <param name="includedDirectories">All included directories as sub node</param>
        public FolderViewModel(DirectoryRegister register, string specialName, string imageKey, bool forceSelectFirstItem, BindableCollection<FolderViewModel> includedDirectories)
        {
            // Virtual nodes have no directory; FullPath falls back to this name and _innerItems
            // stands in for the folder contents.
            _name = specialName;
            _register = register;
            _folder = null;
            _parent = null;
            _isSelected = false;
            _isExpanded = false;
            _isInWriteMode = false;
            _isSpecialFolder = true;
            _isNonRenameableSpecialFolder = true;
            _specialFolderName = specialName;
            _innerItems = includedDirectories;
            _isHidden = false;
            _imageKey = imageKey;

            // The caller's collection is used as is, so items added to it later show up in this
            // node without another copy.
            if (forceSelectFirstItem && _innerItems.Count > 0)
            {
                _innerItems[0].IsSelected = true;
            }
        }

        /// <summary>
        /// Gets or sets the message to show if contents cannot be displayed
        /// </summary>
        public string Error
        {
            get
            {
                return _error;
            }

            set
            {
                _error = value;
                NotifyOfPropertyChange(() => Error);
            }
        }

        /// <summary>
        /// Gets the full path of this directory
        /// </summary>
        public string FullPath
        {
            get
            {
                // Virtual nodes have no DirectoryInfo, so their path is the special name itself.
                return _folder != null ? _folder.FullName : _name;
            }
        }

        /// <summary>
        /// Returns the image which should be displayed inside the FolderNode
        /// </summary>
        public string ImageKey
        {
            get
            {
                return _imageKey;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this directory is expanded in the ui
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Raises a change only on a real change, so setting the same value from the
                // binding does not loop back.
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    NotifyOfPropertyChange(() => IsExpanded);
                }
            }
        }

        /// <summary>
        /// Indicates whether his folder is visible by default to the user or hidden
        /// </summary>
        public bool IsHidden
        {
            get 
            {
                return _isHidden;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the directory has the virtual creator mode set
        /// </summary>
        public bool IsInWriteMode
        {
            get
            {
                return _isInWriteMode;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the directory doesn't have the virtual creator mode set
        /// </summary>
        public bool IsNotInWriteMode
        {
            get
            {
                // Kept alongside IsInWriteMode because bindings need the negated value; both are
                // raised together in StartWriteMode.
                return _isInWriteMode == false;
            }
        }

        public bool IsNotSpecialFolder
        {
            get
            {
                return false == _isSpecialFolder;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this folder can be represented with it's content. 
        /// In this case all children have been discovered
        /// </summary>
        public bool IsReady
        {
            get { return _isReady; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this directory is selected or not
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                // Same guard as IsExpanded; re-selecting a selected node raises no event.
                if (value != _isSelected)
                {
                    _isSelected = value;
                    NotifyOfPropertyChange(() => IsSelected);
                }
            }
        }

        /// <summary>
        /// Indicates that this folder is a Special folder.
        /// </summary>
        public bool IsSpecialFolder
        {
            get { return _isSpecialFolder; }
        }

        /// <summary>
        /// Gets the name of this directory
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Gets or sets the Name of this directory. This value is used by user control language binding only
        /// </summary>
        public string NameWritable
        {
            get
            {
                return _name;
            }

            set
            {
                // Only stores the proposed name; Name and the directory stay unchanged until
                // something acts on _newName.
                _newName = value;
            }
        }

        /// <summary>
        /// Gets all sub directories of this Folder
        /// </summary>
        public IEnumerable<FolderViewModel> Subdirectories
        {
            get
            {
                // Virtual nodes return their fixed inner items; after a read error this returns
                // null, which is null for ordinary folders, so callers must handle a null list.
                if (_innerItems != null || Error != null)
                {
                    return _innerItems;
                }

                // The first read triggers a one-level background load and returns the empty
                // snapshot; the loaded list arrives later through the Subdirectories change notice
                // raised by AddChildren.
                if (!_childrenLoaded && !_isLoading)
                {
                    // Set before starting the task so repeated binding reads in the meantime do
                    // not start more loads.
                    _isLoading = true;
                    LoadSubdirectories(1);
                }

                lock (_childrenLocker)
                {
                    // Returns a copy so the caller can enumerate while the UI thread swaps the
                    // list.
                    return _children.ToList();
                }
            }
        }

        #region Implementation of IFileSystemDirectory

        IFileSystemDirectory IFileSystemDirectory.Parent
        {
            get 
            {
                return _parent; 
            }
        }

        IEnumerable<IFileSystemDirectory> IFileSystemDirectory.Subdirectories
        {
            get
            {
                return Subdirectories;
            }
        }

        #endregion Implementation of IFileSystemDirectory

        /// <summary>
        /// Gets the directory represented by this view model
        /// </summary>
        /// <returns>The directory, null for special folders</returns>
        internal DirectoryInfo GetDirectoryInfo()
        {
            return _folder;
        }

        /// <summary>
        /// Gets the drive represented by this view model
        /// </summary>
        /// <returns>The drive, null if this view model does not represent a drive</returns>
        internal DriveInfo GetDrive()
        {
            return _parentDriveInfo;
        }

        /// <summary>
        /// Creates a new DesktopViewModel for every user
        /// </summary>
        /// <param name="register">The register for this viewmodel</param>
        /// <returns>A new desktop viewmodel</returns>
        public static FolderViewModel CreateDesktopViewModel(DirectoryRegister register)
        {
            List<string> inclusionList;
            try
            {
                // The node takes the subfolders of the documents folder, listed once at creation;
                // later changes there are not picked up.
                inclusionList = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)).EnumerateDirectories().Select(item => item.FullName).ToList();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                sLogger.Warn("Cannot read the documents folder: {0}", ex.Message);
                // An unreadable documents folder gives an empty node instead of failing creation.
                inclusionList = new List<string>();
            }

            FolderViewModel desktopViewModel = new FolderViewModel(register, SpecialFolderNames.DesktopFolderName, SpecialFolderNames.DesktopFolderName, false, inclusionList);
            return desktopViewModel;
        }

        /// <summary>
        /// Opens and expands all nodes
        /// </summary>
        public void Expand()
        {
            // Five levels is the depth read here, counting this node as the first.
            LoadSubdirectories(5);
        }

        /// <summary>
        /// Reads the sub directories in the background
        /// </summary>
        /// <param name="levels">Number of levels to read</param>
        public void LoadSubdirectories(int levels)
        {
            // Runs on a pool thread; results reach the UI through AddChildren, and any other
            // exception stays in the unobserved task.
            Task.Factory.StartNew(() =>
            {
                LoadChildLevels(levels);
            });
        }

        /// <summary>
        /// Sets the ready flag for this view model
        /// </summary>
        /// <param name="value">Ready indicator</param>
        public void SetReady(bool value)
        {
            _isReady = value;
            NotifyOfPropertyChange(() => IsReady);
        }

        /// <summary>
        /// Puts this Directory into EditMode - so the user can rename them. Doesn't do anything for special folders
        /// </summary>
        public void StartWriteMode()
        {
            if (_isSpecialFolder)
            {
                return;
            }

            _isInWriteMode = true;
            NotifyOfPropertyChange(() => IsInWriteMode);
            NotifyOfPropertyChange(() => IsNotInWriteMode);
        }

        /// <summary>
        /// Updates the folder and the subfolder information.
        /// </summary>
        public void Update()
        {
            sLogger.Debug("Update of Folder '{0}'", FullPath);
            UpdateParent();
        }

        /// <summary>
        /// Updates the subfolders of this instance
        /// </summary>
        public void UpdateParent()
        {
            // Nothing to refresh until a first load has finished; the first read of Subdirectories
            // does that load.
            if (!_childrenLoaded)
            {
                return;
            }

            // Clearing the flag lets LoadChildLevels read again; setting _isLoading first stops
            // Subdirectories from starting a second load at the same time.
            _childrenLoaded = false;
            _isLoading = true;
            LoadSubdirectories(1);
        }

        #region Implementation of IFileSystemDirectory

        IFileSystemDirectory IFileSystemDirectory.GetItemForced(DirectoryInfo newDirectoryInfo)
        {
            if (_children != null)
            {
                // Matches by full path ignoring case, as Windows paths do. Reads _children without
                // _childrenLocker, so it can race a refresh.
                IFileSystemDirectory replacement = _children.Where(s => string.Equals(s.GetDirectoryInfo().FullName, newDirectoryInfo.FullName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (replacement != null)
                {
                    return replacement;
                }
            }

            return null;
        }

        /// <summary>
        /// Selects a certain directory or subdirectory
        /// </summary>
        /// <param name="itemToSelect">Directory to select</param>
        /// <returns>True if directory got selected, false otherwise</returns>
        bool IFileSystemDirectory.GetSelectionItem(out IFileSystemDirectory itemToSelect)
        {
            lock (_childrenLocker)
            {
                foreach (var item in _children)
                {
                    // Only children that carry drive information count, so ordinary folders are
                    // skipped and only drive nodes can be picked.
                    if (item.GetDrive() == null)
                    {
                        continue;
                    }

                    // Optical drives are skipped so the default choice does not land on a drive
                    // that may have no disc.
                    if (item.GetDrive().DriveType == DriveType.CDRom)
                    {
                        continue;
                    }

                    itemToSelect = item;
                    return true;
                }
            }
            itemToSelect = null;
            return false;
        }

        #endregion Implementation of IFileSystemDirectory

        /// <summary>
        /// Reads the sub directories of this folder and of its children down to the given depth
        /// </summary>
        /// <param name="d">Number of levels to read</param>
        internal void LoadChildLevels(int d)
        {
            // Depth counts this node: 1 reads only this folder's children, 2 also their children,
            // and so on.
            if (d <= 0)
            {
                return;
            }

            // Virtual nodes have nothing on disk themselves, so the depth is spent on their inner
            // items; a depth of 1 reaches none of them.
            if (_innerItems != null)
            {
                // A snapshot, so the UI thread may change the collection while this loop runs.
                foreach (FolderViewModel item in _innerItems.ToList())
                {
                    item.LoadChildLevels(d - 1);
                }

                return;
            }

            // Serialises reads of this folder so that two loads started together enumerate the
            // disk once.
            lock (_loadLocker)
            {
                if (!_childrenLoaded)
                {
                    try
                    {
                        // Hidden subfolders are left out. The list is built fully here so that
                        // disk access stays off the UI thread.
                        AddChildren(_folder.EnumerateDirectories()
                            .Where(directory => (directory.Attributes & FileAttributes.Hidden) == 0)
                            .Select(directory => new FolderViewModel(_register, this, directory))
                            .ToList());
                        // A success clears an earlier error, so a folder that becomes readable
                        // shows its children again.
                        Error = null;
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        sLogger.Warn("Cannot read sub directories of '{0}': {1}", FullPath, ex.Message);
                        Error = ex.Message;
                    }

                    // Set after a failure too, so a folder that cannot be read is not retried
                    // until UpdateParent clears the flag.
                    _childrenLoaded = true;
                }

                _isLoading = false;
            }

            // Deeper levels are read one child after another on this same thread, not in parallel.
            if (d > 1)
            {
                List<FolderViewModel> children;
                lock (_childrenLocker)
                {
                    // A snapshot under the lock; the recursion below must not hold it while the UI
                    // thread updates the list.
                    children = _children.ToList();
                }

                foreach (FolderViewModel child in children)
                {
                    child.LoadChildLevels(d - 1);
                }
            }
        }

        /// <summary>
        /// Hands the read sub directories over to the UI thread
        /// </summary>
        /// <param name="children">All sub children</param>
        internal void AddChildren(IEnumerable<FolderViewModel> children)
        {
            IList<FolderViewModel> subFolder = children.ToList();
            // Invoke blocks the loader until the UI thread has applied the list, so
            // _childrenLoaded is set only after the children are visible.
            sDispatcher.Invoke(new System.Action(() =>
            {
                lock (_childrenLocker)
                {
                    UpdateParent(subFolder);
                }

                // Raised after the swap so that bindings reading Subdirectories see the new list.
                NotifyOfPropertyChange(() => Subdirectories);
                SetReady(true);
            }));
        }

        /// <summary>
        /// Extracts the right DriveInfo
        /// </summary>
        /// <param name="d">The filesystem object</param>
        /// <returns>An optional drive info</returns>
        private static DriveInfo DriveInfoFunc(object d)
        {
            FolderViewModel folderViewModel = d as FolderViewModel;
            DriveInfo l = folderViewModel?.GetDrive();
            return l;
        }

        /// <summary>
        /// Updates common folder information
        /// </summary>
        /// <param name="d">Parent folder to be updated</param>
        /// <param name="e">Indicates if parent folder is selected</param>
        private void UpdateFolder(FolderViewModel d, bool e)
        {
           
        }

        /// <summary>
        /// Updates the sub items, existing items keep their state
        /// </summary>
        /// <param name="newSubFolder">All sub children</param>
        private void UpdateParent(IList<FolderViewModel> newSubFolder)
        {
            // Existing nodes replace their fresh copies by matching path, keeping selection,
            // expansion and loaded children; folders gone from disk drop out and new ones come in
            // as new nodes.
            foreach (FolderViewModel child in _children)
            {
                string directoryName = child.FullPath;
                FolderViewModel newChild = newSubFolder.FirstOrDefault(item => string.Equals(item.FullPath, directoryName, StringComparison.OrdinalIgnoreCase));
                if (newChild != null)
                {
                    newSubFolder[newSubFolder.IndexOf(newChild)] = child;
                }
            }

            // Replaced as a whole inside the caller's lock, so readers see either the old or the
            // new list.
            _children.Clear();
            _children.AddRange(newSubFolder);
        }

        /// <summary>
        /// Triggered if the sub node count changs
        /// </summary>
        /// <param name="d">The sender</param>
        /// <param name="e">The arguments to this event</param>
        private void BindSubchildrenCountChanged(object d, NotifyCollectionChangedEventArgs e)
        {
            UpdateSubItemOriginalEventHandler();
        }

        /// <summary>
        /// Updates all present input handlers
        /// </summary>
        private void UpdateSubItemOriginalEventHandler()
        {
            UpdateFolder(this, true);
        }
    }
}
