namespace Alrinor.Sprout.Windows.Components.Tools.PortableDevice.ViewModels
{
	using LogManager = NLog.LogManager;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows;
	using Caliburn.Micro;
	using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using NLog;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;

    /// <summary>
    /// Represents the view model for the portable device viewer.
    /// </summary>
    public class PortableDeviceViewModel : Screen
    {
        // --------------------------------------------------------------------
        /// <summary>
        /// The context logger instance for this type.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        // --------------------------------------------------------------------
        /// <summary>
        /// Indicator, if content is actually loading.
        /// </summary>
        private bool isLoadingContent;

        /// <summary>
        /// Indicator, if children loading has been started.
        /// </summary>
        private bool loadChildrenStarted;

        /// <summary>
        /// The root node view model.
        /// </summary>
        private NodeViewModel<IBaseViewModel> rootNodeViewModel;

        /// <summary>
        /// The currently selected node view model.
        /// </summary>
        private NodeViewModel selectedNodeViewModel;

        /// <summary>
        /// A reference to the sync-root for this instance.
        /// </summary>
        private object syncRoot;

        // --------------------------------------------------------------------
        /// <summary>
        /// The observable collection containing the node view models of the selected elements.
        /// </summary>
        private readonly BindableCollection<NodeViewModel<PortableDeviceObjectViewModel>> selectedAssets = new BindableCollection<NodeViewModel<PortableDeviceObjectViewModel>>();

        // --------------------------------------------------------------------
        /// <summary>
        /// The device.
        /// </summary>
        private readonly PortableDeviceWrapper device;

        /// <summary>
        /// The previously selected node view model.
        /// </summary>
        private NodeViewModel previousSelectedNodeViewModel;

        // --------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="PortableDeviceViewModel"/> class.
        /// </summary>
        public PortableDeviceViewModel(PortableDeviceWrapper device)
        {
            this.syncRoot = new object();

            this.device = device ?? throw new ArgumentNullException(nameof(device));
            this.rootNodeViewModel = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(device.Label));

            // The view model cannot be built outside an active session. The device check above
            // runs first, so a null device is reported before a missing session.
            if (SessionManager.Instance.ActiveSession == null)
                throw new ActiveSessionRequiredException();

            // The root is marked as having items so it can be expanded before anything has been
            // read from the device.
            this.rootNodeViewModel.OverrideHasItems = true;
            this.rootNodeViewModel.AddLazyChildrenLoadFunction(this.AddRootChildren, null);
        }

        // --------------------------------------------------------------------
        /// <summary>
        /// Gets or sets a value indicating whether or not any content is currently loaded.
        /// </summary>
        public bool IsLoadingContent
        {
            get => this.isLoadingContent;
            set
            {
                if (this.isLoadingContent == value)
                    return;

                this.isLoadingContent = value;
                this.NotifyOfPropertyChange(nameof(this.IsLoadingContent));
            }
        }

        public INodeViewModelCollectionView RootChildrenView
        {
            get
            {
                var root = this.RootNodeViewModel;
                return root?.Children?.ChildrenView;
            }
        }

        /// <summary>
        /// Gets or sets the root node view model.
        /// </summary>
        public NodeViewModel<IBaseViewModel> RootNodeViewModel
        {
            get => this.rootNodeViewModel;
            set
            {
                if (this.rootNodeViewModel == value)
                    return;

                this.rootNodeViewModel = value;
                this.NotifyOfPropertyChange(nameof(this.RootNodeViewModel));
            }
        }
        /// <summary>
        /// Gets a list containing the the node view models of our selected items.
        /// </summary>
        public BindableCollection<NodeViewModel<PortableDeviceObjectViewModel>> SelectedAssets
        {
            get => this.selectedAssets;
        }

        /// <summary>
        /// Gets or sets the currently selected node view model.
        /// </summary>
        public NodeViewModel SelectedNodeViewModel
        {
            get => this.selectedNodeViewModel;
            set
            {
                if (this.selectedNodeViewModel == value)
                    return;

                this.selectedNodeViewModel = value;
                this.OnSelectedNodeViewModelChanged();

                // Changing the node clears the asset selection, so a download never uses items
                // that were picked under another node.
                this.SelectedAssets.Clear();
            }
        }

