using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.Procore.ViewModels
{
    /// <summary>
    /// Screen that browses the service as a lazily loaded tree of companies, projects, folders and
    /// files. One cancellation source is shared by sign-in, loading, download and upload, so
    /// starting any of them cancels whichever one is still running.
    /// </summary>
    public class ProcoreServiceViewModel : Screen
    {
        #region Private static fields
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

        #region Private fields
        private readonly object syncRoot;
        private CancellationTokenSource cancellationTokenSource;
        private bool isLoadingContent;
        private NodeViewModel<IBaseViewModel> rootNodeViewModel;
        private NodeViewModel selectedNodeViewModel;
        private readonly BindableCollection<NodeViewModel<AssetViewModel>> selectedAssets;
        private readonly IProcoreClient procoreClient;
        private NodeViewModel previousSelectedNodeViewModel;
        #endregion

        #region Construction and Destruction
        public ProcoreServiceViewModel(IProcoreClient procoreClient)
        {
            this.syncRoot = new object();
            this.rootNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.Procore_ServiceViewModel));
            this.selectedAssets = new BindableCollection<NodeViewModel<AssetViewModel>>();

            // The root and the collection are created before the argument checks, but a failed
            // check still aborts construction.
            if (procoreClient == null) throw new ArgumentNullException(nameof(procoreClient));
            this.procoreClient = procoreClient;

            // An active session is required up front. The constructor throws without one.
            if (SessionManager.Instance.ActiveSession == null) throw new ActiveSessionRequiredException();

            this.selectedNodeViewModel = this.rootNodeViewModel;
        }
        #endregion

        #region Public properties
        public bool IsLoadingContent
        {
            get => this.isLoadingContent;
            set
            {
                if (this.isLoadingContent == value)
                {
                    return;
                }

                this.isLoadingContent = value;
                this.NotifyOfPropertyChange(nameof(IsLoadingContent));
            }
        }
   
        public INodeViewModelCollectionView RootChildrenView => this.RootNodeViewModel?.Children?.ChildrenView;

        public NodeViewModel<IBaseViewModel> RootNodeViewModel
        {
            get => this.rootNodeViewModel;
            set
            {
                if (rootNodeViewModel == value)
                {
                    return;
                }

                rootNodeViewModel = value;
                NotifyOfPropertyChange(nameof(RootNodeViewModel));
            }
        }

        public BindableCollection<NodeViewModel<AssetViewModel>> SelectedAssets => this.selectedAssets;

        /// <summary>
        /// Changing the node clears the asset selection, because the selected assets belong to the
        /// previous node's listing.
        /// </summary>
        public NodeViewModel SelectedNodeViewModel
        {
            get => this.selectedNodeViewModel;
            set
            {
                if (this.selectedNodeViewModel == value) return;
                this.selectedNodeViewModel = value;
                this.OnSelectedNodeViewModelChanged();
                this.SelectedAssets.Clear();
            }
        }
        #endregion


        #region Protected properties
        /// <summary>
        /// Upload is possible only while a folder node is selected.
        /// </summary>
        protected bool CanUpload
        {
            get
            {
                if (this.ProcoreClient == null) return false;
                if (this.selectedNodeViewModel == null) return false;

                if (!(this.selectedNodeViewModel.ValueViewModel is AssetViewModel folder)) return false;
                return folder.Asset.AssetKind.Equals(AssetKind.Folder);
            }
        }

        protected IProcoreClient ProcoreClient => this.procoreClient;
        #endregion

        #region Private properties
        private NodeViewModel PreviousSelectedNodeViewModel
        {
            get => this.previousSelectedNodeViewModel;
            set => this.previousSelectedNodeViewModel = value;
        }
        #endregion


        #region Public methods
        /// <summary>
        /// Cancels and releases the running operation, if there is one. Calling it again does
        /// nothing.
        /// </summary>
        public void Cancel()
        {
            lock (this.syncRoot)
            {
                if (this.cancellationTokenSource == null) return;
                this.cancellationTokenSource.Cancel();
                this.cancellationTokenSource.Dispose();
                this.cancellationTokenSource = null;
            }
        }

        /// <summary>
        /// Remembers the current node so a failed load of the new node can return to it.
        /// </summary>
        public void OnDrillDownClick(object obj)
        {
            if (!(obj is NodeViewModel tree)) return;

            this.PreviousSelectedNodeViewModel = this.SelectedNodeViewModel;
            this.SelectedNodeViewModel = tree;
        }

        /// <summary>
        /// Mirrors the grid's selection in SelectedAssets. Rows that are not asset nodes are
        /// ignored.
        /// </summary>
        public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
        {
            switch (routedEventArgs)
            {
                case SelectionChangeEventArgs args:
                {
                    using (var appender = new BindableCollectionAppender<NodeViewModel<AssetViewModel>>(this.SelectedAssets))
                    {
                        appender.RemoveRange(args.RemovedItems.OfType<NodeViewModel<AssetViewModel>>());
                        appender.AddRange(args.AddedItems.OfType<NodeViewModel<AssetViewModel>>());
                    }

                    // Raised here because the view may re-query command availability when the
                    // selection changes.
                    this.NotifyOfPropertyChange(nameof(this.CanUpload));
                    break;
                }
            }
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Download is enabled when at least one selected asset is a file. Folders alone do not
        /// count.
        /// </summary>
        protected bool CanDownload(object arg)
        {
            if (this.ProcoreClient == null) return false;

            return this.SelectedAssets.Any(selectedAsset => selectedAsset.Value.Asset.AssetKind.Equals(AssetKind.File));
        }

        /// <summary>
        /// Does nothing unless a live perspective and a catalog with storage are present. A
        /// selection with no files gets an info message instead of a download.
        /// </summary>
        protected async void Download(IDocumentContext documentContext, Action<string> onDownloadCompleted)
        {
            if (this.ProcoreClient == null) return;

            var perspective = documentContext?.Perspective;
            if (perspective == null || perspective.IsDisposed) return;
            if (documentContext.Catalog?.Storage == null) return;

            var filesToDownload = this.SelectedAssets.Where(selectedAsset => selectedAsset.Value.Asset.AssetKind == AssetKind.File).ToList();
            if (filesToDownload.Count == 0)
            {
                TaskDialog.ShowInfo(Properties.Resources.Procore_Message_NoDataWasDownloaded);
                return;
            }

            using (BusyManager.Instance.GetTicket(typeof(ProcoreServiceViewModel), "Procore", Properties.Resources.Procore_Message_Downloading))
            {
                string downloadDirectory = null;

                // Files go next to the local project database only when the project has a folder
                // structure. Otherwise they go to the user's Downloads folder.
                if (documentContext.Perspective is ProjectPerspective projectPerspective && projectPerspective.HasProjectFolderStructure())
                {
                    var projectDirectory = Path.GetDirectoryName(documentContext.Catalog.Storage.LocalDatabasePath());
                    if (!string.IsNullOrEmpty(projectDirectory))
                    {
                        downloadDirectory = projectDirectory;
                    }
                }

                if (string.IsNullOrEmpty(downloadDirectory))
                {
                    downloadDirectory = SystemKnownFolders.GetPath(SystemKnownFolders.KnownFolder.Downloads);
                }

                // Each selected file maps to its local target path. The path is downloadDirectory
                // followed by the names of the node and its ancestors, ordered from the root down,
                // with invalid file name characters replaced by '_'. For example, a file "a.pdf"
                // in folder "Docs" of project "P" under company "C" (with the root node named "R")
                // gives downloadDirectory\R\C\P\Docs\a.pdf. When that path is too long, the
                // shortened path falls back to downloadDirectory\Download. ToDictionary throws if
                // the same asset is selected twice.
                var assetsToDownload = filesToDownload.ToDictionary(
                    selectedAsset => selectedAsset.Value.Asset,
                    selectedAsset => FileUtils.GetSafeShortenFilePath(
                        Path.Combine(downloadDirectory, Path.Combine(selectedAsset.SelfAndPredecessors().Select(f => FileUtils.ReplaceInvalidFileNameChars(f.ValueViewModel.Name, '_')).Reverse().ToArray())),
                        Path.Combine(downloadDirectory, "Download")));

                // The source is replaced without cancelling or disposing the one currently held.
                // An operation that is still running keeps its own token.
                this.cancellationTokenSource = new CancellationTokenSource();

                // The callback runs once for each file that already exists locally. Only a Yes or
                // Ok answer allows that file to be overwritten.
#if OTHER_DOMAIN_VERSION
                await this.ProcoreClient.Download(assetsToDownload, this.cancellationTokenSource.Token, fileName =>
                {
                    var result = TaskDialog.ShowWarning(string.Format(Properties.Resources.Procore_Message_OverwriteFile, fileName));
                    return result == TaskDialogResult.Yes || result == TaskDialogResult.Ok;
                });
#endif

                // The callback gets the folder of the last dictionary entry. This is only meant as
                // a place to open after the download, not as a record of every file.
#if OTHER_DOMAIN_VERSION
                Execute.BeginOnUIThread(() => onDownloadCompleted?.Invoke(Path.GetDirectoryName(assetsToDownload.LastOrDefault().Value)));
#endif
            }
        }

        protected override async void OnActivate()
        {
            base.OnActivate();

            // Shows the busy indicator while the companies load.
            this.IsLoadingContent = true;

            try
            {
                lock (this.syncRoot)
                {
                    if (this.cancellationTokenSource != null)
                    {
                        this.cancellationTokenSource.Cancel();
                        this.cancellationTokenSource.Dispose();
                    }

                    this.cancellationTokenSource = null;
                }

                this.cancellationTokenSource = new CancellationTokenSource();
                var task = this.ProcoreClient.GetCompanies(this.cancellationTokenSource.Token);
                var companiesServiceResult = await task;

                // Companies are added under the root. Their children load later, when a node is
                // expanded.
                foreach (var company in companiesServiceResult.Result)
                {
                    this.rootNodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(company));
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                TaskDialog.ShowError(Properties.Resources.Procore_Message_ErrorReadingAsset);
            }

            // This is reached after a failure too, because the catch does not rethrow. A failed
            // load therefore never leaves the busy indicator on.
            this.IsLoadingContent = false;
        }

        /// <summary>
        /// Cancels any running operation and drops the selection, so a later activation starts from
        /// a clean state.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            lock (this.syncRoot)
            {
                if (this.cancellationTokenSource != null)
                {
                    this.cancellationTokenSource.Cancel();
                    this.cancellationTokenSource.Dispose();
                }

                this.cancellationTokenSource = null;
            }

            this.PreviousSelectedNodeViewModel = null;
            // Setting this to null also clears the selected assets and updates CanUpload.
            this.SelectedNodeViewModel = null;

            base.OnDeactivate(close);
        }

        protected override async void OnInitialize()
        {
            base.OnInitialize();

            try
            {
                lock (this.syncRoot)
                {
                    if (this.cancellationTokenSource != null)
                    {
                        this.cancellationTokenSource.Cancel();
                        this.cancellationTokenSource.Dispose();
                    }

                    this.cancellationTokenSource = null;
                }

                var serviceSettingsGovernor = SettingGovernor.Get<ServiceSettings>();
                var serviceSettings = serviceSettingsGovernor.Current;
                var oauth2Settings = serviceSettings == null ? null : serviceSettings.Procore;

                this.cancellationTokenSource = new CancellationTokenSource();

                // The callback writes back the settings the client hands over, for example
                // refreshed tokens, so the next sign-in reuses them.
                var authorizationResult = await this.ProcoreClient.Authorize(oauth2Settings, o =>
                {
                    var writableSettings = serviceSettingsGovernor.GetWritableSettings();
                    writableSettings.Procore = o;
                    serviceSettingsGovernor.Update(writableSettings);
                }, this.cancellationTokenSource.Token);

                // Sign-in succeeded. Without an error message, the generic read error is shown.
                if (!authorizationResult.HasErrors) return;
                var error = authorizationResult.ErrorMessage ?? Properties.Resources.Procore_Message_ErrorReadingAsset;
                TaskDialog.ShowError(error);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                TaskDialog.ShowError(Properties.Resources.Procore_Message_ErrorReadingAsset);
            }
        }

        protected virtual void OnSelectedNodeViewModelChanged()
        {
            this.NotifyOfPropertyChange(nameof(this.CanUpload));
        }

        protected async Task Upload(string path)
        {
            // Uploads go only into a selected folder. Any other selection does nothing. This
            // dereferences the selected node, so it throws when nothing is selected.
            if (!(this.selectedNodeViewModel.ValueViewModel is AssetViewModel asset) || AssetKind.Folder != asset.Asset.AssetKind) return;

            lock (this.syncRoot)
            {
                if (this.cancellationTokenSource != null)
                {
                    this.cancellationTokenSource.Cancel();
                    this.cancellationTokenSource.Dispose();
                }

                this.cancellationTokenSource = null;
            }

            this.cancellationTokenSource = new CancellationTokenSource();
               
            var task = this.ProcoreClient.Upload(path, asset.Asset, this.cancellationTokenSource.Token);

            var serviceResult = await task;

            // Only failures are reported. The upload error text is used when the service gives no
            // message.
            if (!serviceResult.HasErrors) return;

            var error = serviceResult.ErrorMessage ?? Properties.Resources.Procore_Message_CouldNotUploadData;
            TaskDialog.ShowError(error);
        }
        #endregion


        #region Private methods
        private NodeViewModel CreateNodeViewModel(Asset asset)
        {
            var text = asset?.Name;
            // Assets without a name or id produce no node. AddIfNotNull drops them.
            if (string.IsNullOrEmpty(text)) return null;
            if (string.IsNullOrEmpty(asset.Id)) return null;

            var nodeViewModel = new NodeViewModel<AssetViewModel>(asset.Id, new AssetViewModel(asset));

            // Files are leaves and get no loader.
            if (AssetKind.File == asset.AssetKind) return nodeViewModel;

            nodeViewModel.OverrideHasItems = true;
            // The node claims to have items before they are loaded, so it can be expanded. The
            // first expansion triggers the fetch.
            nodeViewModel.AddLazyChildrenLoadFunction(force => this.LoadChildren(nodeViewModel, asset), null);

            return nodeViewModel;
        }

        private async void LoadChildren(NodeViewModel nodeViewModel, Asset asset)
        {
            this.IsLoadingContent = true;

            try
            {
                // Loading a new node cancels any fetch still running. Only the latest expansion
                // fills the tree.
                lock (this.syncRoot)
                {
                    if (this.cancellationTokenSource != null)
                    {
                        this.cancellationTokenSource.Cancel();
                        this.cancellationTokenSource.Dispose();
                    }

                    this.cancellationTokenSource = null;
                }

                this.cancellationTokenSource = new CancellationTokenSource();
                var cancellationToken = this.cancellationTokenSource.Token;

                // The default is an empty result without errors, so any kind not handled below
                // adds nothing and shows no error.
                var serviceResult = new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), null);

                // ReSharper disable once SwitchStatementMissingSomeCases
                switch (asset.AssetKind)
                {
                    case AssetKind.Company:
                        serviceResult = await this.ProcoreClient.GetProjects(asset.Id, cancellationToken);
                        break;
                    case AssetKind.Project:
                        serviceResult = await this.ProcoreClient.GetFoldersAndFiles(asset.Id, cancellationToken);
                        break;
                    case AssetKind.Folder:
                        // A folder is queried only when it knows its project and reports children.
                        // Otherwise the result stays empty and the node simply gets no children.
                        if (!string.IsNullOrEmpty(asset.ProjectId) && asset.HasChildren)
                        {
                            serviceResult = await this.ProcoreClient.GetFoldersAndFiles(asset.ProjectId, asset.Id, cancellationToken);
                        }
                        break;
                }

                if (serviceResult.HasErrors)
                {
                    var error = serviceResult.ErrorMessage ?? Properties.Resources.Procore_Message_ErrorReadingAsset;
                    TaskDialog.ShowError(error);
                }
                else
                {
                    foreach (var childAsset in serviceResult.Result)
                    {
                        nodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(childAsset));
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                TaskDialog.ShowError(Properties.Resources.Procore_Message_ErrorReadingAsset);

                // If the node that failed is the one being shown, it is marked as having no items
                // so it does not offer to expand again. The view then returns to the node shown
                // before the drill-down, or to the root when there is none.
                if (this.selectedNodeViewModel == nodeViewModel)
                {
                    var overrideHasChildren = this.selectedNodeViewModel.OverrideHasItems;
                    if (overrideHasChildren.HasValue && overrideHasChildren.Value)
                    {
                        this.selectedNodeViewModel.OverrideHasItems = false;
                    }

                    this.SelectedNodeViewModel = this.PreviousSelectedNodeViewModel ?? this.RootNodeViewModel;
                }
            }

            this.IsLoadingContent = false;
        }
        #endregion
    }
}
