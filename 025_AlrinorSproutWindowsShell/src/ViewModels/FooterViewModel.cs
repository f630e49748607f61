using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Common;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ProjectNavigator;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Shell.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    public sealed class FooterViewModel : Caliburn.Micro.Screen,
        IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>,
        IWeakEventListener,
        IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ProjectDeactivatingEventArgs>
    {
        #region Fields
        /// <summary>
        /// Resolved on first use rather than at type load. The shared instance is reused by every
        /// FooterViewModel.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);
        private readonly Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager m_PaneManager;
        private readonly ITelematicsService m_TelematicsService;
        private Session m_Session;
        private UnitViewModel<AngularUnit> m_SelectedAngularUnit;
        private int m_CurrentProgress;
        private UnitViewModel<LinearUnit> m_SelectedLinearUnit;
        private IDocumentContext m_ProjectDocumentContext;
        private bool m_HasActiveProject;
        private bool m_IsOperationProgressVisible;
        private string m_SelectedItemInfo;
        private ISettingGovernor<ServiceSettings> m_ServiceSettings;
        private int m_TotalProgress;
        private readonly MasterCoordinateSystemViewModel m_MasterCoordinateSystemViewModel = MasterCoordinateSystemViewModel.Instance;
        #endregion // Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FooterViewModel"/> class.
        /// </summary>
        public FooterViewModel(Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager paneManager, ITelematicsService telematicsService)
        {
            this.m_PaneManager = paneManager;
            this.m_TelematicsService = telematicsService;

            // Subscribed in the constructor, so telematics user changes are tracked even before
            // OnInitialize runs.
            this.m_TelematicsService.UserChanged += this.OnUserChanged;
        }
        #endregion // Constructor

        #region Properties

        #region AngularUnit

        public UnitViewModel<AngularUnit> AngularUnit
        {
            get { return this.m_SelectedAngularUnit; }
            set
            {
                // Selecting the same unit again is ignored. The null check lets the first
                // assignment, and an assignment after a reset to null, always go through.
                // Assigning null when the field is already null still raises the notifications.
                if (this.m_SelectedAngularUnit != null && this.m_SelectedAngularUnit.Equals(value))
                {
                    return;
                }

                // The selection is stored before the settings are written. When
                // UpdateSelectedUnitViewModelClasses calls this setter with values read from the
                // settings, both comparisons below match, bUnitChanged stays false and nothing is
                // written back.
                this.m_SelectedAngularUnit = value;
                if (this.m_SelectedAngularUnit != null)
                {
                    var settings = this.ProjectSettings;
                    if (settings != null)
                    {
                        var xUpdateSettings = settings.GetWritableSettings();
                        var bUnitChanged    = false;
                        if (!xUpdateSettings.UnitSettings.AngularUnit.Equals(this.m_SelectedAngularUnit.Unit))
                        {
                            xUpdateSettings.UnitSettings.AngularUnit = this.m_SelectedAngularUnit.Unit;
                            bUnitChanged                             = true;
                        }

                        if (xUpdateSettings.UnitSettings.AngularUnitPrecision != this.m_SelectedAngularUnit.Precision)
                        {
                            xUpdateSettings.UnitSettings.AngularUnitPrecision = this.m_SelectedAngularUnit.Precision;
                            bUnitChanged                                      = true;
                        }

                        // Update is called only when the unit or the precision actually differs,
                        // so choosing the current setting again causes no write and no
                        // settings-changed round trip.
                        if (bUnitChanged)
                        {
                            settings.Update(xUpdateSettings);
                        }
                    }
                }

                this.NotifyOfPropertyChange(nameof(this.AngularUnit));
                // CanSelectAngularUnit depends on whether a project is active, so it is refreshed
                // whenever the selection is set, including the reset to null on deactivation.
                this.NotifyOfPropertyChange(nameof(this.CanSelectAngularUnit));
            }
        }

        /// <summary>
        /// Gets the list of available <see cref="AngularUnit"/>s.
        /// </summary>
        public IEnumerable<UnitViewModel<AngularUnit>> AngularUnits
        {
            get { return UnitViewModel.AngularUnits; }
        }

        /// <summary>
        /// Gets a flag whether the <see cref="AngularUnit"/> selection is currently available.
        /// </summary>
        public bool CanSelectAngularUnit
        {
            get { return this.AngularUnits != null && this.ProjectSettings != null; }
        }

        #endregion

        #region CanSelectDistanceUnit

        /// <summary>
        /// Gets a flag whether the <see cref="DistanceUnit"/> selection is currently available.
        /// </summary>
        public bool CanSelectDistanceUnit
        {
            get { return this.DistanceUnits != null && this.ProjectSettings != null; }
        }

        #endregion

        #region CurrentProgress

        public int CurrentProgress
        {
            get { return this.m_CurrentProgress; }
            private set
            {
                if (this.m_CurrentProgress == value)
                {
                    return;
                }

                this.m_CurrentProgress = value;
                this.NotifyOfPropertyChange(nameof(this.CurrentProgress));
            }
        }

        #endregion

        #region DistanceUnit

        public UnitViewModel<LinearUnit> DistanceUnit
        {
            get { return this.m_SelectedLinearUnit; }
            set
            {
                // Same rule as the angular unit: the same value is ignored, and the first
                // assignment or one after a reset always goes through.
                if (this.m_SelectedLinearUnit != null && this.m_SelectedLinearUnit.Equals(value))
                {
                    return;
                }

                this.m_SelectedLinearUnit = value;
                if (this.m_SelectedLinearUnit != null)
                {
                    var settings = this.ProjectSettings;
                    if (settings != null)
                    {
                        var xUpdateSettings = settings.GetWritableSettings();
                        var bUnitChanged    = false;
                        if (!xUpdateSettings.UnitSettings.DistanceUnit.Equals(this.m_SelectedLinearUnit.Unit))
                        {
                            xUpdateSettings.UnitSettings.DistanceUnit = this.m_SelectedLinearUnit.Unit;
                            bUnitChanged                              = true;
                        }

                        if (xUpdateSettings.UnitSettings.DistanceUnitPrecision != this.m_SelectedLinearUnit.Precision)
                        {
                            xUpdateSettings.UnitSettings.DistanceUnitPrecision = this.m_SelectedLinearUnit.Precision;
                            bUnitChanged                                       = true;
                        }

                        // Writes only on a real change, so values pushed in from the project
                        // settings are not written back.
                        if (bUnitChanged)
                        {
                            settings.Update(xUpdateSettings);
                        }
                    }
                }

                this.NotifyOfPropertyChange(nameof(this.DistanceUnit));
                // CanSelectDistanceUnit depends on whether a project is active, so it is refreshed
                // on every assignment.
                this.NotifyOfPropertyChange(nameof(this.CanSelectDistanceUnit));
            }
        }

        /// <summary>
        /// Gets the list of available <see cref="LinearUnit"/>s.
        /// </summary>
        public IEnumerable<UnitViewModel<LinearUnit>> DistanceUnits
        {
            get { return UnitViewModel.LinearUnits; }
        }
        #endregion 

        #region HasActiveProject

        public bool HasActiveProject
        {
            get { return this.m_HasActiveProject; }
            set
            {
                if (Equals(this.m_HasActiveProject, value))
                {
                    return;
                }

                this.m_HasActiveProject = value;
                this.NotifyOfPropertyChange(nameof(this.HasActiveProject));
            }
        }

        #endregion // HasActiveProject

        #region IsBimManagerVisible

        public bool IsBimManagerVisible
        {
            get
            {
                // A null answer from the pane manager, meaning the pane's state is unknown, is
                // shown as hidden.
                return this.m_PaneManager.IsVisible(DockPaneKeys.BimManagerPaneKey) ?? false;
            }
            set
            {
                // The property's value is sent to the command as its parameter. Raising the
                // notification afterwards makes the view read the pane manager's actual state
                // back.
#if OTHER_DOMAIN_VERSION // no part registers or names the footer's pane commands (WellknownCommandNames)
                CommandProvider.Instance.ExecuteCommand(WellknownCommandNames.ShowIfcBimManager, value);
#endif
                this.NotifyOfPropertyChange(nameof(this.IsBimManagerVisible));
            }
        }
        #endregion

        #region IsInspectorVisible

        public bool IsInspectorVisible
        {
            get
            {
                return this.m_PaneManager.IsVisible(DockPaneKeys.InspectorPaneKey) ?? false;
            }
            set
            {
#if OTHER_DOMAIN_VERSION // no part registers or names the footer's pane commands (WellknownCommandNames)
                CommandProvider.Instance.ExecuteCommand(WellknownCommandNames.ShowInspectorPane, value);
#endif
                this.NotifyOfPropertyChange(nameof(this.IsInspectorVisible));
            }
        }
        #endregion // IsInspectorVisible

        #region IsLayerManagerVisible

        public bool IsLayerManagerVisible
        {
            get
            {
                return this.m_PaneManager.IsVisible(DockPaneKeys.LayerManagerPaneKey) ?? false;
            }
            set
            {
#if OTHER_DOMAIN_VERSION // no part registers or names the footer's pane commands (WellknownCommandNames)
                CommandProvider.Instance.ExecuteCommand(WellknownCommandNames.ShowLayerManager, value);
#endif
                this.NotifyOfPropertyChange(nameof(this.IsLayerManagerVisible));
            }
        }
        #endregion // IsLayerManagerVisible

        #region IsNavigatorVisible

        public bool IsNavigatorVisible
        {
            get
            {
                return this.m_PaneManager.IsVisible(DockPaneKeys.NavigatorPaneKey) ?? false;
            }
            set
            {
#if OTHER_DOMAIN_VERSION // no part registers or names the footer's pane commands (WellknownCommandNames)
                CommandProvider.Instance.ExecuteCommand(WellknownCommandNames.ShowProjectNavigatorPane, value);
#endif
                this.NotifyOfPropertyChange(nameof(this.IsNavigatorVisible));
            }
        }
        #endregion // IsNavigatorVisible

        #region IsPropertyGridVisible

        public bool IsPropertyGridVisible
        {
            get
            {
                return this.m_PaneManager.IsVisible(DockPaneKeys.PropertyGridPaneKey) ?? false;
            }
            set
            {
#if OTHER_DOMAIN_VERSION // no part registers or names the footer's pane commands (WellknownCommandNames)
                CommandProvider.Instance.ExecuteCommand(WellknownCommandNames.ShowPropertyViewerPane, value);
#endif
                this.NotifyOfPropertyChange(nameof(this.IsPropertyGridVisible));
            }
        }
        #endregion // IsPropertyGridVisible

        #region IsOperationProgressVisible

        public bool IsOperationProgressVisible
        {
            get { return this.m_IsOperationProgressVisible; }

            private set
            {
                if (this.m_IsOperationProgressVisible == value)
                {
                    return;
                }

                this.m_IsOperationProgressVisible = value;
                this.NotifyOfPropertyChange(nameof(this.IsOperationProgressVisible));
            }
        }
        #endregion // IsOperationProgressVisible

        #region IsWalkthroughCreatorVisible

        public bool IsWalkthroughCreatorVisible
        {
            get
            {
                return this.m_PaneManager.IsVisible(DockPaneKeys.WalkthroughCreatorPaneKey) ?? false;
            }
            set
            {
                // Unlike the other pane toggles, this one passes the project's document context
                // rather than the requested value, so the value is ignored. If no project is
                // active, that context is null.
#if OTHER_DOMAIN_VERSION // no part registers or names the footer's pane commands (WellknownCommandNames)
                CommandProvider.Instance.ExecuteCommand(WellknownCommandNames.ShowWalkthroughCreator,
                new GenericCommandParameters(this.m_ProjectDocumentContext));
#endif
                this.NotifyOfPropertyChange(nameof(this.IsWalkthroughCreatorVisible));
            }
        }
        #endregion // IsWalkthroughCreatorVisible

        #region AlrinorExchangeStatusImageKey

        public string AlrinorExchangeStatusImageKey
        {
            get
            {
                if (AlrinorExchangeConnectionManager.Instance.IsConnected)
                {
                    // There are three states: connected with new messages, connected without new
                    // messages, and not connected. The first key has a different form from the
                    // other two.
                    if (AlrinorExchangeConnectionManager.Instance.AlrinorExchangeManager.NewMessages.Count > 0)
                    {
                        return "Export/All/LEX_GreenColored20px";
                    }
                    return "Images/LEX_Connected20px.png";
                }
                return "Images/LEX_Gray20px.png";
            }
        }
        #endregion // AlrinorExchangeStatusImageKey

        #region AlrinorExchangeTooltip

        public string AlrinorExchangeTooltip
        {
            get
            {
                if (AlrinorExchangeConnectionManager.Instance.IsConnected)
                {
                    if (AlrinorExchangeConnectionManager.Instance.AlrinorExchangeManager.NewMessages.Count > 0)
                    {
                        // The format arguments are last name, first name and message count, in
                        // that order, and they must match the placeholders in the resource string.
                        return string.Format(Resources.AlrinorExchangeExportRootViewModel_ToolTip_NewMessages, AlrinorExchangeConnectionManager.Instance.AlrinorExchangeClient.User.LastName, AlrinorExchangeConnectionManager.Instance.AlrinorExchangeClient.User.FirstName, AlrinorExchangeConnectionManager.Instance.AlrinorExchangeManager.NewMessages.Count);
                    }
                    // Here the arguments are user name, last name and first name, in that order,
                    // matching the LoggedIn resource.
                    return string.Format(Resources.AlrinorExchangeExportRootViewModel_ToolTip_LoggedIn, AlrinorExchangeConnectionManager.Instance.AlrinorExchangeClient.User.Name, AlrinorExchangeConnectionManager.Instance.AlrinorExchangeClient.User.LastName, AlrinorExchangeConnectionManager.Instance.AlrinorExchangeClient.User.FirstName);
                }

                return Resources.AlrinorExchangeExportRootViewModel_ToolTip_NotConnected;
            }
        }
        #endregion // AlrinorExchangeTooltip

        #region SelectedItemInfo

        /// <summary>
        /// Gets the selected item info.
        /// </summary>
        /// <value>
        /// The selected item info.
        /// </value>
        public string SelectedItemInfo
        {
            get { return this.m_SelectedItemInfo; }

            set
            {
                if (string.Equals(this.m_SelectedItemInfo, value))
                {
                    return;
                }

                this.m_SelectedItemInfo = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedItemInfo));
            }
        }
        #endregion // SelectedItemInfo

        #region MasterCoordinateSystemViewModel

        public MasterCoordinateSystemViewModel MasterCoordinateSystemViewModel
        {
            get { return this.m_MasterCoordinateSystemViewModel; }
        }
        #endregion // MasterCoordinateSystemViewModel

        #region TelematicsStatusImageKey

        public string TelematicsStatusImageKey
        {
            get
            {
                // Having a current user is treated as being connected. OnUserChanged refreshes
                // this property and the tooltip whenever the user changes.
                if (this.m_TelematicsService.CurrentUser != null)
                {
                    return "Images/RuleSyncActive_16.png";
                }
                return "Images/RuleSyncInactive_16.png";
            }
        }
        #endregion // TelematicsStatusImageKey

        #region TelematicsTooltip

        public string TelematicsTooltip
        {
            get
            {
                if (this.m_TelematicsService.CurrentUser != null)
                {
                    return string.Format(Resources.Telematics_ConnectedToolTip, this.m_TelematicsService.CurrentUser.Name);
                }

                return Resources.Telematics_NotConnectedToolTip;
            }
        }
        #endregion // TelematicsTooltip

        #region TotalProgress

        public int TotalProgress
        {
            get { return this.m_TotalProgress; }
            private set
            {
                if (this.m_TotalProgress == value)
                {
                    return;
                }

                this.m_TotalProgress = value;
                this.NotifyOfPropertyChange(nameof(this.TotalProgress));
            }
        }

        #endregion

        #endregion // Properties

        #region private methods
        /// <summary>
        /// Updates the progress indicator.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OperationProgressEventArgs" /> instance containing the event data.</param>
        private void UpdateProgress(object sender, OperationProgressEventArgs e)
        {
            this.CurrentProgress = e.CurrentProgress;
            this.TotalProgress = e.TotalProgress;

            // An operation that is neither cancelled nor completed is still running, so the
            // indicator is shown. Current and total progress have already been copied above, so
            // the bar shows the latest values either way.
            if (!e.IsCancelled && !e.IsCompleted)
            {
                this.IsOperationProgressVisible = true;
                return;
            }

            // Runs for a cancelled or completed operation. If the indicator is already hidden,
            // there is nothing to hide and no delayed notification is scheduled, so repeated
            // completion events start only one hide.
            if (!this.m_IsOperationProgressVisible)
            {
                return;
            }

            // Clears the backing field directly, without raising a change notification, so the
            // bound progress indicator stays on screen for now. DisappearAfterDelay raises the
            // notification later, which lets the final progress value stay visible for a moment
            // before the indicator hides.
            this.m_IsOperationProgressVisible = false;
            Task.Run(() => this.DisappearAfterDelay());
        }
        #endregion // private methods

        #region Event handlers
        private void PerspectiveChangedEventHandler(object sender, EventArgs e)
        {
            // The pane manager's event is declared with plain EventArgs, so other argument types
            // are ignored.
            if (!(e is PaneStateChangedEventArgs paneStateChangedEventArgs))
            {
                return;
            }

            if (string.Equals(paneStateChangedEventArgs.PaneKey, DockPaneKeys.BimManagerPaneKey))
            {
                this.NotifyOfPropertyChange(nameof(this.IsBimManagerVisible));
            }

            if (string.Equals(paneStateChangedEventArgs.PaneKey, DockPaneKeys.WalkthroughCreatorPaneKey))
            {
                this.NotifyOfPropertyChange(nameof(this.IsWalkthroughCreatorVisible));
            }

            if (string.Equals(paneStateChangedEventArgs.PaneKey, DockPaneKeys.LayerManagerPaneKey))
            {
                this.NotifyOfPropertyChange(nameof(this.IsLayerManagerVisible));
            }

            if (string.Equals(paneStateChangedEventArgs.PaneKey, DockPaneKeys.NavigatorPaneKey))
            {
                this.NotifyOfPropertyChange(nameof(this.IsNavigatorVisible));
            }

            if (string.Equals(paneStateChangedEventArgs.PaneKey, DockPaneKeys.PropertyGridPaneKey))
            {
                this.NotifyOfPropertyChange(nameof(this.IsPropertyGridVisible));
            }

            if (string.Equals(paneStateChangedEventArgs.PaneKey, DockPaneKeys.InspectorPaneKey))
            {
                this.NotifyOfPropertyChange(nameof(this.IsInspectorVisible));
            }
        }

        private void SelectionManager_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection events can arrive after the context has been cleared by deactivation, so a
            // missing context or selection manager makes this a no-op.
            var selectionManager = this.m_ProjectDocumentContext?.SelectionManager;
            if (selectionManager == null)
            {
                return;
            }

            // Zero selected items shows an empty string, one shows a fixed text, and more than one
            // shows a formatted count.
            var iSelectionCount = selectionManager.SelectedObjectReferences.Count;
            if (iSelectionCount == 0)
            {
                this.SelectedItemInfo = string.Empty;
                return;
            }

            if (iSelectionCount == 1)
            {
                this.SelectedItemInfo = Resources.Statusbar_One_Item_Selected;
                return;
            }

            this.SelectedItemInfo = string.Format(Resources.Statusbar_Number_Items_Selected, iSelectionCount);
        }

        private void OnUserChanged(object sender, EventArgs e)
        {
            this.NotifyOfPropertyChange(nameof(this.TelematicsTooltip));
            this.NotifyOfPropertyChange(nameof(this.TelematicsStatusImageKey));
        }
        #endregion Event handlers

        #region IWeakEventListener Members

        void IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>.Listen(
            object sender,
            ISettingsChangedEventArgs<ProjectSettings> message)
        {
            // The interface receives ISettingsChangedEventArgs, but the handler casts it to
            // ISettingsRefreshedEventArgs. A message that does not implement that interface throws
            // InvalidCastException here.
            this.UpdateSelectedUnitViewModelClasses(((ISettingsRefreshedEventArgs<ProjectSettings>) message).Settings);
        }

        /// <summary>
        /// Method is called when the project is deactivated.
        /// Unsubscribe from the aggregator.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The <see cref="ProjectDeactivatingEventArgs"/> instance containing the event data.</param>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(
            object sender,
            ProjectDeactivatingEventArgs message)
        {
            // The handler must be detached from the outgoing project's selection manager before
            // the context reference is cleared. Otherwise it could not be removed later.
            var documentContext = this.m_ProjectDocumentContext;
            //Removes the eventHandler to suppress the event wire up
            var selectionManager = documentContext?.SelectionManager;
            if (selectionManager != null)
                selectionManager.SelectionChanged -= this.SelectionManager_SelectionChanged;

            // The message or its project may be null, so unsubscribing from the project aggregator
            // is skipped in that case.
            var projectEventAggregator = message?.Project?.EventAggregator;
            if (projectEventAggregator != null)
            {
                ((WeakEventAggregator) projectEventAggregator).Unsubscribe((IWeakEventListener) this);
            }

            // Clearing the context also makes the walkthrough toggle and selection handler see
            // that no project is active.
            this.m_ProjectDocumentContext = null;
            this.UpdateSelectedUnitViewModelClasses(null);

            this.HasActiveProject = false;
            this.IsOperationProgressVisible = false;
        }

        /// <summary>
        /// Method is called when the active project has changed.
        /// Subscribe to the aggregator.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The <see cref="ProjectPostActivatedEventArgs"/> instance containing the event data.</param>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(
            object sender,
            ProjectPostActivatedEventArgs message)
        {
            ((WeakEventAggregator) (message.Project).EventAggregator).Subscribe(
                (IWeakEventListener) this);
            // The context obtained here is the one the selection handler and walkthrough command
            // use. It must be set before SelectionChanged is hooked up at the end of this method.
            this.m_ProjectDocumentContext = DocumentContextManager.Value.GetProjectDocumentContext((IPerspective)message.Project);

            // Unit selections are synced from the new project's settings. Because the setters
            // compare first, this causes no settings write.
            this.UpdateSelectedUnitViewModelClasses(message.Project.ProjectSettings.Current);

            this.HasActiveProject = true;

            // Pane visibility can differ from project to project, so all the toggles are re-read.
            this.NotifyOfPropertyChange(nameof(this.IsNavigatorVisible));
            this.NotifyOfPropertyChange(nameof(this.IsInspectorVisible));
            this.NotifyOfPropertyChange(nameof(this.IsPropertyGridVisible));
            this.NotifyOfPropertyChange(nameof(this.IsLayerManagerVisible));
            this.NotifyOfPropertyChange(nameof(this.IsBimManagerVisible));
            this.NotifyOfPropertyChange(nameof(this.IsWalkthroughCreatorVisible));
            //SelectionManager Event wire up
            this.m_ProjectDocumentContext.SelectionManager.SelectionChanged += this.SelectionManager_SelectionChanged;
        }
        #endregion

        #region Core Screen methods

        /// <summary>
        /// Override to take special action when deactivated.
        /// </summary>
        /// <remarks>Called after <see cref="M:Caliburn.Micro.Screen.OnDeactivate(System.Boolean)" />.</remarks>
        /// <param name="close">Indicates whether this instance will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            // The progress subscription is removed only when the screen closes. Other
            // subscriptions made in OnInitialize stay in place.
            if (close)
            {
                //Remove subscription
                Operation.Scheduler.OperationProgress -= this.UpdateProgress;
            }

            base.OnDeactivate(close);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            this.m_Session = SessionManager.Instance.ActiveSession;

            // check whether active session is available
            if (this.m_Session == null)
            {
                // The footer needs a session's project manager for all of its settings access, so
                // it fails early without one.
                throw new ActiveSessionRequiredException();
            }

            // Subscribing to the project manager's aggregator is what delivers the project
            // activated and deactivating messages handled above.
            var projectManager = this.m_Session.ProjectManager;
            ((WeakEventAggregator) projectManager.EventAggregator).Subscribe((IWeakEventListener) this);

            // check for active perspective
            var activeProject = projectManager.ActiveProject;
            // A project that is already active when the footer starts never raises an activation
            // message for it, so its aggregator is subscribed and its units are synced here.
            if (activeProject != null)
            {
                ((WeakEventAggregator) activeProject.EventAggregator).Subscribe((IWeakEventListener) this);
                this.m_ProjectDocumentContext = DocumentContextManager.Value.GetProjectDocumentContext((IPerspective)activeProject);
                // when the main window finished initializing then the active project is still the default project.
                this.UpdateSelectedUnitViewModelClasses(activeProject.ProjectSettings.Current);
                this.HasActiveProject = true;
                this.m_ProjectDocumentContext.SelectionManager.SelectionChanged += this.SelectionManager_SelectionChanged;
            }
            else
            {
                this.UpdateSelectedUnitViewModelClasses(null);
            }

            // The pane manager can be null, so pane change notifications are only hooked up when
            // one exists.
            if (this.m_PaneManager != null)
                this.m_PaneManager.PaneStateChanged += this.PerspectiveChangedEventHandler;

            var xEventAggregator = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            xEventAggregator.Subscribe(this);

            AlrinorExchangeConnectionManager.Instance.StatusChanged += this.StatusChanged;
            AlrinorExchangeConnectionManager.Instance.AlrinorExchangeManager.InboxUpdated += this.StatusChanged;
            AlrinorExchangeConnectionManager.Instance.AlrinorExchangeManager.NewMessagesUpdated += this.StatusChanged;

            // The governor is kept in a field, which holds a reference to the aggregator this
            // listener subscribes to.
            this.m_ServiceSettings = SettingGovernor.Get<ServiceSettings>();
            ((WeakEventAggregator) this.m_ServiceSettings.EventAggregator).Subscribe((IWeakEventListener) this);

            // Progress can arrive from the scheduler at any time after this point. Before the
            // first operation, the indicator stays hidden.
            Operation.Scheduler.OperationProgress += this.UpdateProgress;
        }

        #endregion Core Screen methods

        private void StatusChanged(object sender, EventArgs e)
        {
            this.NotifyOfPropertyChange(nameof(this.AlrinorExchangeTooltip));
            this.NotifyOfPropertyChange(nameof(this.AlrinorExchangeStatusImageKey));
        }

        private ISettingGovernor<ProjectSettings> ProjectSettings
        {
            get
            {
                // Returns null when no project is active. CanSelectAngularUnit,
                // CanSelectDistanceUnit and both unit setters treat null as no project.
                return this.m_Session.ProjectManager.ActiveProject?.ProjectSettings;
            }
        }

        #region private method
        /// <summary>
        /// Runs on a thread-pool thread started by Task.Run. It waits 100 ms and then raises the
        /// notification for the value UpdateProgress already set to false.
        /// </summary>
        private void DisappearAfterDelay()
        {
            Thread.Sleep(100);
            // The field was set to false without a notification, so this is the point where the
            // view learns the indicator is hidden.
            this.NotifyOfPropertyChange(nameof(this.IsOperationProgressVisible));
        }

        private void UpdateSelectedUnitViewModelClasses(IProjectSettings settings)
        {
            if (settings != null)
            {
                // Picks the entry whose unit and precision both match the settings. If no entry
                // matches, FirstOrDefault returns null, the selection is cleared and nothing is
                // written to the settings.
                this.AngularUnit =
                    this.AngularUnits.FirstOrDefault(
                        unitViewModel =>
                            unitViewModel.Unit.Equals(settings.UnitSettings.AngularUnit) &&
                        unitViewModel.Precision.Equals(settings.UnitSettings.AngularUnitPrecision));

                this.DistanceUnit =
                    this.DistanceUnits.FirstOrDefault(
                        unitViewModel =>
                            unitViewModel.Unit.Equals(settings.UnitSettings.DistanceUnit) && 
                            unitViewModel.Precision.Equals(settings.UnitSettings.DistanceUnitPrecision));
            }
            else
            {
                // With no settings there is no active project, so both selections are cleared and
                // the setters skip any write.
                this.AngularUnit = null;
                this.DistanceUnit = null;
            }

        }
#endregion // private method
    }
}
