using LogManager = NLog.LogManager;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Authentication;
using System.Security.Policy;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using Telerik.Windows.Controls;
using Asset = Alrinor.Sprout.Service.Contracts.BentleyWSG.Asset;

namespace Alrinor.Sprout.Windows.Components.Tools.BentleyProjectWise.ViewModels
{
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "no disposable fields")]
    public class BentleyProjectWiseServiceViewModel : Screen
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly object syncRoot = new object();
        private CancellationTokenSource cancellationTokenSource;
        private bool isLoadingContent;
        private NodeViewModel<IBaseViewModel> rootNodeViewModel;
        private NodeViewModel selectedNodeViewModel;
        private readonly BindableCollection<NodeViewModel<AssetViewModel>> selectedAssets = new BindableCollection<NodeViewModel<AssetViewModel>>();
        private readonly IBentleyWSGClient bentleyWebServicesGatewayClient;
        private NodeViewModel previousSelectedNodeViewModel;

        #endregion


        #region Constructors and Destructors

        /// <summary>
        /// Requires an active session; throwing here keeps a screen from being built when there is
        /// no session. The root node starts as the selection so drill-down and upload checks have a
        /// node to inspect from the start.
        /// </summary>
        public BentleyProjectWiseServiceViewModel(IBentleyWSGClient bentleyWebServicesGatewayClient)
        {
            this.rootNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.BentleyProjectWise));
            this.bentleyWebServicesGatewayClient = bentleyWebServicesGatewayClient ?? throw new ArgumentNullException(nameof(bentleyWebServicesGatewayClient));
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }
            this.selectedNodeViewModel = rootNodeViewModel;
        }


        #endregion


        #region Public Properties

        public bool IsLoadingContent
        {
            get
            {
                return this.isLoadingContent;
            }

            set
            {
                if (this.isLoadingContent == value)
                {
                    return;
                }

                this.isLoadingContent = value;
                NotifyOfPropertyChange("IsLoadingContent");
            }
        }

        public INodeViewModelCollectionView RootChildrenView
        {
            get
            {
                if (this.RootNodeViewModel == null)
                {
                    return null;
                }

                var children = this.RootNodeViewModel.Children;
                if (children == null)
                {
                    return null;
                }
                return children.ChildrenView;
            }
        }

        public NodeViewModel<IBaseViewModel> RootNodeViewModel
        {
            get
            {
                return rootNodeViewModel;
            }
            set
            {
                if (rootNodeViewModel == value)
                {
                    return;
                }
                rootNodeViewModel = value;

                NotifyOfPropertyChange("RootNodeViewModel");
            }
        }

        public BindableCollection<NodeViewModel<AssetViewModel>> SelectedAssets
        {
            get
            {
                return selectedAssets;
            }
        }

        public NodeViewModel SelectedNodeViewModel
        {
            get
            {
                return selectedNodeViewModel;
            }
            set
            {
                if (this.selectedNodeViewModel == value)
                {
                    return;
                }

                // The change notification runs before the asset selection is cleared.
                // SelectedAssets always refers to items in the newly selected node's view.
                this.selectedNodeViewModel = value;

                this.OnSelectedNodeViewModelChanged();

                this.SelectedAssets.Clear();
            }
        }


        #endregion


        #region Protected Properties

        protected IBentleyWSGClient BentleyWebServicesGatewayClient
        {
            get
            {
                return bentleyWebServicesGatewayClient;
            }
        }


        protected bool CanUpload
        {
            get
            {
                if (this.BentleyWebServicesGatewayClient == null || selectedNodeViewModel == null)
                {
                    return false;
                }
                var selectedNodeViewModelAs = this.selectedNodeViewModel.ValueViewModel as AssetViewModel;
                // Upload needs a container such as a repository, project or folder as the target.
                // The root node and file nodes are rejected.
                return selectedNodeViewModelAs != null && selectedNodeViewModelAs.Asset.AssetKind != AssetKind.File;
            }
        }


        #endregion


        #region Private Properties

        private NodeViewModel PreviousSelectedNodeViewModel
        {
            get
            {
                return previousSelectedNodeViewModel;
            }
            set
            {
                previousSelectedNodeViewModel = value;
            }
        }


        #endregion


        #region Public Methods

        public void Cancel()
        {
            if (this.cancellationTokenSource != null)
            {
                this.cancellationTokenSource.Cancel();
                this.cancellationTokenSource.Dispose();
                this.cancellationTokenSource = null;
            }
        }

        public void OnDrillDownClick(object obj)
        {
            var nodeViewModel = obj as NodeViewModel;

            if (nodeViewModel == null)
            {
                return;
            }

            this.PreviousSelectedNodeViewModel = this.SelectedNodeViewModel;
            this.SelectedNodeViewModel = nodeViewModel;
        }

        public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
        {
            var selectionChangeEventArgs = routedEventArgs as SelectionChangeEventArgs;

            if (selectionChangeEventArgs != null)
            {
                // Removals are applied before additions, so an item that is both removed and added
                // in one event stays selected.
                using (var bindableCollectionAppender = new BindableCollectionAppender<NodeViewModel<AssetViewModel>>(this.SelectedAssets))
                {
                    bindableCollectionAppender.RemoveRange(selectionChangeEventArgs.RemovedItems.OfType<NodeViewModel<AssetViewModel>>());
                    bindableCollectionAppender.AddRange(selectionChangeEventArgs.AddedItems.OfType<NodeViewModel<AssetViewModel>>());
                }
                // Upload does not depend on SelectedAssets, but the view re-queries it after each
                // selection change.
                NotifyOfPropertyChange("CanUpload");
            }
        }


        #endregion


        #region Protected Methods

        protected bool CanDownload(object arg)
        {
            if (this.BentleyWebServicesGatewayClient == null)
            {
                return false;
            }

            // Download is enabled when at least one selected asset is a file.
            return this.SelectedAssets.Any(a => a.Value.Asset.AssetKind == AssetKind.File);
        }

        protected async void Download(IDocumentContext documentContext, Action<string> onDownloadCompleted)
        {
            if (this.BentleyWebServicesGatewayClient == null)
            {
                return;
            }

            if (documentContext?.Perspective == null || documentContext.Perspective.IsDisposed)
            {
                return;
            }

            var storage = documentContext.Catalog?.Storage;
            if (storage == null)
            {
                return;
            }

            // Only file assets can be downloaded. Selected folders, projects and repositories are
            // dropped, and a selection with no files shows a message instead.
            var selectedAssets = this.SelectedAssets.Where(a => a.Value.Asset.AssetKind == AssetKind.File).ToList();
            if (selectedAssets.Count == 0)
            {
                TaskDialog.ShowInfo(Properties.Resources.BentleyProjectWise_Message_NoDataWasDownloaded);
                return;
            }

            using (var busyTicket = (BusyTicket) BusyManager.Instance.GetTicket(typeof(BentleyProjectWiseServiceViewModel), "BentleyProjectWise_Message_Downloading", Properties.Resources.BentleyProjectWise_Message_Downloading))
            {
                string downloadDirectory = null;
                var projectPerspective = documentContext.Perspective as ProjectPerspective;
                // Files go next to the local database only when the project uses the project
                // folder layout. Otherwise, or when no directory can be resolved, they go to the
                // user's Documents folder.
                if (projectPerspective != null && projectPerspective.HasProjectFolderStructure())
                {
                    var databaseDirectory = Path.GetDirectoryName(documentContext.Catalog.Storage.LocalDatabasePath());
                    if (!string.IsNullOrEmpty(databaseDirectory))
                    {
                        downloadDirectory = databaseDirectory;
                    }
                }
                if (string.IsNullOrEmpty(downloadDirectory))
                {
                    downloadDirectory = SystemKnownFolders.GetPath(SystemKnownFolders.KnownFolder.Documents);
                }

                // Each file maps to a path built from its own name and every ancestor's name,
                // ordered root first, with invalid file name characters replaced by '_'. For a
                // file "a.dwg" under project "P" in repository "R", this gives
                // downloadDirectory\R\P\a.dwg, shortened if it is too long.
                var assetsToDownload = selectedAssets.ToDictionary(selectedAsset => selectedAsset.Value.Asset, selectedAsset => FileUtils.GetSafeShortenFilePath(Path.Combine(downloadDirectory, Path.Combine(selectedAsset.SelfAndPredecessors().Select(selfAndPredecessor => FileUtils.ReplaceInvalidFileNameChars(selfAndPredecessor.ValueViewModel.Name, '_')).Reverse().ToArray())), Path.Combine(downloadDirectory, "Download")));

                // This replaces the shared source without cancelling the one it held, unlike the
                // other entry points. The local copy keeps this download's token even if another
                // operation swaps the field.
                var cancellationTokenSource = this.cancellationTokenSource = new CancellationTokenSource();
                // The callback runs once per existing target file and returns true to overwrite.
                // Both Yes and Ok count as consent, since the warning dialog may offer either
                // button.
#if OTHER_DOMAIN_VERSION
                try
                {
                    await this.BentleyWebServicesGatewayClient.Download(assetsToDownload, cancellationTokenSource.Token, (s) =>
                    {
                        var taskDialogResult = TaskDialog.ShowWarning(string.Format(Properties.Resources.BentleyProjectWise_Message_OverwriteFile, s));
                        return taskDialogResult == TaskDialogResult.Yes || taskDialogResult == TaskDialogResult.Ok;

                    });
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                    TaskDialog.ShowError(Properties.Resources.BentleyProjectWise_Message_ErrorReadingAsset);
                    return;
                }
#endif

                // onDownloadCompleted receives the folder of the last entry in the dictionary. The
                // dictionary is never empty here, because an empty selection returns earlier.
                Execute.BeginOnUIThread(() =>
                {
#if OTHER_DOMAIN_VERSION
                    var lastOrDefault = assetsToDownload.LastOrDefault();
#endif
#if OTHER_DOMAIN_VERSION
                    onDownloadCompleted?.Invoke(Path.GetDirectoryName(lastOrDefault.Value));
#endif
                });
            }
        }
        protected async override void OnActivate()
        {
            base.OnActivate();
            this.IsLoadingContent = true;
            try
            {
                // Cancels any operation still running from an earlier activation before starting a
                // new one.
                lock (this.syncRoot)
                {
                    if (this.cancellationTokenSource != null)
                    {
                        this.cancellationTokenSource.Cancel();
                        this.cancellationTokenSource.Dispose();
                        this.cancellationTokenSource = null;
                    }
                }

                var bentleyWebServicesGatewaySettings = SettingGovernor.Get<ServiceSettings>().Current?.BentleyWebServicesGateway;
                var url = bentleyWebServicesGatewaySettings?.Url;
                // Federated identity only applies when a URL is configured. The shortcut also
                // keeps the settings object from being read when it is null.
                var useFederatedIdentity = !string.IsNullOrEmpty(url) && bentleyWebServicesGatewaySettings.UseFederatedIdentity;
                var credentials = bentleyWebServicesGatewaySettings?.Credentials;
                // Automatic sign-in with stored credentials needs a URL, a user name and an
                // encrypted password, all non-empty.
                var isNetworkCredentialsVaild = credentials != null && !string.IsNullOrEmpty(bentleyWebServicesGatewaySettings.Url) && !string.IsNullOrEmpty(credentials.User) && !string.IsNullOrEmpty(credentials.EncryptedPassword);
                var connectOnStartup = isNetworkCredentialsVaild && bentleyWebServicesGatewaySettings.ConnectOnStartup;

                // The tree loads when auto-connect is allowed, federated identity is on, or the
                // client is already signed in. In every other case the user is told to connect
                // manually.
                if (connectOnStartup || useFederatedIdentity || this.BentleyWebServicesGatewayClient.IsLoggedIn)
                {
                    var cancellationTokenSource = this.cancellationTokenSource = new CancellationTokenSource();
                    // Starts as a successful result, so a client that is already signed in skips
                    // logon and goes straight to listing repositories.
                    var result = new ServiceResult<bool>(true, (string) null);
                    if (!this.BentleyWebServicesGatewayClient.IsLoggedIn)
                    {
                        result = await this.BentleyWebServicesGatewayClient.TryLogon(bentleyWebServicesGatewaySettings.Url, bentleyWebServicesGatewaySettings.Credentials?.User, bentleyWebServicesGatewaySettings.Credentials?.GetNetworkCredential().SecurePassword, bentleyWebServicesGatewaySettings.UseFederatedIdentity, cancellationTokenSource.Token);
                    }

                    if (result.HasErrors)
                    {
                        TaskDialog.ShowError(result.ErrorMessage ?? Properties.Resources.BentleyProjectWise_Message_ErrorReadingAsset);
                    }
                    else
                    {
                        var repositories = await this.BentleyWebServicesGatewayClient.GetRepositories(cancellationTokenSource.Token);
                        if (repositories.HasErrors)
                        {
                            TaskDialog.ShowError(repositories.ErrorMessage ?? Properties.Resources.BentleyProjectWise_Message_ErrorReadingAsset);
                        }
                        else
                        {
                            foreach (var asset in repositories.Result)
                            {
                                // Assets without a name or id produce null nodes, and AddIfNotNull
                                // skips them.
                                rootNodeViewModel.Children.AddIfNotNull(CreateNodeViewModel(asset));
                            }
                        }
                    }
                }
                else
                {
                    TaskDialog.ShowInfo(Properties.Resources.BentleyProjectWise_ConnectManuallyMessage);
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                TaskDialog.ShowError(Properties.Resources.BentleyProjectWise_Message_ErrorReadingAsset);
            }
            // Not in a finally block, but the catch handles every exception, so the loading flag
            // is still reset after a failure.
            this.IsLoadingContent = false;
        }

        protected override void OnDeactivate(bool close)
        {
            lock (this.syncRoot)
            {
                if (this.cancellationTokenSource != null)
                {
                    this.cancellationTokenSource.Cancel();
                    this.cancellationTokenSource.Dispose();
                    this.cancellationTokenSource = null;
                }
            }
            this.PreviousSelectedNodeViewModel = null;
            // Clearing the selection also clears SelectedAssets through the setter, so a reopened
            // screen starts with nothing selected.
            SelectedNodeViewModel = null;
            base.OnDeactivate(close);
        }

        protected virtual void OnSelectedNodeViewModelChanged()
        {
            NotifyOfPropertyChange("OverrideSelectedNodeViewModel");
        }

        protected async Task Upload(string path)
        {
            // Throws if the selection was cleared, because selectedNodeViewModel is null after
            // deactivation.
            var assetView = this.selectedNodeViewModel.ValueViewModel as AssetViewModel;
            if (assetView == null || assetView.Asset.AssetKind == AssetKind.File)
            {
                return;
            }

            // Any running browse or download is cancelled before the upload starts. Only one
            // operation owns the shared token source at a time.
            lock (this.syncRoot)
            {
                if (this.cancellationTokenSource != null)
                {
                    this.cancellationTokenSource.Cancel();
                    this.cancellationTokenSource.Dispose();
                    this.cancellationTokenSource = null;
                }
            }

            var cancellationTokenSource = this.cancellationTokenSource = new CancellationTokenSource();
            Logger.Info(@"Upload Started for path : " + path + ", Overwrite : ");
            await this.BentleyWebServicesGatewayClient.Upload(path, assetView.Asset, cancellationTokenSource.Token);
        }

        #endregion


        #region Private Methods

        private NodeViewModel CreateNodeViewModel(Asset asset)
        {
            if (string.IsNullOrEmpty(asset?.Name))
            {
                return null;
            }

            if (string.IsNullOrEmpty(asset.Id))
            {
                return null;
            }

            // The asset id is the node key, which is why assets without an id are skipped above.
            var nodeViewModel = new NodeViewModel<AssetViewModel>(asset.Id, new AssetViewModel(asset))
            {

            };
            // Files are leaves and get no lazy loader.
            if (asset.AssetKind == AssetKind.File)
            {
                return nodeViewModel;
            }

            // Containers report that they have items before loading, so the tree shows an
            // expander. The children load on first expansion.
            nodeViewModel.OverrideHasItems = true;
            nodeViewModel.AddLazyChildrenLoadFunction(s =>
            {
                this.LoadChildren(nodeViewModel, asset);
            });

            return nodeViewModel;
        }

        private async void LoadChildren(NodeViewModel nodeViewModel, Asset asset)
        {
            this.IsLoadingContent = true;
            try
            {
                // Expanding a node cancels any other load still in progress, so only the most
                // recent expansion fills in.
                lock (this.syncRoot)
                {
                    if (this.cancellationTokenSource != null)
                    {
                        this.cancellationTokenSource.Cancel();
                        this.cancellationTokenSource.Dispose();
                        this.cancellationTokenSource = null;
                    }
                }

                var cancellationTokenSource = this.cancellationTokenSource = new CancellationTokenSource();
                var cancellationToken = cancellationTokenSource.Token;
                // A project lists its sub-projects first and then its documents, both under one
                // token. An error in one list does not stop the other from loading.
                if (asset.AssetKind == AssetKind.Project)
                {
                    var subProjects = await this.BentleyWebServicesGatewayClient.GetSubProjects(asset.RepositoryId, asset.Id, cancellationToken);
                    if (subProjects.HasErrors)
                    {
                        TaskDialog.ShowError(subProjects.ErrorMessage);
                    }
                    else
                    {
                        foreach (var a in subProjects.Result)
                        {
                            nodeViewModel.Children.AddIfNotNull(CreateNodeViewModel(a));
                        }
                    }

                    var documents = await this.BentleyWebServicesGatewayClient.GetDocuments(asset.RepositoryId, asset.Id, cancellationToken);
                    if (documents.HasErrors)
                    {
                        TaskDialog.ShowError(documents.ErrorMessage);
                    }
                    else
                    {
                        foreach (var a in documents.Result)
                        {
                            nodeViewModel.Children.AddIfNotNull(CreateNodeViewModel(a));
                        }
                    }
                }
                else if (asset.AssetKind == AssetKind.Repository)
                {
                    var result = await this.BentleyWebServicesGatewayClient.GetProjects(asset.Id, cancellationTokenSource.Token);
                    if (result.HasErrors)
                    {
                        TaskDialog.ShowError(result.ErrorMessage ?? Properties.Resources.BentleyProjectWise_Message_ErrorReadingAsset);
                    }
                    else
                    {
                        foreach (var a in result.Result)
                        {
                            nodeViewModel.Children.AddIfNotNull(CreateNodeViewModel(a));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                TaskDialog.ShowError(Properties.Resources.BentleyProjectWise_Message_ErrorReadingAsset);
                // If loading the selected node fails, it stops showing an expander. The selection
                // then falls back to the previous node, or to the root when there is none.
                if (this.selectedNodeViewModel == nodeViewModel)
                {
                    if (this.selectedNodeViewModel.OverrideHasItems.HasValue && this.selectedNodeViewModel.OverrideHasItems.Value)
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
