using LogManager = NLog.LogManager;
using Telerik.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Path = System.IO.Path;

namespace Alrinor.Sprout.Windows.Components.Tools.Bricsys247.ViewModels
{
    /// <summary>
    /// This class shows the Bricsys247 Service interface to browse, download and upload documents.
    /// </summary>
    public class Bricsys247ServiceViewModel : Screen
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Object used to synchronize access to data.
        /// </summary>
        private readonly object syncRoot = new object();

    /// <summary>
    /// Cancellation source for async requests.
    /// </summary>
    private CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// The is loading content.
        /// </summary>
        private bool isLoadingContent;

        /// <summary>
        /// The root node view model.
        /// </summary>
        private NodeViewModel<IBaseViewModel> rootNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.Bricsys247_Structure));

        private NodeViewModel selectedNodeViewModel;

        private readonly BindableCollection<NodeViewModel<AssetViewModel>> selectedAssets = new BindableCollection<NodeViewModel<AssetViewModel>>();

        private readonly IBricsys247Client bricsys247Client;
        private NodeViewModel previousSelectedNodeViewModel;

        public Bricsys247ServiceViewModel(IBricsys247Client bricsys247Client)
        {
            this.bricsys247Client = bricsys247Client ?? throw new ArgumentNullException(nameof(bricsys247Client));

            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // don't make this part of the hierarchy to prevent dispatch of property changed events
            this.selectedNodeViewModel = this.rootNodeViewModel;
        }

        /// <summary>
        /// Gets or sets a value indicating whether is loading content.
        /// </summary>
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
                this.NotifyOfPropertyChange("IsLoadingContent");
            }
        }

        /// <summary>
        /// Gets list of children of the root of the file tree.
        /// </summary>
        public INodeViewModelCollectionView RootChildrenView => this.RootNodeViewModel?.Children?.ChildrenView;

        /// <summary>
        /// Gets or sets the root node view model.
        /// </summary>
        public NodeViewModel<IBaseViewModel> RootNodeViewModel
        {
            get => this.rootNodeViewModel;
            set
            {
                if (this.rootNodeViewModel == value)
                {
                    return;
                }

                this.rootNodeViewModel = value;
                this.NotifyOfPropertyChange(() => this.RootNodeViewModel);
            }
        }

        public BindableCollection<NodeViewModel<AssetViewModel>> SelectedAssets => this.selectedAssets;

        public NodeViewModel SelectedNodeViewModel
        {
            get => this.selectedNodeViewModel;
            set
            {
                if (this.selectedNodeViewModel == value)
                {
                  return;
                }

                this.selectedNodeViewModel = value;
                this.OnSelectedNodeViewModelChanged();
                // Changing the shown node clears the multi-selection, so assets from the previous
                // node are never downloaded by mistake.
                this.SelectedAssets.Clear();
            }
        }

        protected IBricsys247Client Bricsys247Client => this.bricsys247Client;

        protected bool CanUpload
        {
            get
            {
                if (this.Bricsys247Client == null || this.SelectedNodeViewModel == null) return false;

                // Uploading is allowed only when the node shown is a folder asset. The root node
                // and project nodes are excluded.
                if (!(this.SelectedNodeViewModel.ValueViewModel is AssetViewModel selectedAsset)) return false;

                switch (selectedAsset.Asset.ItemType)
                {
                    case ItemType.Folder:
                        return true;
                    default:
                        return false;
                }
            }
        }

    /// <summary>
    /// Gets the previously selected node's view model.
    /// </summary>
        private NodeViewModel PreviousSelectedNodeViewModel
        {
            get => this.previousSelectedNodeViewModel;
            set => this.previousSelectedNodeViewModel = value;
        }

        /// <summary>
        /// Called when cancel button is clicked.
        /// </summary>
        public void Cancel()
        {
            // The field is read once into a local, so cancel and dispose act on the same instance.
            // The field is then cleared so that no later call cancels a disposed source.
            var cancellationTokenSource = this.cancellationTokenSource;

            cancellationTokenSource?.Cancel();
            cancellationTokenSource?.Dispose();
            this.cancellationTokenSource = null;
        }

        /// <summary>
        /// Called when drill down button is clicked.
        /// </summary>
        /// <param name="obj">
        /// The node view model to drill into.
        /// </param>
        public void OnDrillDownClick(object obj)
        {
            if (obj is NodeViewModel nodeViewModel)
            {
                // The node being left is remembered so that a failed child load can return the
                // selection to it.
                this.PreviousSelectedNodeViewModel = this.SelectedNodeViewModel;
                this.SelectedNodeViewModel = nodeViewModel;
            }
        }

        public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
        {
            if (!(routedEventArgs is SelectionChangeEventArgs selectionChangeEventArgs))
            {
                return;
            }

            // Removals are applied before additions and grouped in one appender, so the collection
            // holds the final selection before a single change notification is raised.
            using (BindableCollectionAppender<NodeViewModel<AssetViewModel>> assetsAppender = new BindableCollectionAppender<NodeViewModel<AssetViewModel>>(this.SelectedAssets))
            {
                assetsAppender.RemoveRange(selectionChangeEventArgs.RemovedItems.OfType<NodeViewModel<AssetViewModel>>());
                assetsAppender.AddRange(selectionChangeEventArgs.AddedItems.OfType<NodeViewModel<AssetViewModel>>());
            }

            this.NotifyOfPropertyChange(() => this.SelectedAssets);
        }

        protected bool CanDownload(object arg)
        {
            if (this.Bricsys247Client == null)
            {
                return false;
            }

            // prohibit download from high level endpoint
            return this.SelectedAssets.Any(a => a.Value.Asset.ItemType == ItemType.Document);
        }

        protected async void Download(IDocumentContext documentContext, Action<string> onDownloadCompleted)
        {
            if (this.Bricsys247Client == null)
            {
                return;
            }

            if (documentContext?.Perspective == null || documentContext.Perspective.IsDisposed)
            {
                return;
            }

            if (documentContext.Catalog?.Storage == null)
            {
                return;
            }

            // prohibit download from high level endpoint
            List<NodeViewModel<AssetViewModel>> selectedAssets = this.SelectedAssets.Where(a => a.Value.Asset.ItemType == ItemType.Document).ToList();

            if (selectedAssets.Count == 0)
            {
                TaskDialog.ShowInfo(Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.Bricsys247_Message_NoDataWasDownloaded);
                return;
            }

            using (IDisposable busyTicket = BusyManager.Instance.GetTicket(typeof(Bricsys247ServiceViewModel), "Bricsys247Download", Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.Bricsys247_Message_Downloading))
            {
                string downloadDirectory = null;

                ProjectPerspective projectPerspective = documentContext.Perspective as ProjectPerspective;

                // Downloads go under a "Bricsys247" folder next to the local project database only
                // when the perspective has a project folder structure. In every other case they go
                // under a "Bricsys247" folder in the user's Documents folder.
                if (projectPerspective != null && projectPerspective.HasProjectFolderStructure())
                {
                    string projectDirectory = Path.GetDirectoryName(documentContext.Catalog.Storage.LocalDatabasePath());

                    if (!string.IsNullOrEmpty(projectDirectory))
                    {
                        downloadDirectory = Path.Combine(projectDirectory, "Bricsys247");
                    }
                }

                if (string.IsNullOrEmpty(downloadDirectory))
                {
                    downloadDirectory = Path.Combine(Alrinor.Sprout.Utility.SystemKnownFolders.GetPath(Alrinor.Sprout.Utility.SystemKnownFolders.KnownFolder.Documents), "Bricsys247");
                }

                // Each local path mirrors the node chain from the root down to the document, below
                // the download directory. For example, with root R, project P, folder F and
                // document d.dwg, the path is downloadDirectory\R\P\F\d.dwg. The second argument
                // is the fallback base that GetSafeShortenFilePath is given for shortening.
                Dictionary<Asset, string> assetFileNames = selectedAssets.ToDictionary(
                    selectedAsset => selectedAsset.Value.Asset,
                    selectedAsset => FileUtils.GetSafeShortenFilePath(
                        Path.Combine(downloadDirectory, Path.Combine(selectedAsset.SelfAndPredecessors().Select(n => n.ValueViewModel.Name).Reverse().ToArray())),
                        Path.Combine(downloadDirectory, "Bricsys247")));

                CancellationTokenSource cancellationTokenSource = this.cancellationTokenSource = new CancellationTokenSource();

#if OTHER_DOMAIN_VERSION
                try
                {
                    await this.Bricsys247Client.Download(assetFileNames, cancellationTokenSource.Token, s =>
                    {
                        // The client calls this callback for each file that already exists. The file
                        // is overwritten only when the user answers Yes to the warning.
                        return TaskDialog.ShowWarning(string.Format(Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.Bricsys247_Message_OverwriteFile, s)) == TaskDialogResult.Yes;
                    });
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception x)
                {
                    Logger.Error(x);
                    TaskDialog.ShowError(Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.Bricsys247_Message_ErrorReadingAsset);
                    return;
                }
#endif

                // The folder reported back is the one holding the last entry of the dictionary,
                // not a folder shared by all downloaded files. If the dictionary were empty,
                // Path.GetDirectoryName would receive null and return null. That case is prevented
                // by the earlier check that at least one document is selected.
#if OTHER_DOMAIN_VERSION
                onDownloadCompleted?.Invoke(Path.GetDirectoryName(assetFileNames.LastOrDefault().Value));
#endif
            }
        }

       protected override async void OnActivate()
        {
            base.OnActivate();

            this.IsLoadingContent = true;

            try
            {
                lock (this.syncRoot)
                {
                    // Any request still running from an earlier activation is cancelled before a
                    // new source replaces the field, so that stale project lists cannot be
                    // appended to the tree.
                    this.cancellationTokenSource?.Cancel();
                    this.cancellationTokenSource?.Dispose();
                }

                INetworkCredentialInfo credentialInfo = SettingGovernor.Get<ServiceSettings>().Current?.Bricsys247;

                if (credentialInfo != null
                    && !string.IsNullOrEmpty(credentialInfo.User)
                    && !string.IsNullOrEmpty(credentialInfo.EncryptedPassword))
                {
                    // The source is kept both locally and in the field. Cancel or a later request
                    // can then cancel it through the field, while this method keeps using its own
                    // token.
                    CancellationTokenSource cancellationTokenSource = this.cancellationTokenSource = new CancellationTokenSource();

                    // When no client is present, logon counts as failed and nothing is listed.
                    // Missing or empty credentials also skip logon, which leaves the root with no
                    // children.
                    bool loggedOn = this.Bricsys247Client != null
                        && await this.Bricsys247Client.TryLogon(credentialInfo.User, credentialInfo.GetNetworkCredential().Password);

                    if (loggedOn)
                    {
                        List<Asset> projects = await this.Bricsys247Client.GetProjects(cancellationTokenSource.Token);

                        foreach (Asset project in projects)
                        {
                            // CreateNodeViewModel returns null for assets with no name or no id.
                            // AddIfNotNull drops those, so such assets never appear in the tree.
                            this.rootNodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(project));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                Logger.Error(x);
                TaskDialog.ShowError(Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.Bricsys247_Message_ErrorReadingAsset);
            }

            this.IsLoadingContent = false;
        }

        protected override async void OnDeactivate(bool close)
          {
            // Logoff happens only when the screen is closing. A simple deactivation keeps the
            // session so that reactivating does not require a new logon.
            if (close && this.Bricsys247Client != null)
            {
                await this.Bricsys247Client.TryLogoff();
            }

            // Pending requests are cancelled on every deactivation. The field is set to null so
            // that no later Cancel touches a disposed source.
            lock (this.syncRoot)
            {
                this.cancellationTokenSource?.Cancel();
                this.cancellationTokenSource?.Dispose();
                this.cancellationTokenSource = null;
            }

            base.OnDeactivate(close);
        }

        protected virtual void OnSelectedNodeViewModelChanged()
        {
            this.NotifyOfPropertyChange("SelectedNodeViewModel");
        }

        protected async Task Upload(string path)
        {
            // This assumes SelectedNodeViewModel is not null. The constructor sets it to the root,
            // but the setter accepts null.
            var selectedAsset = this.SelectedNodeViewModel.ValueViewModel as AssetViewModel;

            if (selectedAsset == null || selectedAsset.Asset.ItemType != ItemType.Folder) return;

            // An upload cancels any request still pending, such as a child load or download,
            // before starting with its own source.
            lock (this.syncRoot)
            {
                this.cancellationTokenSource?.Cancel();
                this.cancellationTokenSource?.Dispose();
            }

            CancellationTokenSource cancellationTokenSource = this.cancellationTokenSource = new CancellationTokenSource();

            Task task = this.Bricsys247Client.Upload(path, selectedAsset.Asset, cancellationTokenSource.Token);
            await task;
        }

        private NodeViewModel CreateNodeViewModel(Asset asset)
        {
            string assetName = asset?.Name;

            if (string.IsNullOrEmpty(assetName)) return null;

            if (string.IsNullOrEmpty(asset.Id)) return null;

            NodeViewModel<AssetViewModel> nodeViewModel = new NodeViewModel<AssetViewModel>(asset.Id, new AssetViewModel(asset));

            if (asset.ItemType == ItemType.Project || asset.ItemType == ItemType.Folder)
            {
                // A project or folder shows an expander before its children are known. The lazy
                // loader then fetches them the first time the node is expanded.
                nodeViewModel.OverrideHasItems = true;
                nodeViewModel.AddLazyChildrenLoadFunction(a => this.LoadChildren(nodeViewModel, asset));
            }

            return nodeViewModel;
        }

        private async void LoadChildren(NodeViewModel nodeViewModel, Asset asset)
        {
            this.IsLoadingContent = true;

            try
            {
                lock (this.syncRoot)
                {
                    // Starting a child load cancels whatever request was running, including a
                    // download or upload still in flight, because all of them share one
                    // cancellation source.
                    this.cancellationTokenSource?.Cancel();
                    this.cancellationTokenSource?.Dispose();
                }

                CancellationTokenSource cancellationTokenSource = this.cancellationTokenSource = new CancellationTokenSource();

                switch (asset.ItemType)
                {
                    case ItemType.Project:
                        List<Asset> folders = await this.Bricsys247Client.GetFolders(asset.Id, cancellationTokenSource.Token);

                        foreach (Asset folder in folders)
                        {
                            nodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(folder));
                        }

                        break;

                    case ItemType.Folder:
                        // For a folder, subfolders are added before documents, so within each
                        // folder every subfolder is listed ahead of its documents.
                        List<Asset> subDirectories = await this.Bricsys247Client.GetSubFolders(asset.Id, cancellationTokenSource.Token);

                        foreach (Asset subDirectory in subDirectories)
                        {
                            nodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(subDirectory));
                        }

                        List<Asset> documents = await this.Bricsys247Client.GetDocuments(asset.Id, cancellationTokenSource.Token);

                        foreach (Asset document in documents)
                        {
                            nodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(document));
                        }

                        break;
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception x)
            {
                Logger.Error(x);
                TaskDialog.ShowError(Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.Bricsys247_Message_ErrorReadingAsset);

                if (this.SelectedNodeViewModel == nodeViewModel)
                {
                    // If the load fails on the selected node, that node is marked as having no
                    // items so it cannot be expanded into the same error. The selection then goes
                    // back to the previous node, or to the root if there is none.
                    if (this.SelectedNodeViewModel.OverrideHasItems == true)
                    {
                        this.SelectedNodeViewModel.OverrideHasItems = false;
                    }

                    this.SelectedNodeViewModel = this.PreviousSelectedNodeViewModel ?? this.RootNodeViewModel;
                }
            }

            this.IsLoadingContent = false;
        }
  }
}
