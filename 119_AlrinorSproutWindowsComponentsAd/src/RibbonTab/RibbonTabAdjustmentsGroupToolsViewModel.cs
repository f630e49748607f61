/*
 * Backs a ribbon group with two adjustment tools, a loop computation button and a pre-analysis
 * button, each with a three-entry drop-down menu and icons that follow the current dimension kind.
 * State changes come through the event aggregator. Project activation fetches that project's
 * document context and hooks its selection events. A model change rebuilds both menus.
 * Deactivation unhooks the selection handler, drops the context and empties the menus. The
 * dimension kind is pushed in by the adjustment settings mediator and forced to Z when only the 1D
 * licence can be checked out. Menu rebuilds are queued on the UI thread at idle priority and
 * skipped unless a live document context exists.
 */
namespace Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Windows.Threading;
    using Caliburn.Micro;
    using Components.Contracts;
    using ComponentModel;
    using Contracts.CommandParameters;
    using Core.Modularity;
    using Dom.Adjustment;
    using Dom.Persistence.Settings;
    using Geometry.Contracts;
    using Interactivity;
    using Licensing;
    using Properties;
    using Utility.Events;
    using ViewModels;
    using Windows.ViewModels;
    using Workspace;
    using Workspace.Project;

    #endregion

    /// <summary>
    /// View model for the adjustment tab's tools group.
    /// </summary>
    public sealed class RibbonTabAdjustmentsGroupToolsViewModel : RibbonGroupViewModel,
                                                                  IHandle<ProjectPostActivatedEventArgs>,
                                                                  IHandle<ProjectDeactivatingEventArgs>,
                                                                  IHandle<ModelChangedEventArgs>
    {
        #region Static Fields

        /// <summary>
        /// Provides access to the document context manager for the whole application.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager =
            new Lazy<IDocumentContextManager>(() => Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        #endregion

        #region Fields

        /// <summary>
        /// The mediator for the currently known adjustment settings.
        /// </summary>
        private readonly ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator;

        /// <summary>
        /// The event aggregator.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// A value indicating whether an 1D adjustment license is available at the moment.
        /// </summary>
        private readonly bool isAdjustment1DLicenseAvailable;

        /// <summary>
        /// A value indicating whether an 3D adjustment license is available at the moment.
        /// </summary>
        private readonly bool isAdjustment3DLicenseAvailable;

        /// <summary>
        /// The loop computation menu items.
        /// </summary>
        private readonly Lazy<BindableCollection<ContextMenuItemViewModel>> loopComputationMenuItems;

        /// <summary>
        /// The pre-analysis menu items.
        /// </summary>
        private readonly Lazy<BindableCollection<ContextMenuItemViewModel>> preAnalysisMenuItems;

        /// <summary>
        /// The 3D adjustment result of the currently selected entity if applicable, otherwise <c>null</c>.
        /// </summary>
        private AdjustmentResult currentAdjustmentResult;

        /// <summary>
        /// The current dimension kind.
        /// </summary>
        private DimensionKind currentDimensionKind;

        /// <summary>
        /// The document context in which to provide the loop computation results.
        /// </summary>
        private IDocumentContext documentContext;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabAdjustmentsGroupToolsViewModel" /> class.
        /// </summary>
        /// <exception cref="System.ArgumentException">An exception is thrown when <paramref name="eventAggregator" /> is <c>null</c>.</exception>
        /// <inheritdoc />
        public RibbonTabAdjustmentsGroupToolsViewModel(IEventAggregator eventAggregator)
        {
            // Both menu collections are lazy but are created before any other constructor step, so
            // the public menu properties never return null, even before a project is active or
            // after deactivation clears them.
            this.loopComputationMenuItems =
                new Lazy<BindableCollection<ContextMenuItemViewModel>>(() => new BindableCollection<ContextMenuItemViewModel>());

            this.preAnalysisMenuItems =
                new Lazy<BindableCollection<ContextMenuItemViewModel>>(
                    () => new BindableCollection<ContextMenuItemViewModel>());

            // This guard runs after the lazies are set up but before any licence check-out or
            // subscription, so a null aggregator fails without leaving a half-registered instance.
            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            // The mediator selects the AdjustmentSettings part of the active project's settings.
            // Each Refreshed event writes the settings' DimensionKind through the
            // CurrentDimensionKind setter rather than the field, so the licence clamp and the
            // change notifications apply to every refresh.
            this.adjustmentSettingMediator = ActiveProjectSettingMediator.Create(_ => _.AdjustmentSettings);

            ((WeakEvent<ISettingsRefreshedEventArgs<AdjustmentSettings>>)this.adjustmentSettingMediator.Refreshed).Subscribe(
                (sender, args) => this.CurrentDimensionKind = args.Settings.DimensionKind);

            // Both licence checks run once per instance and their results are stored in readonly
            // fields. A licence that becomes available or is lost later is not seen by this view
            // model.
            this.isAdjustment1DLicenseAvailable = LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Adjustment1D);
            this.isAdjustment3DLicenseAvailable = LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Adjustment3D);

            // Only the combination "1D licensed, 3D not" is special-cased. For example, with 1D
            // true and 3D false the starting kind is Z. With both licences, or with 3D alone, the
            // field keeps its default value until a settings refresh arrives.
            if (this.isAdjustment1DLicenseAvailable && !this.isAdjustment3DLicenseAvailable)
            {
                // This writes the field directly and raises no notifications, because nothing can
                // be bound to the instance yet.
                this.currentDimensionKind = DimensionKind.Z;
            }

            this.Text = Resources.RibbonTab_Adjustments_Group_Tools;

            this.ImageKey = "AdjustmentGroupToolsIcon_Square";

            this.Bind();

            // The aggregator is stored and subscribed to last, after all fields are set, so none
            // of the three Handle methods can run against a partly built instance.
            this.eventAggregator = eventAggregator;
            this.eventAggregator.Subscribe(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the screentip description of the loop button.
        /// </summary>
        public string CurrentDescriptionLoops => Resources.RibbonTab_Adjustments_Group_Tools_Button_RunLoops_ScreenTip_Description;

        /// <summary>
        /// Gets the screentip description of the pre-analysis button.
        /// </summary>
        public string CurrentDescriptionLoopsPreAnalysis => Resources.RibbonTab_Adjustments_Group_Tools_Button_RunLoops_ScreenTip_Description;

        /// <summary>
        /// Gets the screentip description of the pre-analysis button.
        /// </summary>
        public string CurrentDescriptionPreAnalysis => Resources.RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_ScreenTip_Description;

        /// <summary>
        /// Gets the current dimension kind.
        /// </summary>
        public DimensionKind CurrentDimensionKind
        {
            get
            {
                return this.currentDimensionKind;
            }

            private set
            {
                // Any incoming value is overridden to Z for a 1D-only licence. For example, a
                // settings refresh carrying XY under that licence becomes Z. If the kind is
                // already Z, the equality check below then returns without raising anything.
                if (this.isAdjustment1DLicenseAvailable && !this.isAdjustment3DLicenseAvailable)
                {
                    value = DimensionKind.Z;
                }

                // Returning early on an unchanged value keeps repeated settings refreshes from
                // re-raising the nine notifications below.
                if (this.currentDimensionKind == value)
                {
                    return;
                }

                this.currentDimensionKind = value;

                this.NotifyOfPropertyChange("CurrentDimensionKind");

                // The four image properties compute their result from currentDimensionKind on each
                // read, so each one must be announced here for the bound buttons to swap icons.
                this.NotifyOfPropertyChange("CurrentDimensionKindLoopsSmallImage");
                this.NotifyOfPropertyChange("CurrentDimensionKindLoopsLargeImage");
                this.NotifyOfPropertyChange("CurrentDimensionKindPreAnalysisSmallImage");
                this.NotifyOfPropertyChange("CurrentDimensionKindPreAnalysisLargeImage");

                // The titles and descriptions are read from resources and do not depend on the
                // kind, but they are re-announced with the images so the screentips are re-read at
                // the same moment.
                this.NotifyOfPropertyChange("CurrentTitleLoops");
                this.NotifyOfPropertyChange("CurrentTitlePreAnalysis");

                this.NotifyOfPropertyChange("CurrentDescriptionLoops");
                this.NotifyOfPropertyChange("CurrentDescriptionPreAnalysis");
            }
        }

        /// <summary>
        /// Gets the large image of the currently selected dimension kind's loops button.
        /// </summary>
        public string CurrentDimensionKindLoopsLargeImage
        {
            get
            {
                // The kind is read once into a local and mapped as follows: XY gives the plain
                // icon, Z gives the 1D icon, and every other value, including XYZ, falls through
                // to the 3D icon.
                var dimensionKind = this.currentDimensionKind;

                if (dimensionKind == DimensionKind.XY)
                {
                    return "AdjustmentLoopsGroupToolsIcon_Square";
                }

                if (dimensionKind == DimensionKind.Z)
                {
                    return "Adjustment1DLoopsGroupToolsIcon_Square";
                }

                return "Adjustment3DLoopsGroupToolsIcon_Square";
            }
        }

        /// <summary>
        /// Gets the small image of the currently selected dimension kind's loops button.
        /// </summary>
        public string CurrentDimensionKindLoopsSmallImage
        {
            get
            {
                // This uses the same three-way mapping as the large image without the "_Square"
                // suffix. For example, Z gives "Adjustment1DLoopsGroupToolsIcon".
                var dimensionKind = this.currentDimensionKind;

                if (dimensionKind == DimensionKind.XY)
                {
                    return "AdjustmentLoopsGroupToolsIcon";
                }

                if (dimensionKind == DimensionKind.Z)
                {
                    return "Adjustment1DLoopsGroupToolsIcon";
                }

                return "Adjustment3DLoopsGroupToolsIcon";
            }
        }

        /// <summary>
        /// Gets the large image of the currently selected dimension kind's pre-analysis button.
        /// </summary>
        public string CurrentDimensionKindPreAnalysisLargeImage
        {
            get
            {
                // XY gives the plain pre-analysis icon, Z gives the 1D one, and any other kind
                // gives the 3D one.
                var dimensionKind = this.currentDimensionKind;

                if (dimensionKind == DimensionKind.XY)
                {
                    return "AdjustmentPreAnalysisGroupToolsIcon_Square";
                }

                if (dimensionKind == DimensionKind.Z)
                {
                    return "Adjustment1DPreAnalysisGroupToolsIcon_Square";
                }

                return "Adjustment3DPreAnalysisGroupToolsIcon_Square";
            }
        }

        /// <summary>
        /// Gets the small image of the currently selected dimension kind's pre-analysis button.
        /// </summary>
        public string CurrentDimensionKindPreAnalysisSmallImage
        {
            get
            {
                // This is the small-icon counterpart of the large pre-analysis image. It uses the
                // same mapping with no "_Square" suffix.
                var dimensionKind = this.currentDimensionKind;

                if (dimensionKind == DimensionKind.XY)
                {
                    return "AdjustmentPreAnalysisGroupToolsIcon";
                }

                if (dimensionKind == DimensionKind.Z)
                {
                    return "Adjustment1DPreAnalysisGroupToolsIcon";
                }

                return "Adjustment3DPreAnalysisGroupToolsIcon";
            }
        }

        /// <summary>
        /// Gets the title description of the loop button.
        /// </summary>
        public string CurrentTitleLoops => Resources.RibbonTab_Adjustments_Group_Tools_Button_RunLoops_ScreenTip_Title;

        /// <summary>
        /// Gets the title description of the pre-analysis button.
        /// </summary>
        public string CurrentTitlePreAnalysis => Resources.RibbonTab_Adjustments_Group_Tools_Button_RunPreAnalysis_ScreenTip_Title;

        /// <summary>
        /// Gets the document context in which to provide the loop computation results.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }

            private set
            {
                // The setter ignores a repeated assignment and raises no property change
                // notification. Code that needs the context reads it on demand, as the menu
                // builders do through IsDocumentContextReady.
                if (this.documentContext == value)
                {
                    return;
                }

                this.documentContext = value;
            }
        }

        /// <summary>
        /// Gets the loop computation menu items.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> LoopComputationMenuItems => this.loopComputationMenuItems.Value;

        /// <summary>
        /// Gets the pre-analysis menu items.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> PreAnalysisMenuItems => this.preAnalysisMenuItems.Value;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this document context is ready to run.
        /// </summary>
        private bool IsDocumentContextReady
        {
            get
            {
                // The checks run from cheapest to most specific: an active project, then a
                // non-null context, then a non-null perspective, then one that is not disposed.
                // The first failing check returns false, so later checks never dereference null.
                if (!ProjectPerspective.HasActiveProject)
                {
                    return false;
                }

                var documentContext = this.DocumentContext;

                if (documentContext == null)
                {
                    return false;
                }

                var perspective = documentContext.Perspective;

                if (perspective == null)
                {
                    return false;
                }

                // A queued menu rebuild can run after the context's perspective has been disposed.
                // This check stops menu items from being built around that stale context.
                if (perspective.IsDisposed)
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        #region Explicit Interface Methods

        /// <inheritdoc />
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // A null message is rejected before any rebuild is queued.
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // Both rebuilds only queue work on the UI thread. The Refresh call below runs first,
            // and the menus are filled later at idle priority.
            this.UpdateLoopComputationMenuItems();
            this.UpdatePreAnalysisComputationMenuItems();

            this.Refresh();
        }

        /// <inheritdoc />
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            // The selection handler is detached from the old context's selection manager before
            // the reference is dropped. After the property is nulled, there would be no way left
            // to unsubscribe it.
            if (this.DocumentContext != null)
            {
                this.DocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
                this.DocumentContext = null;
            }

            // The menus are emptied at once rather than through a queued rebuild. Once the context
            // is null, a rebuild would see IsDocumentContextReady as false and leave the old items
            // in place.
            this.LoopComputationMenuItems.Clear();
            this.PreAnalysisMenuItems.Clear();

            this.Refresh();
        }

        /// <inheritdoc />
        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            // The static lazy resolves the context manager on first use, which is the first
            // project activation, and this instance then holds the context for that project.
            this.DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);

            // This subscription is balanced by the one in the deactivation handler. Activating a
            // second project without a deactivation in between would attach a second handler to
            // the new context.
            this.DocumentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;

            // The rebuilds are queued after DocumentContext is set, so when they run at idle
            // priority the readiness check finds the context and the items capture it as their
            // processing parameter.
            this.UpdateLoopComputationMenuItems();
            this.UpdatePreAnalysisComputationMenuItems();

            this.Refresh();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the selection changed.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // OfType skips every selected entity that is not an AdjustmentResult, and
            // FirstOrDefault takes the first match. When nothing matches, or the selection is
            // empty, the field becomes null.
            this.currentAdjustmentResult = args.SelectedEntities.OfType<AdjustmentResult>().FirstOrDefault();
        }

        /// <summary>
        /// Updates the loop computation menu items.
        /// </summary>
        private void UpdateLoopComputationMenuItems()
        {
            // The work is posted to the UI dispatcher at ApplicationIdle priority, so it runs only
            // after pending higher-priority dispatcher work. Readiness is checked when the
            // delegate runs, not when it is queued, so a project closed in between causes a silent
            // skip.
            Execute.BeginOnUIThread(
                () =>
                {
                    if (!this.IsDocumentContextReady)
                    {
                        return;
                    }

                    // The lazy collection is filled through an appender that is disposed at the
                    // end of the using block, so its work is finished before
                    // LoopComputationMenuItems is announced below.
                    using (var loopComputationMenuItems = new BindableCollectionAppender<ContextMenuItemViewModel>(this.loopComputationMenuItems.Value))
                    {
                        // Clearing first makes a rebuild replace the entries rather than add to
                        // them. Each model change therefore leaves exactly three loop items.
                        loopComputationMenuItems.Clear();

                        // The three entries run from most to fewest dimensions: 3D (XYZ), then 2D
                        // (XY), then 1D (Z). Each one pairs a named application command with
                        // AdjustmentProcessingParameters that carry the current DocumentContext
                        // and its dimension kind.
                        loopComputationMenuItems.Add(
                            new ContextMenuItemViewModel(
                                Resources.RibbonTab_Adjustments_Group_Tools_Loops_3D,
                                Resources.RibbonTab_Adjustments_Group_Tools_Loops_3D_ScreenTip_Description,
                                "Adjustment3DLoopsGroupToolsIcon",
                                ApplicationCommand.Create("CalculateLoop3DCommand", false),
                                new AdjustmentProcessingParameters(this.DocumentContext, DimensionKind.XYZ)));

                        loopComputationMenuItems.Add(
                            new ContextMenuItemViewModel(
                                Resources.RibbonTab_Adjustments_Group_Tools_Loops_2D,
                                Resources.RibbonTab_Adjustments_Group_Tools_Loops_2D_ScreenTip_Description,
                                "AdjustmentLoopsGroupToolsIcon",
                                ApplicationCommand.Create("CalculateLoopCommand", false),
                                new AdjustmentProcessingParameters(this.DocumentContext, DimensionKind.XY)));

                        loopComputationMenuItems.Add(
                            new ContextMenuItemViewModel(
                                Resources.RibbonTab_Adjustments_Group_Tools_Loops_1D,
                                Resources.RibbonTab_Adjustments_Group_Tools_Loops_1D_ScreenTip_Description,
                                "Adjustment1DLoopsGroupToolsIcon",
                                ApplicationCommand.Create("CalculateLoop1DCommand", false),
                                new AdjustmentProcessingParameters(this.DocumentContext, DimensionKind.Z)));
                    }

                    // The notification is raised inside the dispatched delegate, after the
                    // appender has been disposed, so the view is told of the new items only once
                    // all three are in place.
                    this.NotifyOfPropertyChange("LoopComputationMenuItems");
                },
                DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Updates the pre-analysis computation menu items.
        /// </summary>
        private void UpdatePreAnalysisComputationMenuItems()
        {
            // This mirrors the loop menu rebuild. It is deferred to the UI thread at idle priority
            // and re-checks IsDocumentContextReady when it runs, so it does nothing without a live
            // context.
            Execute.BeginOnUIThread(
                () =>
                {
                    if (!this.IsDocumentContextReady)
                    {
                        return;
                    }

                    // The appender wraps the pre-analysis collection, and the using block ends
                    // before the property notification that follows.
                    using (var preAnalysisMenuItems = new BindableCollectionAppender<ContextMenuItemViewModel>(this.preAnalysisMenuItems.Value))
                    {
                        // Clearing before adding keeps the pre-analysis menu at exactly three
                        // entries after each rebuild.
                        preAnalysisMenuItems.Clear();

                        // The order matches the loop menu: 3D (XYZ), 2D (XY), then 1D (Z). Each
                        // entry binds its named command to the same DocumentContext with its own
                        // dimension kind.
                        preAnalysisMenuItems.Add(
                            new ContextMenuItemViewModel(
                                Resources.RibbonTab_Adjustments_Group_Tools_PreAnalysis_3D,
                                Resources.RibbonTab_Adjustments_Group_Tools_PreAnalysis_3D_ScreenTip_Description,
                                "Adjustment3DLoopsGroupToolsIcon",
                                ApplicationCommand.Create("CalculatePreAnalysis3DCommand", false),
                                new AdjustmentProcessingParameters(this.DocumentContext, DimensionKind.XYZ)));

                        preAnalysisMenuItems.Add(
                            new ContextMenuItemViewModel(
                                Resources.RibbonTab_Adjustments_Group_Tools_PreAnalysis_2D,
                                Resources.RibbonTab_Adjustments_Group_Tools_PreAnalysis_2D_ScreenTip_Description,
                                "AdjustmentLoopsGroupToolsIcon",
                                ApplicationCommand.Create("CalculatePreAnalysisCommand", false),
                                new AdjustmentProcessingParameters(this.DocumentContext, DimensionKind.XY)));

                        preAnalysisMenuItems.Add(
                            new ContextMenuItemViewModel(
                                Resources.RibbonTab_Adjustments_Group_Tools_PreAnalysis_1D,
                                Resources.RibbonTab_Adjustments_Group_Tools_PreAnalysis_1D_ScreenTip_Description,
                                "Adjustment1DLoopsGroupToolsIcon",
                                ApplicationCommand.Create("CalculatePreAnalysis1DCommand", false),
                                new AdjustmentProcessingParameters(this.DocumentContext, DimensionKind.Z)));
                    }

                    this.NotifyOfPropertyChange("LoopComputationMenuItems");
                },
                DispatcherPriority.ApplicationIdle);
        }

        #endregion
    }
}
