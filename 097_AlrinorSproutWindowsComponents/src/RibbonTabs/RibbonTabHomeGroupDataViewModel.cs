/*
 * View model for the Home ribbon tab's data group that keeps an export drop-down and a report menu
 * in step with the active project and its selection. It subscribes to the event aggregator.
 * Project activation binds a document context and hooks its selection changes, and deactivation
 * unhooks and clears everything. Selection and model-change events queue rebuilds of both menu
 * collections on the UI thread at application-idle priority, and each rebuild is skipped unless
 * the project is ready and the context's perspective is live. CanCreateReport has no backing
 * field, so it is re-announced after every rebuild and whenever the helper command's executability
 * changes.
 */
namespace Alrinor.Sprout.Windows.Components.RibbonTabs {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using Caliburn.Micro;
    using ComponentModel;
    using ComponentModel.ViewModels;
    using Contracts;
    using Contracts.CommandParameters;
    using Core.Modularity;
    using Properties;
    using Workspace;
    using Workspace.Project;
    using Operations.Contracts;
    using Windows.ViewModels;
    using Alrinor.Sprout.Interactivity;

    public sealed class RibbonTabHomeGroupDataViewModel : RibbonGroupViewModel, IHandle<ProjectPostActivatedEventArgs>,
        IHandle<ProjectDeactivatingEventArgs>, IHandle<ModelChangedEventArgs> {
        private readonly IDocumentContextManager documentContextManager;
        /// <summary>
        /// Both menu collections are created on first read of Value. The public getters and the
        /// deactivation handler read Value, so deactivation creates them if nothing else had.
        /// </summary>
        private readonly Lazy<BindableCollection<ContextMenuItemViewModel>> exportMenuItems;
        private readonly Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>> reportMenuItems;

        /// <summary>
        /// The execute action is empty and CanExecute is always true. The command serves only as a
        /// CanExecuteChanged source once ProjectCommandEnforcer refreshes it on project change, and
        /// the constructor forwards that event as a CanCreateReport change.
        /// </summary>
        private readonly DelegateCommand refreshHelperCommand;

        private bool isDropDownExport;
        private IDocumentContext documentContext;

        public RibbonTabHomeGroupDataViewModel(IEventAggregator eventAggregator) {
            exportMenuItems = new Lazy<BindableCollection<ContextMenuItemViewModel>>(() => new BindableCollection<ContextMenuItemViewModel>());
            reportMenuItems =
                new Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>>(
                    () => new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>());

            // The argument check comes before any subscription, so a null aggregator leaves
            // nothing subscribed.
            if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");

            this.Text = Resources.RibbonTab_Home_Group_Data;
            this.ImageKey = StationConstants.ImageKeys.DATA;
            this.Bind();

            refreshHelperCommand = new DelegateCommand(o => {
            }, o => true);
            ProjectCommandEnforcer.RefreshOnProjectChange(this.refreshHelperCommand);
            this.refreshHelperCommand.CanExecuteChanged += (s, a) => this.NotifyOfPropertyChange("CanCreateReport");

            eventAggregator.Subscribe(this);
            // The manager is taken once from the current service provider's export and reused for
            // every project activation.
            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
        }

        /// <summary>
        /// Views learn of changes to this value only through the explicit CanCreateReport
        /// notifications raised in this class.
        /// </summary>
        public bool CanCreateReport {
            get { return this.IsDocumentContextReady; }
        }

        public IDocumentContext DocumentContext {
            get { return this.documentContext; }
            private set { this.documentContext = value; }
        }

        public BindableCollection<ContextMenuItemViewModel> ExportMenuItems {
            get { return this.exportMenuItems.Value; }
        }

        public bool IsDropDownExport {
            get { return this.isDropDownExport; }

            set {
                // The guard suppresses notifications when the value is unchanged, so repeated
                // deactivations that set false raise nothing extra.
                if (Equals(this.isDropDownExport, value)) return;

                this.isDropDownExport = value;
                this.NotifyOfPropertyChange("IsDropDownExport");
            }
        }

        public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> ReportMenuItems {
            get { return this.reportMenuItems.Value; }
        }

        /// <summary>
        /// The three checks run in order: project ready, context present, perspective present and
        /// not disposed. For example, after deactivation the context is null, so this returns false
        /// even if the project check passes.
        /// </summary>
        private bool IsDocumentContextReady {
            get {
                if (!ProjectCommandEnforcer.IsProjectReady()) {
                    return false;
                }

                IDocumentContext documentContext = this.DocumentContext;
                if (documentContext == null) return false;
                return (null != DocumentContext.Perspective) && (!DocumentContext.Perspective.IsDisposed);
            }
        }

        /// <summary>
        /// The handler is detached before the context is dropped. Otherwise the old context's
        /// selection manager would keep calling OnSelectionChanged and rebuilding menus after the
        /// project is gone.
        /// </summary>
        public void Handle(ProjectDeactivatingEventArgs message) {
            if (this.DocumentContext != null) {
                this.DocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
            }

            this.DocumentContext = null;
            this.ExportMenuItems.Clear();
            this.ReportMenuItems.Clear();
            this.IsDropDownExport = false;
            // Refresh re-announces the properties, so bound views reread CanCreateReport, which is
            // now false.
            Refresh();
        }

        /// <summary>
        /// Neither menu is built here. They fill on the next selection or model change, once a
        /// queued rebuild finds the context ready.
        /// </summary>
        public void Handle(ProjectPostActivatedEventArgs message) {
            if (message == null) throw new ArgumentNullException("message");

            this.DocumentContext = this.documentContextManager.GetProjectDocumentContext(message.Project);
            this.DocumentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;
            this.Refresh();
        }

        /// <summary>
        /// Report items are rebuilt on every model change. Export entries depend only on the
        /// document context, so they are rebuilt only when the message asks for a reload.
        /// </summary>
        public void Handle(ModelChangedEventArgs message) {
            if (message == null) throw new ArgumentNullException("message");

            this.UpdateReportMenuItems();
            if (message.Reload) {
                this.UpdateExportMenuItems();
            }

            // This Refresh runs at once, before the queued idle-priority rebuilds. Those rebuilds
            // raise CanCreateReport again when they finish.
            Refresh();
        }

        /// <summary>
        /// Flattens a report menu tree into the appender. A null node adds nothing. A leaf gets the
        /// group's image key and is appended. A node with items is not appended itself; instead the
        /// method recurses into each element of Descendants() that is a
        /// NodeViewModel&lt;ContextMenuItemViewModel&gt;. Example: a report node holding two leaf
        /// reports contributes two flat entries with that image key and no header entry.
        /// </summary>
        private static void AddInstanceOrDescendants(BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>> bindableCollectionAppender,
            NodeViewModel<ContextMenuItemViewModel> nodeViewModel, object imageKey) {

            if (nodeViewModel == null) {
                return;
            }

            if (!nodeViewModel.HasItems) {
                // The image key arrives as object and is cast to string here.
                nodeViewModel.Value.ImageKey = (string)imageKey;
                bindableCollectionAppender.Add(nodeViewModel);

                return;
            }

            foreach (NodeViewModel<ContextMenuItemViewModel> descendant in nodeViewModel.Descendants().OfType<NodeViewModel<ContextMenuItemViewModel>>()) {
                AddInstanceOrDescendants(bindableCollectionAppender, descendant, imageKey);
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            // The drop-down flag is set synchronously from the selection, while both menus are
            // only queued for rebuilding.
            this.IsDropDownExport = SelectionUtils.HasExportableSelection(e);

            this.UpdateExportMenuItems();
            this.UpdateReportMenuItems();
        }

        private void UpdateExportMenuItems() {
            // The readiness check runs inside the queued work, not at queue time. A deactivation
            // between queuing and running nulls the context, and the rebuild then does nothing.
            Execute.BeginOnUIThread(() => {
                if (!this.IsDocumentContextReady) {
                    return;
                }

                using (BindableCollectionAppender<ContextMenuItemViewModel> appender =
                    new BindableCollectionAppender<ContextMenuItemViewModel>(this.exportMenuItems.Value)) {
                    // Clearing before adding makes every rebuild replace the two export entries
                    // instead of accumulating duplicates.
                    appender.Clear();

                    // Both entries share the export image. They differ in text, key, command name
                    // and the arguments given to ExportParameters.
                    appender.Add(new ContextMenuItemViewModel(
                        Resources.RibbonTabHomeGroupDataViewModel_Export_All,
                        "All",
                        StationConstants.ImageKeys.EXPORT,
                        ApplicationCommand.Create("All", false),
                        new ExportParameters(this.DocumentContext)
                    ));

                    appender.Add(new ContextMenuItemViewModel(
                        Resources.RibbonTabHomeGroupDataViewModel_Export_Selection,
                        "Selected",
                        StationConstants.ImageKeys.EXPORT,
                        ApplicationCommand.Create("Selected", false),
                        new ExportParameters(this.DocumentContext, true, string.Empty)
                    ));
                }

                // Raised after the rebuild so the report button reflects readiness as checked at
                // idle time.
                this.NotifyOfPropertyChange("CanCreateReport");
            }, DispatcherPriority.ApplicationIdle);
        }

        private void UpdateReportMenuItems() {
            Execute.BeginOnUIThread(() => {
                if (!this.IsDocumentContextReady) {
                    return;
                }

                // Report entries appear in the order of these calls. Each factory result is
                // flattened to its leaves, and some groups share an image key, such as the two
                // GNSS reports.
                using (BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>> appender =
                    new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(this.reportMenuItems.Value)) {
                    appender.Clear();

                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewPointsReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.POINT_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewLineAreaReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.LINEAREA_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewSurfaceReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.SURFACE_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewCutFillMapReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.CUTFILLMAP_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewComparisonMapReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.COMPARISONMAP_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewCogoResultsReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.COGO_REPORTS);

                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewGNSSBaselinesReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.GNSS_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewGNSSIntervalsReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.GNSS_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewTPSMeasurementsReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.TPSMEASUREMENTS_SURVEY_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewTPSSetsOfAnglesApplicationReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.TPSSETSOFANGLES_SURVEY_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewTPSMeasureForesightApplicationReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.TPSMEASUREFORESIGHT_APPLICATION_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewTPSInstrumentSetupReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.TPSINSTRUMENT_SETUP_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewTPSTraverseApplicationReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.TPSTRAVERSE_APPLICATION_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewLevelApplicationReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.LEVEL_APPLICATION_REPORTS);

                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewTransformationSetReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.TRANSFORMATION_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewStakedPointsReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.STAKINGPOINT_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewRoadSurveyPointsReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.ROADPOINT_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewStakedRoadPointsReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.STAKINGROADPOINT_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewImagePointsReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.IMAGEPOINT_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewDataSourceReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.DATASOURCE_REPORTS);
                    AddInstanceOrDescendants(appender,
                        ContextMenu.EntityContextMenuFactory.NewFlightReportMenuItem(this.DocumentContext),
                        StationConstants.ImageKeys.LEVEL_APPLICATION_REPORTS);
                }

                // As in the export rebuild, readiness is re-announced once the report menu has
                // been replaced.
                this.NotifyOfPropertyChange("CanCreateReport");
            }, DispatcherPriority.ApplicationIdle);
        }
    }
}