        /// <summary>
        /// Gets a value whether or not an upload of assets is possible.
        /// </summary>
        protected bool CanUpload
        {
            get => true;
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        protected PortableDeviceWrapper Device
        {
            get => this.device;
        }

        /// <summary>
        /// Gets or sets the previously selected node view model.
        /// </summary>
        private NodeViewModel PreviousSelectedNodeViewModel
        {
            get => this.previousSelectedNodeViewModel;
            set
            {
                if (this.previousSelectedNodeViewModel == value)
                    return;

                this.previousSelectedNodeViewModel = value;
            }
        }

        // --------------------------------------------------------------------
        public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
        {
            // Events that are not Telerik selection changes are ignored and leave SelectedAssets
            // untouched.
            var args = routedEventArgs as Telerik.Windows.Controls.SelectionChangeEventArgs;

            if (args is null)
                return;

            using (var appender = new Alrinor.Sprout.ComponentModel.BindableCollectionAppender<NodeViewModel<PortableDeviceObjectViewModel>>(this.SelectedAssets))
            {
                // Removed items are applied before added items, so an item that is both deselected
                // and reselected in one change ends up in the list.
                appender.RemoveRange(args.RemovedItems.OfType<NodeViewModel<PortableDeviceObjectViewModel>>());
                appender.AddRange(args.AddedItems.OfType<NodeViewModel<PortableDeviceObjectViewModel>>());
            }

            this.NotifyOfPropertyChange(nameof(this.SelectedAssets));
        }
        // --------------------------------------------------------------------
        protected bool CanDownload(object arg) => this.SelectedAssets.Count > 0;

        // --------------------------------------------------------------------
        protected async void Download(IDocumentContext documentContext, Action<string> onDownloadCompleted)
        {
            // Get the selected items and download them froms the device to the local disk.
            var files = this.SelectedAssets
                .Select(o => o.Value.PortableDeviceObject)
                .OfType<PortableDeviceFile>()
                .ToList();

            // Only files are downloaded, and folders in the selection are dropped. When only
            // folders are selected, the user gets an info message and nothing is written to disk.
            if (files.Count == 0)
            {
                TaskDialog.ShowInfo(Resources.PortableDevice_Message_NoDataWasDownloaded);
                return;
            }

            // The busy ticket is released when the method ends, including after an awaited
            // download throws.
            using var ticket = BusyManager.Instance.GetTicket(
                typeof(PortableDeviceViewModel),
                nameof(this.Download),
                Resources.PortableDevice_Message_Downloading);

            string targetPath = null;

            var perspective = documentContext.Perspective as ProjectPerspective;
            // In a project with a folder structure, files go to "Devices" next to the local
            // database file. Otherwise, or when that file has no parent folder, they go to
            // Documents\Devices.
            if (perspective != null && perspective.HasProjectFolderStructure())
            {
                string parentFolder = Path.GetDirectoryName(documentContext.Catalog.Storage.LocalDatabasePath());
                if (!string.IsNullOrEmpty(parentFolder))
                {
                    targetPath = Path.Combine(parentFolder, "Devices");
                }
            }

            if (string.IsNullOrEmpty(targetPath))
            {
                targetPath = Path.Combine(SystemKnownFolders.GetPath(SystemKnownFolders.KnownFolder.Documents), "Devices");
            }

            // The target folder is created on demand before the first file is written.
            if (!Directory.Exists(targetPath))
                Directory.CreateDirectory(targetPath);

            // Files are downloaded one after another. If one download fails, the rest are skipped
            // and the callback is not invoked.
            foreach (var item in files)
            {
                await this.Device.DownloadFile(item, targetPath);
            }

            // Let the caller handle the downloaded files.
            onDownloadCompleted?.Invoke(targetPath);
        }

        // --------------------------------------------------------------------
        protected override void OnActivate()
        {
            base.OnActivate();
            // Each activation selects the root and clears any asset selection left from before.
            this.SelectedNodeViewModel = this.rootNodeViewModel;
        }

        // --------------------------------------------------------------------
        /// <summary>
        /// Is called when the selected node view model has changed.
        /// </summary>
        protected virtual void OnSelectedNodeViewModelChanged()
        {
            this.NotifyOfPropertyChange(nameof(this.SelectedNodeViewModel));
        }

        // --------------------------------------------------------------------
        protected void Upload(string path)
        {
            try
            {
                // An upload happens only when the selected node wraps a device folder. With the
                // root or a file selected, the call does nothing.
                PortableDeviceFolder portableDeviceFolder = (this.selectedNodeViewModel.ValueViewModel as PortableDeviceObjectViewModel)?.PortableDeviceObject as PortableDeviceFolder;
                if (portableDeviceFolder != null)
                    this.Device.Upload(path, portableDeviceFolder);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                TaskDialog.ShowError(Resources.PortableDevice_Message_ErrorReadingAsset);
            }
        }

        // --------------------------------------------------------------------
        /// <summary>
        /// Adds the root children to the root node.
        /// </summary>
        /// <param name="allowAsyncLoading">Indicator, if loading in a different thread is allowed.</param>
        private void AddRootChildren(bool allowAsyncLoading)
        {
            // The flag is read once outside the lock to skip locking, and read again inside it.
            // That way, when two expand requests race, only one of them starts LoadRootChildren.
            if (this.loadChildrenStarted)
                return;

            lock (this.syncRoot)
            {
                if (this.loadChildrenStarted)
                    return;

                if (allowAsyncLoading)
                {
                    // We need to start this asynchronous.
                    Task.Factory.StartNew(() => Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(this.LoadRootChildren, nameof(this.LoadRootChildren), Logger, NLog.LogLevel.Info));
                }
                else
                {
                    Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(this.LoadRootChildren, nameof(this.LoadRootChildren), Logger, NLog.LogLevel.Info);
                }

                // The flag is set only after the load has been started or has finished. On the
                // synchronous path, LoadRootChildren has already reset it to false by this point,
                // so this line leaves it true. On the asynchronous path, the background task may
                // reset it before or after this line runs.
                this.loadChildrenStarted = true;
            }
        }

        // --------------------------------------------------------------------
        /// <summary>
        /// Creates a new node view model for the specified portable device object instance.
        /// </summary>
        /// <param name="deviceObject">The device object instance to create the view model for.</param>
        /// <returns>Returns the newly created node view model or <c>NULL</c> in case it was not built.</returns>
        private NodeViewModel CreateNodeViewModel(PortableDeviceObject deviceObject)
        {
            string deviceObjectName = deviceObject?.Name;

            // Objects without a name or an id get no node. AddIfNotNull then skips them, so the
            // tree never holds an unnamed or unkeyed entry.
            if (string.IsNullOrEmpty(deviceObjectName))
                return null;

            string deviceObjectIdentifier = deviceObject.Id;

            if (string.IsNullOrEmpty(deviceObjectIdentifier))
                return null;

#if OTHER_DOMAIN_VERSION
            var nodeViewModel = new NodeViewModel<PortableDeviceObjectViewModel>(deviceObjectIdentifier, new PortableDeviceObjectViewModel(deviceObject));
#endif

            var folder = deviceObject as PortableDeviceFolder;

            // Files are leaf nodes, and only folders receive a lazy load function.
#if OTHER_DOMAIN_VERSION
            if (folder == null)
                return nodeViewModel;
#endif

            // The node shows as expandable before its children exist, which lets the user open it
            // and trigger the lazy load.
#if OTHER_DOMAIN_VERSION
            nodeViewModel.OverrideHasItems = true;
#endif
            // Children are loaded only when the node is first expanded. The closure captures this
            // node and its folder, so each folder reads its own contents from the device.
#if OTHER_DOMAIN_VERSION
            nodeViewModel.AddLazyChildrenLoadFunction((a) => this.LoadChildren(nodeViewModel, folder), (o) => { });
#endif
#if OTHER_DOMAIN_VERSION
            return nodeViewModel;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        // --------------------------------------------------------------------
        /// <summary>
        /// Loads the children of the specified node view model and adds them to the tree structure.
        /// </summary>
        /// <param name="nodeViewModel"></param>
        /// <param name="folder"></param>
        private void LoadChildren(NodeViewModel nodeViewModel, PortableDeviceFolder folder)
        {
            this.IsLoadingContent = true;

            try
            {
                // The folder's Children are read after this call, which is expected to fill them
                // from the device.
                this.Device.GetFolderContents(folder);

                foreach (var item in folder.Children)
                {
                    nodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(item));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                TaskDialog.ShowError(Resources.PortableDevice_Message_ErrorReadingAsset);
                // Marking the children as not created lets a later expand call LoadChildren again
                // for this folder. Children added before the exception stay in the collection.
                nodeViewModel.ChildrenCreated = false;
                // When the failing folder is the current selection, the selection falls back to
                // the previous node, or to the root if there is none. The failed node therefore
                // does not stay selected.
                if (ReferenceEquals(this.selectedNodeViewModel, nodeViewModel))
                    this.SelectedNodeViewModel = this.PreviousSelectedNodeViewModel ?? this.RootNodeViewModel;
            }

            // As in LoadRootChildren, the loading flag is cleared after both success and a handled
            // failure.
            this.IsLoadingContent = false;
        }

        // --------------------------------------------------------------------
        /// <summary>
        /// Loads the root children and adds them to the root view model.
        /// </summary>
        private void LoadRootChildren()
        {
            this.IsLoadingContent = true;
            try
            {
                var rootContent = this.Device.GetRootContents();

                foreach (var item in rootContent.Children)
                {
                    this.rootNodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(item));
                }

                // Select the root node view model at the end.
                this.SelectedNodeViewModel = this.rootNodeViewModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                TaskDialog.ShowError(Resources.PortableDevice_Message_ErrorReadingAsset);
                this.rootNodeViewModel.ChildrenCreated = false;
                this.rootNodeViewModel.OverrideHasItems = true;
            }
            finally
            {
                // Clearing the flag on both success and failure lets the next expand of the root
                // run the load again. After a failure, ChildrenCreated is false and
                // OverrideHasItems is true, so the root can be retried.
                this.loadChildrenStarted = false;
            }

            // This is not in a finally block, so IsLoadingContent is reset here only because the
            // catch above handles every exception.
            this.IsLoadingContent = false;
        }
    }
}
