using Application = System.Windows.Application;
using LogManager = NLog.LogManager;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Service.Localization.Contracts;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;


namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels
{
    internal sealed class RegionalDataWindowViewModel : Screen
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ILocalizationDataRepository localizationRepository;
        private readonly ICommand deleteSelectedFilesCommand;
        private readonly IDocumentContext documentContext;
        private readonly IDocumentContextManager documentContextManager;
        private readonly BindableCollection<RegionalDataFileViewModel> files;
        private readonly ICommand openContainingFolderCommand;
        private readonly ICommand openFileCommand;
        private readonly NodeViewModel<RegionalDataContainerViewModel> root;
        private readonly NodeViewModel rootLocation;
        private CancellationTokenSource cancelationTokenSource;
        private string downloadPath;
        private string filter;
        private int? pendingBundleIdToSelect;
        private DataItem pendingDataItemToSelect;
        private bool isLoadingContent;
        private bool isSelectionEnabled;
        private IEnumerable<DataBundle> loadedBundles;
        private List<DataItem> loadedItems;
        private string pathToExpand;
        private NodeViewModel selectedDataItem;
        private BindableCollection<RegionalDataFileViewModel> selectedFiles;
        private NodeViewModel selectedLocation;
        private List<NodeViewModel<ContextMenuItemViewModel>> selectedFilesContextMenuItems;

        public RegionalDataWindowViewModel(IDocumentContextManager documentContextManager, ILocalizationDataRepository localizationRepository)
        {
            isSelectionEnabled = true;

            if (documentContextManager == null)
            {
                throw new ArgumentNullException(nameof(documentContextManager));
            }

            if (localizationRepository == null)
            {
                throw new ArgumentNullException(nameof(localizationRepository));
            }

            this.documentContextManager = documentContextManager;
            this.documentContext = documentContextManager.GetGlobalPredefinedDocumentContext();
            this.localizationRepository = localizationRepository;

            // The commands are enabled only by selection. Opening a file or folder requires at
            // least one completed selected file.
            deleteSelectedFilesCommand = new DelegateCommand(obj => this.DeleteSelectedFiles(), obj => this.SelectedFiles.Any());
            openFileCommand = new DelegateCommand(obj => this.OpenFile(), obj => this.SelectedFiles.Any(x => x.Completed));
            openContainingFolderCommand = new DelegateCommand(obj => this.OpenContainingFolder(), obj => this.SelectedFiles.Any(x => x.Completed));

            DisplayName = Properties.Resources.RegionalData_WindowTitle;

            var containerVM = new RegionalDataContainerViewModel(this.documentContext, Properties.Resources.RegionalData_Data, new List<RegionalDataContentViewModel>());
            root = new NodeViewModel<RegionalDataContainerViewModel>(containerVM);

            var locationVM = new BaseViewModel(Properties.Resources.RegionalData_Data);
            rootLocation = new NodeViewModel<BaseViewModel>(locationVM);

            files = new BindableCollection<RegionalDataFileViewModel>();
            SelectedFiles = new BindableCollection<RegionalDataFileViewModel>();

            CreateSelectedFilesContextMenu();

            selectedLocation = RootLocation;
            selectedDataItem = RootData;
        }

        public ICommand DeleteSelectedFilesCommand => deleteSelectedFilesCommand;

        public IDocumentContext DocumentContext => documentContext;

        public IDocumentContextManager DocumentContextManager => documentContextManager;
        public string DownloadPath
        {
            get => downloadPath;
            set { downloadPath = value; NotifyOfPropertyChange(nameof(DownloadPath)); }
        }

        public BindableCollection<RegionalDataFileViewModel> Files => files;

        public string FilesSelectedText => string.Format(Properties.Resources.RegionalData_SelectedFiles, this.Files.Count());

        public string Filter
        {
            get => filter;
            set { filter = value; NotifyOfPropertyChange(nameof(Filter)); }
        }

        public bool IsLoadingContent
        {
            get => isLoadingContent;
            set
            {
                if (value == isLoadingContent) { return; }
                isLoadingContent = value; NotifyOfPropertyChange(nameof(IsLoadingContent));
            }
        }

        public bool IsSelectionEnabled
        {
            get => isSelectionEnabled;
            set
            {
                if (value == isSelectionEnabled) { return; }
                isSelectionEnabled = value; NotifyOfPropertyChange(nameof(IsSelectionEnabled));
            }
        }

        public ICommand OpenContainingFolderCommand => openContainingFolderCommand;

        public ICommand OpenFileCommand => openFileCommand;

        public string PathToExpand
        {
            get => pathToExpand;
            set { pathToExpand = value; NotifyOfPropertyChange(nameof(PathToExpand)); }
        }

        public NodeViewModel<RegionalDataContainerViewModel> RootData => root;

        public NodeViewModel RootLocation => rootLocation;

        public NodeViewModel SelectedDataItem
        {
            get => selectedDataItem;
            set
            {
                if (selectedDataItem == value) { return; }
                selectedDataItem = value; NotifyOfPropertyChange(nameof(SelectedDataItem));
            }
        }
        public BindableCollection<RegionalDataFileViewModel> SelectedFiles
        {
            get => selectedFiles;
            set => selectedFiles = value;
        }

        public List<NodeViewModel<ContextMenuItemViewModel>> SelectedFilesContextMenuItems
        {
            get => selectedFilesContextMenuItems;
            private set => selectedFilesContextMenuItems = value;
        }
        public NodeViewModel SelectedLocation
        {
            get => selectedLocation;
            set
            {
                if (selectedLocation == value) { return; }
                // A null selection is ignored, so a lookup that finds no node leaves the current
                // location as it is. A new location is expanded and the content tree is rebuilt.
                if (value == null) { return; }
                selectedLocation = value;
                selectedLocation.IsExpanded = true;
                NotifyOfPropertyChange(nameof(SelectedLocation));
                CreateContentTree();
            }
        }

        public void Cancel()
        {
            // The field is copied to a local first because Start can set it to null when it
            // finishes.
            CancellationTokenSource cts = cancelationTokenSource;
            if (cts == null)
            {
                return;
            }
            cts.Cancel();
        }

        public async Task LoadDataAsync()
        {
            try
            {
                this.IsLoadingContent = true;
                // loadedItems is reset before the tree is built, because BuildLocationTree appends
                // every bundle's items to it.
                this.loadedItems = new List<DataItem>();
                this.loadedBundles = await this.localizationRepository.GetBundlesAsync(null, true, CancellationToken.None);
                this.BuildLocationTree(this.RootLocation, this.loadedBundles);
            }
            catch (Exception ex)
            {
                // A load failure is only logged. The tree then stays empty, and the finally block
                // still clears the loading flag.
                Logger?.Error("LoadDataAsync: " + ex.Message);
            }
            finally
            {
                this.IsLoadingContent = false;
            }
        }

        public void OnDrillDownClick(object obj)
        {
            if (obj is NodeViewModel nvm)
            {
                this.SelectedDataItem = nvm;
            }
        }

        public void OnSearch(SearchTextBox searchTextBox)
        {
            if (searchTextBox == null)
            {
                throw new ArgumentNullException(nameof(searchTextBox));
            }

            var val = searchTextBox.Text;

            // An empty search uses the name of the first top-level location. Nothing happens if
            // the root has no children.
            if (string.IsNullOrEmpty(val))
            {
                var parent = this.RootLocation;
                var startNode =
                    parent == null ? null :
                    parent.Children?.FirstOrDefault();
                if (startNode == null)
                {
                    return;
                }
                val = startNode.ValueViewModel.Name;
            }

            this.SelectNextTreeNode(val);
        }

        /// <summary>
        /// This is an async void UI handler. Exceptions from saving are caught inside
        /// SaveDownloadPathAsync.
        /// </summary>
        public async void PickLocation()
        {
            string downloadPath = this.DownloadPath;
            FolderPicker picker = new FolderPicker();
            picker.SelectedPath = downloadPath;
            picker.ShowLibraryGroup = true;
            bool? dialogVal = picker.ShowDialog(Application.Current.MainWindow);
            if (dialogVal == true)
            {
                this.DownloadPath = picker.SelectedPath;
                await this.SaveDownloadPathAsync(this.DownloadPath);
            }
        }

        public async Task Start()
        {
            try
            {
                CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
                this.cancelationTokenSource = cancellationTokenSource;

                this.IsSelectionEnabled = false;

                // Files already completed are skipped, so starting again only processes the rest.
                // Each file is awaited before the next one begins, and cancelling stops them all
                // through the shared token.
                foreach (var file in from file in this.Files
                                     where !file.Completed
                                     select file)
                {
                    var properties = new Dictionary<string, string>
                    {
#if OTHER_DOMAIN_VERSION
                        [TelemetryConstants.TelemetryPropertyFeatureAction] = TelemetryConstants.TelemetryActionFileDownload,
#endif
                        [nameof(file.DataFormat)] = file.DataFormat,
                        [nameof(file.Name)] = file.Name,
                        [nameof(file.Id)] = file.Id.ToString(),
                        [nameof(file.Size)] = file.Size.ToString()
                    };
#if OTHER_DOMAIN_VERSION
                    TelemetryClient.Instance.TrackFeature(TelemetryConstants.TelemetryGroupWindowsComponentsTools, TelemetryConstants.TelemetryActionDataDownload, properties);
#endif
                    await file.ProcessAsync(this.downloadPath, cancellationTokenSource.Token);
                }
            }
            finally
            {
                // The finally block runs even on cancel or failure, so selection is enabled again
                // and Cancel becomes a no-op.
                this.cancelationTokenSource = null;
                this.IsSelectionEnabled = true;
            }
        }

        internal void SelectedItem(int bundleId, DataItem dataItem)
        {
            pendingDataItemToSelect = dataItem;
            pendingBundleIdToSelect = bundleId;

            if (IsLoadingContent)
            {
                return;
            }

            if (loadedBundles == null)
            {
                return;
            }

            // Called before the view is loaded, loadedBundles is still null and this returns
            // early. The pending ids are kept so that BuildLocationTree and OnViewLoaded select
            // the bundle once data arrives. If no node has the id, SelectedLocation ignores the
            // null.
            SelectedLocation = RootLocation.Descendants().Where(x => x.Id == bundleId.ToString()).FirstOrDefault();
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            selectedFiles.Clear();
            files.Clear();

            SelectedDataItem = RootData;

            // Clearing RootData.Children drops the content nodes, but their PropertyChanged
            // handlers are left attached here. CreateContentTree detaches them on the next
            // rebuild.
            RootData.Children.Clear(true, true);
            RootData.ValueViewModel.Name = Properties.Resources.RegionalData_Data;

            // Cancelling after clearing Files lets a running download end. Start's finally block
            // then resets the token source.
            Cancel();
        }

        protected override async void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            this.DownloadPath = await this.LoadDownloadPathAsync();
            await this.LoadDataAsync();
            // The pending ids are cleared only after this selection, so CreateContentTree and
            // OnContentElementPropertyChanged can still see them while the tree is rebuilt.
            if (this.pendingBundleIdToSelect.HasValue)
            {
                this.SelectedLocation = RootLocation.Descendants().Where(ContainsId).FirstOrDefault();
            }
            else
            {
                this.SelectedLocation =
                    RootLocation == null
                    ? null
                    : RootLocation.Children?.FirstOrDefault();
            }
            this.pendingDataItemToSelect = null;
            this.pendingBundleIdToSelect = null;
        }

        private void BuildLocationTree(NodeViewModel node, IEnumerable<DataBundle> bundles)
        {
            // Clearing the children first means a reload replaces nodes rather than appending to
            // them. The method recurses over bundle.Children.
            node.Children.Clear(true, false);
            foreach (var bundle in bundles)
            {
                loadedItems.AddRange(bundle.Items);
#if OTHER_DOMAIN_VERSION
                var vm = new NodeViewModel<RegionalDataLocationViewModel>(
                    bundle.Id.ToString(),
                    new RegionalDataLocationViewModel(bundle),
                    SortKind.Ascending
                    );
#endif
#if OTHER_DOMAIN_VERSION
                BuildLocationTree(vm, bundle.Children);
#endif
#if OTHER_DOMAIN_VERSION
                node.Children.Add(vm);
#endif
                // A bundle requested through SelectedItem before or during loading is selected as
                // soon as its node exists. Assigning SelectedLocation here also builds the content
                // tree immediately.
                if (pendingBundleIdToSelect.HasValue && bundle.Id == pendingBundleIdToSelect.Value)
                {
#if OTHER_DOMAIN_VERSION
                    this.SelectedLocation = vm;
#endif
                }
            }
        }

        private void CreateContentTree()
        {
            NodeViewModel<RegionalDataContainerViewModel> container = null;

            if (selectedLocation == null)
            {
                return;
            }

            // Handlers on the old content nodes are detached before the nodes are cleared.
            // Otherwise discarded nodes would still edit Files when their Use changes.
            RootData.ValueViewModel.Name = selectedLocation.ValueViewModel.Name;
            ((NodeViewModel)RootData).Descendants()
                .Select(x => x.ValueViewModel)
                .OfType<RegionalDataContentViewModel>()
                .ForEach(vm => vm.PropertyChanged -= OnContentElementPropertyChanged);
            RootData.Children.Clear(true, false);

            List<DataBundle> currentBundles = new List<DataBundle>();
            var locations = selectedLocation.SelfAndDescendants()
                .Select(x => x.ValueViewModel)
                .OfType<RegionalDataLocationViewModel>()
                .Select(x => x.Bundle);
            // Selected location and its descendants may share a bundle instance; only bundles not
            // already present are added. Because the query is lazy and reads currentBundles while
            // AddRange fills it, the Contains check sees earlier additions.
            currentBundles.AddRange(locations.Where(x => !currentBundles.Contains(x)));

            var data = currentBundles
                .SelectMany(x => x.Items)
                .GroupBy(x => x.DataType);

            foreach (var item in data)
            {
                List<NodeViewModel<RegionalDataContentViewModel>> children;
                children = item
                    .Select(NodeViewModelFactory.CreateContentNodeViewModel)
                    .WhereNotNull()
                    .ToList();

                foreach (var kid in children)
                {
                    // Use is set before the handler is attached, so restoring the tick state for
                    // items already in Files does not add or remove files again.
                    kid.Value.Use = Files.Any(x => x.Id == kid.Value.Id);
                    kid.Value.PropertyChanged += OnContentElementPropertyChanged;
                }

                container = NodeViewModelFactory.CreateContainerNodeViewModel(
                    this.DocumentContext,
                    children.Select(x => x.Value),
                    item.Key
                    );
                if (container == null)
                {
                    continue;
                }

                container.Children.AddRange(children);
                RootData.Children.Add(container);
                // Only the data type group that holds the pending item is selected. Setting Use to
                // true on the matching node raises PropertyChanged, which adds the file to Files
                // and to SelectedFiles.
                if (item.Key == pendingDataItemToSelect?.DataType)
                {
                    this.SelectedDataItem = container;

                    foreach (var node in container.Children.OfType<NodeViewModel<RegionalDataContentViewModel>>())
                    {
                        if (node.Value.Id == pendingDataItemToSelect.Id)
                        {
                            node.Value.Use = true;
                        }
                    }
                }
            }
        }

        private void CreateSelectedFilesContextMenu()
        {
            this.SelectedFilesContextMenuItems = new List<NodeViewModel<ContextMenuItemViewModel>>();
            this.SelectedFilesContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel($"{Properties.Resources.RegionalData_RemoveSelection}", "glyph.returndashed", DeleteSelectedFilesCommand)));
            this.SelectedFilesContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.RegionalData_Open_Containing_Folder, "eye.open", OpenContainingFolderCommand)));
            this.SelectedFilesContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.RegionalData_Open_File, "glyph.open24", OpenFileCommand)));
        }

        private void DeleteSelectedFiles()
        {
            foreach (var file in selectedFiles)
            {
                var nodeValue = ((NodeViewModel)RootData).SelfAndDescendants().Select(x => x.ValueViewModel).OfType<RegionalDataContentViewModel>().FirstOrDefault(x => x.Id == file.Id);
                if (nodeValue != null)
                {
                    nodeValue.Use = false;
                }
            }

            // Containers are recalculated after all their items are unticked, so their combined
            // state reflects the final item states.
            foreach (var container in ((NodeViewModel)RootData).SelfAndDescendants().Select(x => x.ValueViewModel).OfType<RegionalDataContainerViewModel>())
            {
                container.RecalculateUse();
            }

            // Unticking items above already removes their files through the property changed
            // handler. RemoveRange then removes any remaining selected files, including ones whose
            // nodes are not in the current tree.
            Files.RemoveRange(SelectedFiles);
        }

        private Task<string> LoadDownloadPathAsync()
        {
            return Task.Run(() => this.LoadDownloadPath());
        }

        private void OnContentElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var vm = sender as RegionalDataContentViewModel;

            if (vm == null)
            {
                return;
            }

            if (!vm.Use)
            {
                // Unticking removes every file with this id. Ticking adds a file only when none
                // with the id exists, so Files never holds the same id twice.
                Files.RemoveWhere(x => x.Id == vm.Id);
            }
            else if (Files.All(x => x.Id != vm.Id))
            {
                // First throws when the id is not in loadedItems. Every content node is built from
                // a loaded bundle's items, so a ticked node's id is expected to be present.
                var item = loadedItems.First(x => x.Id == vm.Id);
                var file = (RegionalDataFileViewModel)NodeViewModelFactory.CreateFileViewModel(this.DocumentContextManager, item);
                Files.Add(file);
                if (pendingDataItemToSelect != null && item.Id == pendingDataItemToSelect.Id)
                {
                    SelectedFiles.Add(file);
                }
            }

            NotifyOfPropertyChange(nameof(FilesSelectedText));
        }

        private void OpenContainingFolder()
        {
            string currentFolderPath;
            foreach (var file in SelectedFiles.Where(file => file.Completed))
            {
                currentFolderPath = Path.GetDirectoryName(file.FilePath);
                if (currentFolderPath == null)
                {
                    continue;
                }

                try
                {
                    Process.Start(currentFolderPath);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }

        private void OpenFile()
        {
            foreach (var file in SelectedFiles.Where(x => x.Completed))
            {
                try
                {
                    Process.Start(file.FilePath);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }

        private async Task SaveDownloadPathAsync(string path)
        {
            await Task.Run(() =>
            {
                try
                {
                    using (var gsUnit = this.DocumentContext.Catalog.BeginReadWrite())
                    {
                        bool isNewEntry = false;
                        // The read-write unit runs on a worker thread, so saving the folder does
                        // not block the UI. Any failure is only logged.
                        var settings = gsUnit.Get<GenericSettings, string>(Constants.ApplicationSettingRegionalDataModuleNameKey);
                        if (settings == null)
                        {
                            settings = new GenericSettings(Constants.ApplicationSettingRegionalDataModuleNameKey);
                            settings.Properties = new Dictionary<string, object>();
                            isNewEntry = true;
                        }
                        // Put's second argument is false for a newly created entry and true for an
                        // existing one.
                        if (settings != null)
                        {
                            settings.Properties[Constants.ApplicationSettingRegionalDataDownloadLocationKeyName] = path;
                        }
                        gsUnit.Put(settings, !isNewEntry);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        private void SelectNextTreeNode(string searchString)
        {
            List<NodeViewModel> children = this.RootLocation.Descendants().Where(x => x.ValueViewModel.Name.Contains(searchString, StringComparison.InvariantCultureIgnoreCase)).ToList();
            if (!children.Any())
            {
                return;
            }
            // IndexOf returns -1 when the current location is not among the matches, giving index
            // 0. The search therefore starts at the first match and wraps after the last one. For
            // example, with 3 matches and the current one at index 2, the next index is 3, which
            // wraps to 0.
            int index = children.IndexOf(SelectedLocation) + 1;
            if (index >= children.Count)
            {
                index = 0;
            }
            this.SelectedLocation = children[index];
            this.PathToExpand = SelectedLocation.CompleteNavigationPath;
        }

        private bool ContainsId(NodeViewModel x) => x.Id == pendingBundleIdToSelect.ToString();

        private string LoadDownloadPath()
        {
            string path = SystemKnownFolders.GetPath(SystemKnownFolders.KnownFolder.Downloads);

            try
            {
                using (var catalogOperationUnit = this.DocumentContext.Catalog.BeginReadWrite())
                {
                    var settings = catalogOperationUnit.Get<GenericSettings, string>(Constants.ApplicationSettingRegionalDataModuleNameKey);

                    // Without stored settings the Downloads folder is used. If settings exist but
                    // lack the key, the indexer throws, the error is logged, and the Downloads
                    // path set above is returned.
                    path =
                        settings == null
                            ? SystemKnownFolders.GetPath(SystemKnownFolders.KnownFolder.Downloads)
                            : settings.Properties[Constants.ApplicationSettingRegionalDataDownloadLocationKeyName].ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
#if OTHER_DOMAIN_VERSION
            return path;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
    }
}
