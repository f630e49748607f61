/*
 * Caliburn screen that connects to a jet stream service, shows its storages and projects as a
 * tree, tracks what the user selects, and uploads a data context to the chosen storage. Activating
 * the screen runs LoadContent on a background task, which creates a client through the injected
 * factory, reads host settings, connects, and fills the root node's children. Selection changes go
 * through SelectedNodeViewModel, which refreshes CanUpload and empties SelectedAssets. Upload
 * relies on the client and settings that LoadContent stored, and OnDeactivate disconnects that
 * client and drops it when the screen closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
//using Alrinor.Sprout.Caliburn;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using NLog;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// State is shared between the UI thread and the background load: LoadContent writes the
    /// client, settings, flags and tree, which the bindings and Upload later read.
    /// </summary>
    public class AlrinorJetStreamServiceViewModel : Screen
    {
        #region Fields

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private bool isLoadingContent;
        private bool isServiceAvailable;
        private IAlrinorJetStreamSettings alrinorJetStreamSettings;
        /// <summary>
        /// Holds the group header node; its children are either storage nodes or, when the service
        /// reports exactly one storage, project nodes.
        /// </summary>
        private NodeViewModel<IBaseViewModel> rootNodeViewModel;
        /// <summary>
        /// Starts as the root, so a fresh screen with a single storage can upload without the user
        /// picking anything.
        /// </summary>
        private NodeViewModel selectedNodeViewModel;
        private string serviceMessage;

        /// <summary>
        /// Readonly so bindings keep one instance; its contents are replaced by OnSelectionChanged
        /// and emptied whenever the selected node changes.
        /// </summary>
        private readonly BindableCollection<NodeViewModel<AlrinorJetStreamAssetViewModel>> selectedAssets;
        /// <summary>
        /// Replaced on every LoadContent call and set to null when the screen closes.
        /// </summary>
        private IJetStreamClient jetStreamClient;

        private readonly IJetStreamClientFactory jetStreamClientFactory;

        #endregion

        #region Constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public AlrinorJetStreamServiceViewModel(IJetStreamClientFactory jetStreamClientFactory)
        {
            this.rootNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Resources.AlrinorJetStream_GroupHeader));
            this.selectedAssets = new BindableCollection<NodeViewModel<AlrinorJetStreamAssetViewModel>>();

            // The root and the assets collection are already built when these checks throw, but
            // the instance never escapes the constructor.
            if (jetStreamClientFactory is null)
            {
                throw new ArgumentNullException(nameof(jetStreamClientFactory));
            }

            this.jetStreamClientFactory = jetStreamClientFactory;

            // A view model cannot be created without an active session; the exception stops
            // construction before any service work is attempted.
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.selectedNodeViewModel = this.rootNodeViewModel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the loading state.
        /// </summary>
        public bool IsLoadingContent
        {
            get => this.isLoadingContent;
            set
            {
                // The equality guard keeps bindings from receiving change notifications when the
                // value is set to what it already is; the other setters follow the same pattern.
                if (this.isLoadingContent == value)
                {
                    return;
                }

                this.isLoadingContent = value;
                this.NotifyOfPropertyChange(nameof(IsLoadingContent));
            }
        }

        /// <summary>
        /// Gets and sets whether the service is available.
        /// </summary>
        public bool IsServiceAvailable
        {
            get => this.isServiceAvailable;
            set
            {
                if (this.isServiceAvailable == value)
                {
                    return;
                }

                this.isServiceAvailable = value;
                this.NotifyOfPropertyChange(nameof(IsServiceAvailable));
            }
        }
        /// <summary>
        /// Children view passed to the rad tree view
        /// </summary>
        public INodeViewModelCollectionView RootChildrenView => this.RootNodeViewModel?.Children?.ChildrenView;

        /// <summary>
        /// Gets and sets the root node view model of the tree view.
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
                this.NotifyOfPropertyChange(nameof(this.RootNodeViewModel));
            }
        }

        /// <summary>
        /// Gets the selected assets of the tree view.
        /// </summary>
        public BindableCollection<NodeViewModel<AlrinorJetStreamAssetViewModel>> SelectedAssets => this.selectedAssets;

        /// <summary>
        /// Gets and sets the selected node view model of the tree view.
        /// </summary>
        public NodeViewModel SelectedNodeViewModel
        {
            get => this.selectedNodeViewModel;
            set
            {
                if (this.selectedNodeViewModel == value)
                {
                    return;
                }

                // Unlike the other setters, no notification is raised for this property itself;
                // the hook only notifies CanUpload.
                this.selectedNodeViewModel = value;

                this.OnSelectedNodeViewModelChanged();
                // Clearing after the hook means assets picked under the previous node never carry
                // over to the new one.
                this.SelectedAssets.Clear();
            }
        }

        /// <summary>
        /// Gets and sets the service message.
        /// </summary>
        public string ServiceMessage
        {
            get => this.serviceMessage;
            set
            {
                if (this.serviceMessage == value)
                {
                    return;
                }

                this.serviceMessage = value;
                this.NotifyOfPropertyChange(nameof(this.ServiceMessage));
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to upload.
        /// </summary>
        protected bool CanUpload
        {
            get
            {
                // No client, an empty tree or no selection means nothing to upload into.
                if (this.JetStreamClient == null || this.RootNodeViewModel.Children.Count == 0 || this.selectedNodeViewModel == null)
                {
                    return false;
                }

                // Root counts as a target only with exactly one storage. Example: storages "A" and
                // "B" with root selected skip this branch and fall through, so the user must
                // select a storage node.
                if (this.selectedNodeViewModel == this.rootNodeViewModel && this.JetStreamClient.Storages != null && this.JetStreamClient.Storages.Count() == 1)
                {
                    return true;
                }

                // In the single-storage layout the root's children are project nodes, so selecting
                // one reaches here with Kind set to project and yields false.
                AlrinorJetStreamAssetViewModel alrinorJetStreamAssetViewModel = this.selectedNodeViewModel.ValueViewModel as AlrinorJetStreamAssetViewModel;

                if (alrinorJetStreamAssetViewModel != null)
                {
                    return alrinorJetStreamAssetViewModel.Kind == AlrinorJetStreamAssetViewModel.AlrinorJetStreamStorage;
                }

                return false;
            }
        }

        private IJetStreamClient JetStreamClient
        {
            get => this.jetStreamClient;
            set => this.jetStreamClient = value;
        }

        private IJetStreamClientFactory JetStreamClientFactory => this.jetStreamClientFactory;

        #endregion

        #region Methods

        /// <summary>
        /// Method called when drilling down in the tree view.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public void OnDrillDownClick(object obj)
        {
            // Arguments that are not nodes are ignored and leave the selection unchanged.
            if (obj is NodeViewModel nodeViewModel)
            {
                this.SelectedNodeViewModel = nodeViewModel;
            }
        }


        /// <summary>
        /// Called when the selected items are changed.
        /// </summary>
        /// <param name="routedEventArgs">The routed event arguments.</param>
        public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
        {
            if (routedEventArgs is SelectionChangeEventArgs selectionChangeEventArgs)
            {
                // Removals are applied before additions, and OfType drops any item that is not an
                // asset node, such as the root.
                using (BindableCollectionAppender<NodeViewModel<AlrinorJetStreamAssetViewModel>> appender = new BindableCollectionAppender<NodeViewModel<AlrinorJetStreamAssetViewModel>>(this.SelectedAssets))
                {
                    appender.RemoveRange(selectionChangeEventArgs.RemovedItems.OfType<NodeViewModel<AlrinorJetStreamAssetViewModel>>());
                    appender.AddRange(selectionChangeEventArgs.AddedItems.OfType<NodeViewModel<AlrinorJetStreamAssetViewModel>>());
                }

                // Raised explicitly so bindings on the collection property re-evaluate after the
                // batch.
                this.NotifyOfPropertyChange(nameof(SelectedAssets));
            }
        }

        /// <inheritdoc />
        protected override async void OnActivate()
        {
            base.OnActivate();

            // Set on the calling thread before the background work so the loading indicator is
            // shown at once.
            this.IsLoadingContent = true;

            // LoadContent catches its own exceptions, which matters because this method is async
            // void and nothing observes the task.
            await Task.Run(() => this.LoadContent());

            this.IsLoadingContent = false;
        }

        /// <inheritdoc />
        protected override void OnDeactivate(bool close)
        {
            try
            {
                // Disconnect runs on every deactivation, while the reference is only dropped when
                // closing; a later activation creates a new client in LoadContent anyway.
                this.JetStreamClient?.Disconnect();

                if (close)
                {
                    this.JetStreamClient = null;
                }
            }
            catch (Exception e)
            {
                // Failures while disconnecting are logged so base deactivation still runs.
                Logger.Error(e);
            }

            base.OnDeactivate(close);
        }

        /// <summary>
        /// The on selected node view model changed.
        /// </summary>
        protected virtual void OnSelectedNodeViewModelChanged()
        {
            // Virtual so derived screens can react to selection changes; overrides should keep
            // this notification so upload commands stay in sync.
            this.NotifyOfPropertyChange(nameof(this.CanUpload));
        }

        /// <summary>
        /// Uploads the asset generated by the data source data generator.
        /// </summary>
        /// <param name="projectName">The project name.</param>
        /// <param name="dataContext">The Sprout data context.</param>
        protected ExportResult Upload(string projectName, DataContext dataContext)
        {
            // Precondition failures show an error dialog and return null, while failures during
            // verification or export return an ExportResult carrying the exception.
            List<string> storages;

            if (this.JetStreamClient is null)
            {
                TaskDialog.ShowError(Resources.AlrinorJetStream_Message_JetStreamClientIsNotAvailable);

                return null;
            }

            storages = this.JetStreamClient.Storages.ToList();

            if (storages.Count == 0)
            {
                TaskDialog.ShowError(Resources.AlrinorJetStream_Message_InvalidStorages);

                return null;
            }

            string storage = string.Empty;

            // Storage choice mirrors CanUpload. Example: storages "A" and "B" with storage node
            // "B" selected resolves to "B"; with only "A" and the root selected it resolves to
            // "A".
            if (this.selectedNodeViewModel == this.rootNodeViewModel && storages.Count == 1)
            {
                storage = storages[0];
            }
            else if (this.selectedNodeViewModel.ValueViewModel is AlrinorJetStreamAssetViewModel selectedAlrinorJetStreamAssetViewModel &&
                selectedAlrinorJetStreamAssetViewModel.Kind == AlrinorJetStreamAssetViewModel.AlrinorJetStreamStorage)
            {
                storage = selectedAlrinorJetStreamAssetViewModel.Name;
            }

            // Any other selection, such as a project node, leaves the storage empty and is
            // reported as invalid.
            if (string.IsNullOrEmpty(storage))
            {
                TaskDialog.ShowError(Resources.AlrinorJetStream_Message_InvalidStorages);

                return null;
            }

            ExportResult result = new ExportResult(projectName);
            result.DataFormat = "dat";
            // Built from the host name and port that LoadContent read from the service settings,
            // with the resolved storage as the query value.
            result.ServiceUri = new Uri(string.Format("http://{0}:{1}/Projects/projectDefinition?storage={2}", this.alrinorJetStreamSettings.HostName, this.alrinorJetStreamSettings.HostPort, storage));

            try
            {
                // A fresh GUID is used as the asset name, so each upload targets a new asset; it
                // is checked by the service before export.
                string targetAssetName = Guid.NewGuid().ToString();
                bool isProjectNameValid = false;
                bool isAssetNameValid = false;

                // Test if the content can be uploaded.
                this.JetStreamClient.VerifyProjectName(projectName, targetAssetName, out isProjectNameValid, out isAssetNameValid);

                // Either flag being false stops the upload before Export is called, and the caller
                // gets null instead of a result.
                if (!isProjectNameValid || !isAssetNameValid)
                {
                    TaskDialog.ShowError(Resources.AlrinorJetStream_Message_InvalidProjectDefinition);

                    return null;
                }

                // Upload the project.
                this.JetStreamClient.Export(dataContext, storage, projectName, targetAssetName);

                // Done.
                result.HasDataExported = true;
            }
            catch (Exception e)
            {
                // Errors from verification or export are logged and returned in the result rather
                // than rethrown, so callers must inspect HasDataExported.
                Logger.Error(e);
                {
                    result.Exception = e;
                    result.HasDataExported = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null for an empty name or kind; callers add through AddIfNotNull, so such
        /// entries are skipped silently.
        /// </summary>
        private NodeViewModel CreateNodeViewModel(string name, string kind, string parent = null)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            if (string.IsNullOrEmpty(kind))
            {
                return null;
            }

            NodeViewModel<AlrinorJetStreamAssetViewModel> nodeViewModel = new NodeViewModel<AlrinorJetStreamAssetViewModel>(name, new AlrinorJetStreamAssetViewModel(name, kind, parent));

            if (string.Equals(kind, AlrinorJetStreamAssetViewModel.AlrinorJetStreamStorage))
            {
                // Storage nodes claim to have items before any are loaded so the tree shows an
                // expander; the delegate runs on first expansion.
                nodeViewModel.OverrideHasItems = true;
                nodeViewModel.AddLazyChildrenLoadFunction(delegate
                {
                    this.IsLoadingContent = true;

                    if (this.JetStreamClient != null)
                    {
                        // Fills the storage node from the client's Projects list, tagging each
                        // project with this storage's name as its parent; project nodes get no
                        // loader and have no children.
                        foreach (var secondaryProject in this.JetStreamClient.Projects)
                        {
                            nodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(secondaryProject, AlrinorJetStreamAssetViewModel.AlrinorJetStreamProject, name));
                        }
                    }

                    this.IsLoadingContent = false;
                }, null);
            }

            return nodeViewModel;
        }

        private void LoadContent()
        {
            if (this.JetStreamClientFactory == null) return;

            try
            {
                // Each load creates a new client from the license server hosts, replacing any
                // earlier reference.
                this.JetStreamClient = this.jetStreamClientFactory.Create(LicenseManager.Instance.LicenseServerHosts);

                if (this.JetStreamClient != null)
                {
                    // The busy ticket is disposed on every exit from this block, including the
                    // early returns and exceptions.
                    using (BusyManager.Instance.GetTicket(typeof(AlrinorJetStreamServiceViewModel)))
                    {
                        ISettingGovernor<ServiceSettings> settingGovernor = SettingGovernor.Get<ServiceSettings>();
                        this.alrinorJetStreamSettings = settingGovernor.Current?.AlrinorJetStream as IAlrinorJetStreamSettings;

                        // Missing settings, an empty host name or a negative port end the load
                        // quietly: no connection is made and IsServiceAvailable and ServiceMessage
                        // stay unchanged. A port of 0 passes this check.
                        if (this.alrinorJetStreamSettings == null || string.IsNullOrEmpty(this.alrinorJetStreamSettings.HostName) || this.alrinorJetStreamSettings.HostPort < 0)
                        {
                            return;
                        }

                        this.JetStreamClient.Connect(this.alrinorJetStreamSettings.HostName, this.alrinorJetStreamSettings.HostPort);

                        // A connection that yields no storage list is treated as an unavailable
                        // service and shown the generic message.
                        if (this.JetStreamClient?.Storages == null)
                        {
                            this.IsServiceAvailable = false;
                            this.ServiceMessage = Alrinor.Sprout.Windows.Components.Properties.Resources.AlrinorJetStream_InfoMessage_Generic;

                            return;
                        }

                        this.IsServiceAvailable = true;

                        // Launches the work of filling the tree
                        List<string> storages = this.JetStreamClient.Storages.ToList();

                        // Cleared before refilling so a second activation does not duplicate
                        // nodes.
                        this.rootNodeViewModel.Children.Clear();

                        // With one storage the storage level is skipped: its projects hang
                        // directly under the root, and the root itself becomes the upload target,
                        // so CanUpload is refreshed here.
                        if (storages.Count == 1)
                        {
                            foreach (string project in this.JetStreamClient.Projects)
                            {
                                this.rootNodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(project, AlrinorJetStreamAssetViewModel.AlrinorJetStreamProject, storages[0]));
                            }

                            this.OnSelectedNodeViewModelChanged();
                        }
                        else
                        {
                            // With zero storages this loop adds nothing, leaving an empty tree for
                            // which CanUpload is false.
                            foreach (var storage in this.JetStreamClient.Storages)
                            {
                                this.rootNodeViewModel.Children.AddIfNotNull(this.CreateNodeViewModel(storage, AlrinorJetStreamAssetViewModel.AlrinorJetStreamStorage));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while creating, connecting or listing marks the service unavailable,
                // shows the generic message and is logged instead of escaping the background task.
                this.IsServiceAvailable = false;
                this.ServiceMessage = Alrinor.Sprout.Windows.Components.Properties.Resources.AlrinorJetStream_InfoMessage_Generic;

                Logger.Error(e);
            }
        }
        #endregion
    }
}
