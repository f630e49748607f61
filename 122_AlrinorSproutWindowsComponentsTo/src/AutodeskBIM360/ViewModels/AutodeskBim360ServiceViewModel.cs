using LogManager = NLog.LogManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Telerik.Windows.Controls;
using NLog;
using Alrinor.Sprout.ComponentModel.ViewModels;
using System.IO;

namespace Alrinor.Sprout.Windows.Components.Tools.AutodeskBIM360.ViewModels
{
    /// <summary>
    /// View model dealing with <see cref="Asset"/> entities in the Autodesk BIM 360 Docs service.
    /// </summary>
    public class AutodeskBim360ServiceViewModel : Screen
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private bool _isLoadingContent;

        private NodeViewModel<IBaseViewModel> _rootNodeViewModel;

        private NodeViewModel _selectedNodeViewModel;

        private readonly BindableCollection<NodeViewModel<AssetViewModel>> _selectedAssets;

        private readonly IAutodeskBim360Client _autodeskBim360Client;

        private NodeViewModel _previousSelectedNodeViewModel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AutodeskBim360ServiceViewModel"/> class.
        /// </summary>
        /// <param name="autodeskBim360Client">Associated <see cref="IAutodeskBim360Client"/> to use. Cannot be null.</param>
        /// <exception cref="ArgumentNullException"><paramref name="autodeskBim360Client"/> is null.</exception>
        /// <exception cref="ActiveSessionRequiredException">There is no active session.</exception>
        public AutodeskBim360ServiceViewModel(IAutodeskBim360Client autodeskBim360Client)
        {
            _rootNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.AutodeskBim360_DocumentManagement));

            _selectedAssets = new BindableCollection<NodeViewModel<AssetViewModel>>();

            _autodeskBim360Client = autodeskBim360Client ?? throw new ArgumentNullException(nameof(autodeskBim360Client));

            // The session is checked after the fields are set, so a failure here leaves nothing
            // else to undo.
            if (SessionManager.Instance.ActiveSession == null)
                throw new ActiveSessionRequiredException();

            // The selection starts at the root, so SelectedNodeViewModel is not null until
            // something sets it to null.
            _selectedNodeViewModel = _rootNodeViewModel;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loading content.
        /// </summary>
        public bool IsLoadingContent
        {
            get => _isLoadingContent;
            set
            {
                if (_isLoadingContent == value)
                    return;

                _isLoadingContent = value;
                NotifyOfPropertyChange(() => IsLoadingContent);
            }
        }

        /// <summary>
        /// Gets a view on the collection of children view models for the root node view model.
        /// </summary>
        public INodeViewModelCollectionView RootChildrenView => RootNodeViewModel?.Children?.ChildrenView;

        /// <summary>
        /// Gets or sets the root node view model.
        /// </summary>
        public NodeViewModel<IBaseViewModel> RootNodeViewModel
        {
            get => _rootNodeViewModel;
            set
            {
                if (_rootNodeViewModel == value)
                    return;

                _rootNodeViewModel = value;
                NotifyOfPropertyChange(() => RootNodeViewModel);
            }
        }

        /// <summary>
        /// Gets the selected assets.
        /// </summary>
        public BindableCollection<NodeViewModel<AssetViewModel>> SelectedAssets => _selectedAssets;

        /// <summary>
        /// Gets or sets the selected node view model.
        /// </summary>
        public NodeViewModel SelectedNodeViewModel
        {
            get => _selectedNodeViewModel;
            set
            {
                if (_selectedNodeViewModel == value)
                    return;

                // The value is stored before OnSelectedNodeViewModelChanged runs, so the CanUpload
                // it raises sees the new selection.
                _selectedNodeViewModel = value;
                OnSelectedNodeViewModelChanged();

                // Assets chosen under the old node do not carry over to the new one.
                _selectedAssets.Clear();
            }
        }

        /// <summary>
        /// Gets the client to use for accessing Autodesk BIM 360.
        /// </summary>
        protected IAutodeskBim360Client AutodeskBim360Client => _autodeskBim360Client;

        /// <summary>
        /// Gets a value indicating whether the data can be uploaded.
        /// </summary>
        protected bool CanUpload
        {
            get
            {
                if (AutodeskBim360Client.HasValidAuthorization() == false)
                    return false;

                if (SelectedNodeViewModel == null)
                    return false;

                // Data can only be uploaded into a folder.
                var selectedAsset = SelectedNodeViewModel.ValueViewModel as AssetViewModel;

                return (selectedAsset != null && selectedAsset.Asset.AssetKind == AssetKind.Folder);
            }
        }

        /// <summary>
        /// Gets or sets the previous selected node view model.
        /// </summary>
        private NodeViewModel PreviousSelectedNodeViewModel
        {
            get => _previousSelectedNodeViewModel;
            set => _previousSelectedNodeViewModel = value;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Updates the selected node view model based on user's action to drill down the tree node.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void OnDrillDownClick(object obj)
        {
            if (obj is NodeViewModel selectedNodeViewModel)
            {
                // Only one step back is remembered. This is the fallback LoadChildren uses when
                // the drilled-into node fails to load.
                PreviousSelectedNodeViewModel = SelectedNodeViewModel;
                SelectedNodeViewModel = selectedNodeViewModel;
            }
        }

        /// <summary>
        /// Called when the selection changed.
        /// </summary>
        /// <param name="routedEventArgs">The <see cref="T:System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
        {
            if (!(routedEventArgs is SelectionChangeEventArgs eventArgs))
                return;

            // The appender groups the removals and additions into one update of the bound
            // collection.
            using (var selectedAssetsAppender = new BindableCollectionAppender<NodeViewModel<AssetViewModel>>(SelectedAssets))
            {
                selectedAssetsAppender.RemoveRange(eventArgs.RemovedItems.OfType<NodeViewModel<AssetViewModel>>());
                selectedAssetsAppender.AddRange(eventArgs.AddedItems.OfType<NodeViewModel<AssetViewModel>>());
            }

            // CanDownload is a method, so the property-change notification by name is what prompts
            // the view to check it again.
            NotifyOfPropertyChange(nameof(CanDownload));
        }

        /// <summary>
        /// Determines if the data can be downloaded.
        /// </summary>
        /// <returns>True if the data can be downloaded otherwise false.</returns>
        protected bool CanDownload(object arg)
        {
            if (AutodeskBim360Client.HasValidAuthorization() == false)
                return false;

#if OTHER_DOMAIN_VERSION
            return SelectedAssets.Any(selectedAsset => (selectedAsset.Value.Asset.AssetKind == AssetKind.Item ||
                                                        selectedAsset.Value.Asset.AssetKind == AssetKind.ItemVersion) &&
                                                       !selectedAsset.Value.Asset.IsFusionFile());
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="documentContext">The document context in which is executed the command.</param>
        /// <param name="onDownloadCompleted">The method to execute after the completion of the downloading process.</param>
        protected async void Download(IDocumentContext documentContext, Action<string> onDownloadCompleted)
        {
            if (AutodeskBim360Client.HasValidAuthorization() == false)
                return;

            if (documentContext?.Perspective == null || documentContext.Perspective.IsDisposed)
                return;

            if (documentContext.Catalog?.Storage == null)
                return;

            // This uses the same filter as CanDownload: items or item versions that are not Fusion
            // files. Anything else in the selection is ignored without a message.
#if OTHER_DOMAIN_VERSION
            var selectedAssets = SelectedAssets.Where(selectedAsset => (selectedAsset.Value.Asset.AssetKind == AssetKind.Item ||
                                                                        selectedAsset.Value.Asset.AssetKind == AssetKind.ItemVersion) &&
                                                                       !selectedAsset.Value.Asset.IsFusionFile())
                                               .ToList();
#endif

#if OTHER_DOMAIN_VERSION
            if (selectedAssets.Count == 0)
            {
                TaskDialog.ShowInfo(Properties.Resources.AutodeskBim360_Message_NoDataWasDownloaded);
                return;
            }
#endif

            // The busy ticket is held until every download has finished, because the await happens
            // inside the using block.
            using (BusyManager.Instance.GetTicket(typeof(AutodeskBim360ServiceViewModel),
                                                  "AutodeskBim360",
                                                  Properties.Resources.AutodeskBim360_Message_Downloading))
            {
                string downloadDirectory = null;

                var projectPerspective = documentContext.Perspective as ProjectPerspective;

                // Files go under CloudData next to the local database only when the project uses a
                // project folder structure. Otherwise, or if the database directory is empty, they
                // go under CloudData in the local application data folder.
                if (projectPerspective != null && projectPerspective.HasProjectFolderStructure())
                {
                    var projectDirectory = Path.GetDirectoryName(documentContext.Catalog.Storage.LocalDatabasePath());

                    if (!string.IsNullOrEmpty(projectDirectory))
                        downloadDirectory = Path.Combine(projectDirectory, "CloudData");
                }

                if (string.IsNullOrEmpty(downloadDirectory))
                    downloadDirectory = Path.Combine(SystemKnownFolders.GetPath(SystemKnownFolders.KnownFolder.LocalApplicationData), @"CloudData");

                // ToDictionary throws if two selected entries hold the same Asset. Each target
                // path is the download directory followed by the node names from the top of the
                // tree down to the file. For example, Hub > Project > Plans > a.pdf becomes
                // CloudData\Hub\Project\Plans\a.pdf.
#if OTHER_DOMAIN_VERSION
                var selectedNodeViewModels = selectedAssets.ToDictionary(selectedAsset => selectedAsset.Value.Asset,
                                                                         selectedAsset => FileUtils.GetSafeShortenFilePath(
                                                                                              Path.Combine(downloadDirectory, 
                                                                                                           Path.Combine(selectedAsset.SelfAndPredecessors()
                                                                                                                                     .Select(node=>node.ValueViewModel.Name)
                                                                                                                                     .Reverse()
                                                                                                                                     .ToArray())),
                                                                                              Path.Combine(downloadDirectory, "CloudData")));
#endif

#if OTHER_DOMAIN_VERSION
                await AutodeskBim360Client.Download(selectedNodeViewModels,
                                                    s => TaskDialog.ShowWarning(string.Format(Properties.Resources.AutodeskBim360_Message_OverwriteFile, s)) ==
                                                         TaskDialogResult.Yes,
                                                    onDownloadCompleted);
#endif
            }
        }

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override async void OnActivate()
        {
            base.OnActivate();

            // The flag is reset after the catch, so it also clears when loading hubs fails.
            // Because this is async void, activation does not wait for the hubs to arrive.
            IsLoadingContent = true;

            try
            {
                var hubs = await AutodeskBim360Client.GetHubs();

                // Hubs are added to the existing root on every activation. AddIfNotNull only skips
                // null nodes.
                foreach (var hub in hubs)
                    RootNodeViewModel.Children.AddIfNotNull(CreateNodeViewModel(hub));
            }
            catch (Exception exception)
            {
                Logger.Error(exception);

                TaskDialog.ShowError(Properties.Resources.AutodeskBim360_Message_ErrorReadingAsset);
            }

            IsLoadingContent = false;
        }

        /// <summary>
        /// Called when initializing.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            var serviceSettingsGovernor = SettingGovernor.Get<ServiceSettings>();

            var serviceSettings = serviceSettingsGovernor.Current;

            // The settings are cloned so the client never works on the governor's current
            // instance. The callback writes new credentials back to the settings through a
            // writable copy.
            var oAuth2Settings = serviceSettings?.AutodeskBim360DocumentManagement?.Clone();

            AutodeskBim360Client.Authorize(oAuth2Settings,
                                           o =>
                                           {
                                               var newServiceSettings = serviceSettingsGovernor.GetWritableSettings();

                                               newServiceSettings.AutodeskBim360DocumentManagement = o;

                                               serviceSettingsGovernor.Update(newServiceSettings);
                                           });
        }

        /// <summary>
        /// Called when the selected node view model property has changed.
        /// </summary>
        protected virtual void OnSelectedNodeViewModelChanged()
        {
            NotifyOfPropertyChange(() => CanUpload);
        }

        /// <summary>
        /// Uploads the data.
        /// </summary>
        protected async Task Upload(string path)
        {
            // This throws if nothing is selected. It also does nothing when the selection is not a
            // folder, matching CanUpload.
            var selectedAsset = SelectedNodeViewModel.ValueViewModel as AssetViewModel;

            if (selectedAsset != null && selectedAsset.Asset.AssetKind == AssetKind.Folder)
                await AutodeskBim360Client.Upload(path, selectedAsset.Asset);
        }

        /// <summary>
        /// Creates a node view model.
        /// </summary>
        private NodeViewModel CreateNodeViewModel(Asset asset)
        {
            // Assets without a name or id, hidden assets and item versions without a viewable name
            // produce null, and AddIfNotNull then skips them.
            if (string.IsNullOrEmpty(asset?.Name) || string.IsNullOrEmpty(asset.Id))
                return null;

            if (asset.IsHidden)
                return null;

            if (asset.AssetKind == AssetKind.ItemVersion && string.IsNullOrEmpty(asset.ViewableName))
                return null;

            var nodeViewModel = new NodeViewModel<AssetViewModel>(asset.Id, new AssetViewModel(asset));

            if (asset.AssetKind == AssetKind.Hub ||
                asset.AssetKind == AssetKind.Project ||
                asset.AssetKind == AssetKind.Folder)
            {
                // Containers are marked as having items before anything is loaded, so the tree
                // offers to expand them. If that load fails, LoadChildren clears the flag on the
                // selected node.
                nodeViewModel.OverrideHasItems = true;

                // Children are fetched only the first time the node is expanded. LoadChildren is
                // async void, so the load function returns before the data has arrived.
                nodeViewModel.AddLazyChildrenLoadFunction(isCalled => LoadChildren(nodeViewModel, asset), o => { });
            }

            return nodeViewModel;
        }

        /// <summary>
        /// Loads the children.
        /// </summary>
        private async void LoadChildren(NodeViewModel nodeViewModel, Asset asset)
        {
            try
            {
                IsLoadingContent = true;

                switch (asset.AssetKind)
                {
                    case AssetKind.Hub:
                        {
                            var children = await AutodeskBim360Client.GetHubProjects(asset);

                            foreach (var child in children)
                                nodeViewModel.Children.AddIfNotNull(CreateNodeViewModel(child));

                            break;
                        }

                    case AssetKind.Project:
                        {
                            var children = await AutodeskBim360Client.GetProjectTopFolders(asset);

                            foreach (var child in children)
                                nodeViewModel.Children.AddIfNotNull(CreateNodeViewModel(child));

                            break;
                        }

                    case AssetKind.Folder:
                        {
                            var children = await AutodeskBim360Client.GetFolderContents(asset);

                            foreach (var child in children)
                            {
                                if (child.AssetKind == AssetKind.Item)
                                {
                                    LoadItemVersionNodeViewModel(nodeViewModel, child);
                                    continue;
                                }

                                nodeViewModel.Children.AddIfNotNull(CreateNodeViewModel(child));
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);

                TaskDialog.ShowError(Properties.Resources.AutodeskBim360_Message_ErrorReadingAsset);

                // The fallback runs only when the failed node is the one currently selected.
                // Selection then moves to the node it was drilled into from, or to the root if
                // there is none.
                if (_selectedNodeViewModel == nodeViewModel)
                {
                    var overrideHasItems = _selectedNodeViewModel.OverrideHasItems;
                    if (overrideHasItems != null && overrideHasItems.Value)
                        _selectedNodeViewModel.OverrideHasItems = false;

                    // Going through the property setter clears SelectedAssets and raises CanUpload
                    // again.
                    SelectedNodeViewModel = PreviousSelectedNodeViewModel ?? RootNodeViewModel;
                }
            }
            finally
            {
                IsLoadingContent = false;
            }
        }

        /// <summary>
        /// Loads the item version node view model.
        /// </summary>
        /// <param name="parentNodeViewModel">The parent node view model.</param>
        /// <param name="itemAsset">The asset to load from.</param>
        private void LoadItemVersionNodeViewModel(NodeViewModel parentNodeViewModel, Asset itemAsset)
        {
            // Each item's latest version is fetched on a worker thread, so LoadChildren does not
            // wait for it and its exceptions are not caught there. Version nodes are added to the
            // parent in whatever order the requests finish, not in folder order.
            Task.Run(() => 
            {
                Asset result = itemAsset;

                // If the client returns no task, the item asset itself is turned into a node
                // instead of its latest version.
                var task = _autodeskBim360Client.GetItemMostRecentVersion(itemAsset);

                if (task != null)
                    result = task.Result;

                // CreateNodeViewModel drops an item version with no ViewableName, so a version
                // without one never shows up.
                parentNodeViewModel.Children.AddIfNotNull(CreateNodeViewModel(result));
            });
        }

        #endregion Methods
    }
}
