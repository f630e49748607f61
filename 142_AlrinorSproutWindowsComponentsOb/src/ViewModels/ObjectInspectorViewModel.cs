/*
 * Hosts the eight inspector tabs as a Caliburn conductor with one active tab. Each tab conducts
 * root containers, each with a current tree item. The tabs are built on the first activation, and
 * the features tab is made active. The detail and preview flags, the guards and the tooltips are
 * all read from the current item of the active tab's active root, reached through GetCurrentRoot.
 * The toggle methods flip those flags and then call Refresh so bindings re-read them.
 * Property-change handlers move between the active tab and its active root and call
 * EnsureShowPreviewConsistency, which aligns ShowPreview with a per-tab settings cache.
 * Event-aggregator subscriptions follow view activation and project activation.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Coding;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Features;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.TPS;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Level;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using Alrinor.Sprout.Model.Identifyables;

    /// <summary>
    /// Exported as an IDockableProvider, so the docking host can find and place this inspector.
    /// </summary>
    [SproutExport(typeof(IDockableProvider))]
    public sealed class ObjectInspectorViewModel : 
        Conductor<TabViewModelBase>.Collection.OneActive, 
        IWeakEventListener<ProjectActivatedEventArgs>, 
        IWeakEventListener<ProjectDeactivatedEventArgs>, 
        IHandle<SelectObjectInspectorTabEventArgs>, 
        IDockableProvider
    {
        /// <summary>
        /// Has the same text as the literal passed to ClearSearchTextBox below, so both name the
        /// same search box.
        /// </summary>
        public const string ObjectInspectorSearchTextBoxKey = "ObjectInspectorSearchTextBox";

        /// <summary>
        /// SubscribeAllEvents throws when this is null, while UnsubscribeAllEvents just returns
        /// when it is null or disposed.
        /// </summary>
        private readonly Session activeSession;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// The tab fields are assigned only in OnActivate when Items is empty, so the tab
        /// properties return null before the first activation.
        /// </summary>
        private AdjustmentTabViewModel adjustmentTabViewModel;
        private CodingTabViewModel codingTabViewModel;
        private GNSSTabViewModel gnssTabViewModel;
        private ImagingTabViewModel imagingTabViewModel;
        private Level.LevelTabViewModel levelTabViewModel;
        private FeaturesTabViewModel mainTabViewModel;
        private TPSTabViewModel tpsTabViewModel;
        /// <summary>
        /// The tab whose PropertyChanged currently goes to OnActiveItemPropertyChanged; it is kept
        /// so the handler can be removed before the next tab is hooked.
        /// </summary>
        private TabViewModelBase watchedItem;
        /// <summary>
        /// The root container whose PropertyChanged currently goes to
        /// OnActiveItemRootPropertyChanged; it is kept for the same unhooking reason.
        /// </summary>
        private RootContainerViewModel watchedRoot;
        private InfrastructureTabViewModel infrastructureTabViewModel;

        public TabViewModelBase AdjustmentTab
        {
            get
            {
                return adjustmentTabViewModel;
            }
        }

        /// <summary>
        /// Reads ShowDetail from the current item when it implements IContainsDetail, and is false
        /// otherwise, which gives the same value as IsDetailShown; TooglePreviewToolTip reads it.
        /// </summary>
        public bool AreDetailShown
        {
            get
            {
                RootContainerViewModel root = this.GetCurrentRoot();
                if (root != null)
                {
                    NodeViewModel item = root.CurrentItem;
                    if (item != null && item is IContainsDetail)
                    {
                        return ((IContainsDetail)item).ShowDetail;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Caliburn's guard for the ToggleDetail action: it is true only when the active root has a
        /// current item that implements IContainsDetail.
        /// </summary>
        public bool CanToggleDetail
        {
            get
            {
                RootContainerViewModel root = this.GetCurrentRoot();
                if (root != null)
                {
                    NodeViewModel item = root.CurrentItem;
                    if (item != null)
                    {
                        IContainsDetail detail = item as IContainsDetail;
                        return detail != null;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Guard for TogglePreview. It is true when the item opts in through
        /// TogglePreviewWithoutMultipleDataTemplates, or when it has at least two data templates
        /// and implements IContainsDetail. For example, one template without the flag gives false,
        /// and three templates on an item without IContainsDetail also give false.
        /// </summary>
        public bool CanTogglePreview
        {
            get
            {
                RootContainerViewModel root = this.GetCurrentRoot();
                if (root != null)
                {
                    NodeViewModel item = root.CurrentItem;
                    if (item != null)
                    {
                        IContainsDetail detail = item as IContainsDetail;
                        if (detail != null && detail.TogglePreviewWithoutMultipleDataTemplates)
                        {
                            return true;
                        }
                        if (item.DataTemplateCount >= 2)
                        {
                            return detail != null;
                        }
                        return false;
                    }
                }
                return false;
            }
        }

        public TabViewModelBase CodingTab
        {
            get
            {
                return codingTabViewModel;
            }
        }

        public TabViewModelBase GNSSTab
        {
            get
            {
                return gnssTabViewModel;
            }
        }

        public TabViewModelBase ImagingTab
        {
            get
            {
                return imagingTabViewModel;
            }
        }

        public InfrastructureTabViewModel InfrastructureTab
        {
            get
            {
                return infrastructureTabViewModel;
            }
            private set
            {
                infrastructureTabViewModel = value;
            }
        }

        public string ImageKey => null;

        /// <summary>
        /// The docking host places the inspector at the bottom right the first time.
        /// </summary>
        public DockPosition InitialPosition
        {
            get
            {
                return DockPosition.RightBottom;
            }
        }

        /// <summary>
        /// Set to true by the project-activated listener and to false by the project-deactivated
        /// listener; both then raise a change notification for all properties.
        /// </summary>
        public bool IsActiveProject { get; private set; }

        public bool IsDetailShown
        {
            get
            {
                RootContainerViewModel root = this.GetCurrentRoot();
                if (root != null)
                {
                    if (root.CurrentItem != null)
                    {
                        IContainsDetail detail = root.CurrentItem as IContainsDetail;
                        if (detail != null)
                        {
                            return detail.ShowDetail;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
        }

        public bool IsPreviewShown
        {
            get
            {
                RootContainerViewModel root = this.GetCurrentRoot();
                if (root != null)
                {
                    if (root.CurrentItem != null)
                    {
                        IContainsDetail detail = root.CurrentItem as IContainsDetail;
                        if (detail != null)
                        {
                            return detail.ShowPreview;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
        }

        public TabViewModelBase LevelTab
        {
            get
            {
                return levelTabViewModel;
            }
        }

        public TabViewModelBase MainTab
        {
            get
            {
                return mainTabViewModel;
            }
        }

        /// <summary>
        /// Picks the 16-pixel icon key while the GNSS tab is active and the 32-pixel key otherwise;
        /// PreviewImageKeyUnchecked follows the same rule.
        /// </summary>
        public string PreviewImageKeyChecked
        {
            get
            {
                if (!GNSSTab.IsActive)
                {
                    return "PreviewShow32";
                }
                return "PreviewShow16";
            }
        }

        public string PreviewImageKeyUnchecked
        {
            get
            {
                if (GNSSTab.IsActive)
                {
                    return "PreviewHide16";
                }
                return "PreviewHide32";
            }
        }

        /// <summary>
        /// Gives -1 when ActiveItem is null or not in Items. The setter indexes Items directly, so
        /// the value must lie between 0 and Count - 1, or the collection indexer throws.
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return Items.IndexOf(ActiveItem);
            }
            set
            {
                ActiveItem = Items[value];
            }
        }

        public bool ShowCoordinateSystemManager
        {
            get
            {
                return IsCoordinateSystemTab;
            }
        }

        /// <summary>
        /// Checks the active tab in the order imaging, level, GNSS. Inside GNSS the text depends on
        /// which sub-grid is active, the intervals grid or the processing-results grid. Each text
        /// has a close form when the detail is shown and an open form otherwise. Any other tab, or
        /// a GNSS sub-grid that matches neither check, gives an empty string.
        /// </summary>
        public string ToggleDetailTooltip
        {
            get
            {
                if (ImagingTab.IsActive)
                {
                    if (IsDetailShown)
                    {
                        return Resources.ObjectInspector_Imaging_CloseImageViewer;
                    }
                    return Resources.ObjectInspector_Imaging_OpenImageViewer;
                }
                if (LevelTab.IsActive)
                {
                    if (IsDetailShown)
                    {
                        return Resources.ObjectInspector_Processing_Level_CloseChartView;
                    }
                    return Resources.ObjectInspector_Processing_Level_ShowChartView;
                }
                if (GNSSTab.IsActive)
                {
                    if (gnssTabViewModel.IntervalsGrid.IsActive)
                    {
                        if (IsDetailShown)
                        {
                            return Resources.ObjectInspector_GNSS_CloseSuggestedBaselines;
                        }
                        return Resources.ObjectInspector_GNSS_OpenSuggestedBaselines;
                    }
                    if (gnssTabViewModel.GNSSProcessingResultsGrid.IsActive)
                    {
                        if (IsDetailShown)
                        {
                            return Resources.ObjectInspectorViewModel_GNSS_CloseResultsView;
                        }
                        return Resources.ObjectInspectorViewModel_GNSS_OpenResultsView;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The GNSS intervals grid gets its own open and close texts; every other case falls back
        /// to the imaging thumbnail and detail texts, chosen by AreDetailShown.
        /// </summary>
        public string TooglePreviewToolTip
        {
            get
            {
                if (GNSSTab.IsActive && gnssTabViewModel.IntervalsGrid.IsActive)
                {
                    if (IsPreviewShown)
                    {
                        return Resources.ObjectInspectorViewModel_GNSS_CloseIntervalView;
                    }
                    return Resources.ObjectInspectorViewModel_GNSS_OpenIntervalView;
                }
                if (AreDetailShown)
                {
                    return Resources.ObjectInspector_Imaging_ShowThumbnails;
                }
                return Resources.ObjectInspector_Imaging_ShowDetails;
            }
        }

        public TabViewModelBase TPSTab
        {
            get
            {
                return tpsTabViewModel;
            }
        }

        /// <summary>
        /// True only when the features tab is active, has an active root, and that root's
        /// NavigationPath contains the coordinate-system-manager path resource;
        /// ShowCoordinateSystemManager exposes it.
        /// </summary>
        private bool IsCoordinateSystemTab
        {
            get
            {
                if(ActiveItem != null)
                {
                    if(ActiveItem == mainTabViewModel)
                    {
                        if(ActiveItem.ActiveItem != null)
                        {
                            return ActiveItem.ActiveItem.Root.NavigationPath.Contains(Resources.CoordinateSystemManagerViewModel_NavigationPath);
                        }    
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Clears the shared search box after each switch, so filter text typed for one tab is not
        /// applied to the next.
        /// </summary>
        public override void ActivateItem(TabViewModelBase item)
        {
            base.ActivateItem(item);
            FilterBySearchTextBoxBehavior.ClearSearchTextBox("ObjectInspectorSearchTextBox");
        }

        /// <summary>
        /// Does nothing without an active root. It still refreshes when the current item has no
        /// detail, so the guards and tooltips re-read the new state. Caliburn's Refresh raises
        /// change notification for every property.
        /// </summary>
        public void ToggleDetail()
        {
            RootContainerViewModel currentRoot = this.GetCurrentRoot();
            if (currentRoot == null)
            {
                return;
            }
            IContainsDetail detail = currentRoot.CurrentItem as IContainsDetail;
            if (detail == null)
            {
                Refresh();
            }
            else
            {
                detail.ShowDetail = !detail.ShowDetail;
                Refresh();
            }
        }

        /// <summary>
        /// Flips ShowPreview on the current item. When the imaging, level or GNSS tab is active,
        /// the new value is written to that tab's settings cache if it differs.
        /// EnsureShowPreviewConsistency later uses the cache to give newly selected items the same
        /// preview state. Items with more than one data template also advance to the next template,
        /// and the root is forced to reload it.
        /// </summary>
        public void TogglePreview()
        {
            RootContainerViewModel currentRoot = this.GetCurrentRoot();
            if (currentRoot == null)
            {
                return;
            }
            NodeViewModel node = currentRoot.CurrentItem;
            IContainsDetail detail = node as IContainsDetail;
            if (detail != null)
            {
                detail.ShowPreview = !detail.ShowPreview;
                if (object.Equals(base.ActiveItem, imagingTabViewModel) && detail.ShowPreview != ImagingViewSettingsCache.Instance.ShowPreview)
                {
                    ImagingViewSettingsCache.Instance.ShowPreview = detail.ShowPreview;
                }
                else if (object.Equals(base.ActiveItem, levelTabViewModel) && detail.ShowPreview != LevelViewSettingsCache.Instance.ShowPreview)
                {
                    LevelViewSettingsCache.Instance.ShowPreview = detail.ShowPreview;
                }
                else if (object.Equals(base.ActiveItem, gnssTabViewModel) && detail.ShowPreview != GNSSProcessingResultViewSettingsCache.Instance.ShowPreview)
                {
                    GNSSProcessingResultViewSettingsCache.Instance.ShowPreview = detail.ShowPreview;
                }
                if (node.DataTemplateCount > 1)
                {
                    node.MoveToNextDataTemplate();
                    currentRoot.ForceLoadTemplate();
                }
            }
            base.Refresh();
        }

        /// <summary>
        /// Looks for the GNSS tab root whose identity matches the message's TabId. When none
        /// matches, the message is ignored. Otherwise the selection is deferred onto the UI thread,
        /// because the message may arrive on another thread.
        /// </summary>
        void IHandle<SelectObjectInspectorTabEventArgs>.Handle(SelectObjectInspectorTabEventArgs message)
        {
            RootContainerViewModel tabToSelect = GNSSTab.Items.FirstOrDefault(tab => tab.Root.IsIdentical(message.TabId));
            if (tabToSelect != null)
            {
                Execute.DeferOnUIThread(() => SelectGNSSTab(tabToSelect));
            }
        }

        /// <summary>
        /// Subscribes to the newly active project's aggregator so messages published there, such as
        /// tab-selection requests, reach Handle. Passing an empty name notifies all properties.
        /// </summary>
        void IWeakEventListener<ProjectActivatedEventArgs>.Listen(object sender, ProjectActivatedEventArgs message)
        {
            message.Project.EventAggregator.Subscribe(this);
            FilterBySearchTextBoxBehavior.ClearSearchTextBox("ObjectInspectorSearchTextBox");
            IsActiveProject = true;
            this.DeferNotifyOfPropertyChange(string.Empty);
        }

        /// <summary>
        /// Each root container in every tab is sent back to its root through a deferred call. The
        /// foreach variable is per-iteration in C#, so each queued lambda captures its own
        /// container.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            message.Project.EventAggregator.Unsubscribe(this);
            foreach (TabViewModelBase tab in Items)
            {
                foreach (RootContainerViewModel rootContainerViewModel in tab.Items)
                {
                    Execute.DeferOnUIThread(() => rootContainerViewModel.JumpToRoot());
                }
            }
            FilterBySearchTextBoxBehavior.ClearSearchTextBox("ObjectInspectorSearchTextBox");
            IsActiveProject = false;
            this.DeferNotifyOfPropertyChange(string.Empty);
        }

        /// <summary>
        /// Raises IsDetailShown after every tab switch, because the flag depends on which tab is
        /// active.
        /// </summary>
        protected override void ChangeActiveItem(TabViewModelBase newItem, bool closePrevious)
        {
            base.ChangeActiveItem(newItem, closePrevious);
            this.NotifyOfPropertyChange("IsDetailShown");
        }

        /// <summary>
        /// The tab view models are created only when Items is empty, so reactivation reuses them.
        /// The subscriptions are renewed on every activation and paired with UnsubscribeAllEvents
        /// in OnDeactivate.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            if (this.Items.Count == 0)
            {
                this.mainTabViewModel = new FeaturesTabViewModel(new FeatureTreeBuilder());
                this.tpsTabViewModel = new TPSTabViewModel(new TPSTreeBuilder());
                this.levelTabViewModel = new LevelTabViewModel(new LevelTreeBuilder());
                this.imagingTabViewModel = new ImagingTabViewModel(new ImagingTreeBuilder());
                this.InfrastructureTab = new InfrastructureTabViewModel(new InfrastructureTreeBuilder());
                GNSSTabViewModel gnssTabViewModel = new GNSSTabViewModel(new GNSSTreeBuilder());
                // The GNSS tab gets this conductor as its Parent before it is added to Items.
                gnssTabViewModel.Parent = this;
                this.gnssTabViewModel = gnssTabViewModel;
                this.adjustmentTabViewModel = new AdjustmentTabViewModel(new AdjustmentTreeBuilder());
                this.codingTabViewModel = new CodingTabViewModel(new CodingTreeBuilder());

                // This order fixes the SelectedTabIndex values: features 0, TPS 1, GNSS 2, level
                // 3, imaging 4, infrastructure 5, adjustment 6, coding 7.
                this.Items.AddRange(
                    new TabViewModelBase[]
                    {
                        this.mainTabViewModel, 
                        this.tpsTabViewModel, 
                        this.gnssTabViewModel, 
                        this.levelTabViewModel, 
                        this.imagingTabViewModel, 
                        this.InfrastructureTab, 
                        this.adjustmentTabViewModel,
                        this.codingTabViewModel
                    });
                // Set through base.ActiveItem rather than the ActivateItem override, so the search
                // box is not cleared at this point.
                base.ActiveItem = mainTabViewModel;
            }
            this.SubscribeAllEvents();
        }

        /// <summary>
        /// Handlers are removed before the base deactivation runs.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            this.UnsubscribeAllEvents();
            base.OnDeactivate(close);
        }

        /// <summary>
        /// Handles AutomationRelay's request by sending the active tab's active root back to its
        /// root; both active items must be non-null.
        /// </summary>
        private void AutomationRelayOnSetToRootRequested(object sender, EventArgs eventArgs)
        {
            base.ActiveItem.ActiveItem.JumpToRoot();
        }

        /// <summary>
        /// Only the imaging, level and GNSS tabs have a settings cache. When the current item's
        /// ShowPreview differs from that cache, a UI-thread task copies the cache value in,
        /// advances the data template and forces the root to reload, which mirrors TogglePreview.
        /// When the values match, nothing is queued.
        /// </summary>
        private void EnsureShowPreviewConsistency()
        {
            RootContainerViewModel root = this.GetCurrentRoot();
            if (root == null)
            {
                return;
            }
            NodeViewModel rci = root.CurrentItem;
            IContainsDetail cd = rci as IContainsDetail;
            if (cd == null)
            {
                return;
            }
            if (object.Equals(base.ActiveItem, imagingTabViewModel) && cd.ShowPreview != ImagingViewSettingsCache.Instance.ShowPreview)
            {
                Execute.OnUIThreadAsync(delegate
                {
                    cd.ShowPreview = ImagingViewSettingsCache.Instance.ShowPreview;
                    rci.MoveToNextDataTemplate();
                    root.ForceLoadTemplate();
                });
            }
            else if (object.Equals(base.ActiveItem, levelTabViewModel) && cd.ShowPreview != LevelViewSettingsCache.Instance.ShowPreview)
            {
                Execute.OnUIThreadAsync(delegate
                {
                    cd.ShowPreview = LevelViewSettingsCache.Instance.ShowPreview;
                    rci.MoveToNextDataTemplate();
                    root.ForceLoadTemplate();
                });
            }
            else if (object.Equals(base.ActiveItem, gnssTabViewModel) && cd.ShowPreview != GNSSProcessingResultViewSettingsCache.Instance.ShowPreview)
            {
                Execute.OnUIThreadAsync(delegate
                {
                    cd.ShowPreview = GNSSProcessingResultViewSettingsCache.Instance.ShowPreview;
                    rci.MoveToNextDataTemplate();
                    root.ForceLoadTemplate();
                });
            }
        }

        /// <summary>
        /// Returns null when no tab is active or the active tab has no active root; every detail
        /// and preview member goes through this.
        /// </summary>
        private RootContainerViewModel GetCurrentRoot()
        {
            TabViewModelBase activeItem = base.ActiveItem;
            return activeItem?.ActiveItem;
        }

        /// <summary>
        /// Posted at ApplicationIdle priority. When there is no active root or its tree is still
        /// updating, a pool thread waits 250 ms and calls this method again, which posts another
        /// attempt.
        /// </summary>
        private void GoToYoungestItemInTree()
        {
            Execute.BeginOnUIThread(() =>
            {
                RootContainerViewModel currentActiveRoot = this.ActiveItem.ActiveItem;
                if (currentActiveRoot == null || currentActiveRoot.TreeUpdateInProgress)
                {
                    Task.Run(() =>
                    {
                        System.Threading.Thread.Sleep(250);
                        GoToYoungestItemInTree();
                    });
                }
                // When the root exists but is updating, a retry is queued above and the selection
                // below still runs now.
                if (currentActiveRoot != null)
                {
                    NodeViewModel rootNode = currentActiveRoot.Root;
                    if (rootNode != null)
                    {
                        IEnumerable<NodeViewModel> children = rootNode.Descendants();
                        if (children != null)
                        {
                            // Chooses the descendant with the latest ValueViewModel.DateTime.
                            // OrderByDescending is stable, so among equal times the first one in
                            // Descendants order wins. Setting CurrentPath navigates the root to
                            // that node.
                            NodeViewModel newestNode = children.OrderByDescending(n => n.ValueViewModel.DateTime).FirstOrDefault();
                            if(newestNode != null)
                            {
                                currentActiveRoot.CurrentPath = newestNode.CompleteNavigationPath;
                            }
                        }
                    }
                }
            }, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// On any change of the watched tab, the root handler is moved to the tab's current active
        /// root, so a newly activated root is followed.
        /// </summary>
        private void OnActiveItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.watchedRoot != null)
            {
                // The handler is removed from watchedRoot, the root it was attached to, even when
                // that root is no longer the tab's active item.
                this.watchedRoot.PropertyChanged -= new PropertyChangedEventHandler(this.OnActiveItemRootPropertyChanged);
            }
            if (this.watchedItem.ActiveItem != null)
            {
                this.watchedItem.ActiveItem.PropertyChanged += new PropertyChangedEventHandler(this.OnActiveItemRootPropertyChanged);
            }
            this.watchedRoot = this.watchedItem.ActiveItem;
            // An empty property name means all properties changed, so it is treated like a
            // DataTemplate change.
            if (string.Equals(e.PropertyName, "DataTemplate") || string.IsNullOrEmpty(e.PropertyName))
            {
                this.EnsureShowPreviewConsistency();
                this.Refresh();
            }
        }

        /// <summary>
        /// Only a CurrentItem change, or a change of all properties, on the watched root starts the
        /// preview sync and refresh; other properties are ignored.
        /// </summary>
        private void OnActiveItemRootPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "CurrentItem"))
            {
                this.EnsureShowPreviewConsistency();
                this.Refresh();
            }
            else if (string.IsNullOrEmpty(e.PropertyName))
            {
                this.EnsureShowPreviewConsistency();
                this.Refresh();
            }
        }

        /// <summary>
        /// On a DataTemplate change, the tab handler is moved from the previously watched tab to
        /// the current one. It is removed first so no tab holds the handler twice.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "DataTemplate"))
            {
                if (this.watchedItem != null)
                {
                    this.watchedItem.PropertyChanged -= new PropertyChangedEventHandler(this.OnActiveItemPropertyChanged);
                }
                base.ActiveItem.PropertyChanged += new PropertyChangedEventHandler(this.OnActiveItemPropertyChanged);
                this.watchedItem = base.ActiveItem;
                this.EnsureShowPreviewConsistency();
                this.Refresh();
            }
        }

        /// <summary>
        /// Each level is activated only when it is not already active. Going through ActivateItem
        /// also clears the search box.
        /// </summary>
        private void SelectGNSSTab(RootContainerViewModel tabToSelect)
        {
            if (base.ActiveItem != this.GNSSTab)
            {
                this.ActivateItem(this.GNSSTab);
            }
            if (this.GNSSTab.ActiveItem != tabToSelect)
            {
                this.GNSSTab.ActivateItem(tabToSelect);
            }
        }

        /// <summary>
        /// Throws ActiveSessionRequiredException when there is no session. It subscribes to the
        /// application aggregator and the project manager's aggregator, and to the active project's
        /// aggregator only when a project is open.
        /// </summary>
        private void SubscribeAllEvents()
        {
            if (this.activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }
            this.eventAggregator.Subscribe(this);
            this.activeSession.ProjectManager.EventAggregator.Subscribe(this);
            var projectCatalog = this.activeSession.ProjectManager.ActiveProject;
            if (projectCatalog != null)
            {
                projectCatalog.EventAggregator.Subscribe(this);
            }
            // A static event keeps a reference to this view model until the handler is removed in
            // UnsubscribeAllEvents.
            AutomationRelay.SetToRootRequested += new EventHandler(this.AutomationRelayOnSetToRootRequested);
        }

        /// <summary>
        /// Returns without removing anything when the session is null or disposed. The active
        /// project's aggregator is not touched here; the project-deactivated listener unsubscribes
        /// from that one.
        /// </summary>
        private void UnsubscribeAllEvents()
        {
            if (this.activeSession == null)
            {
                return;
            }
            if (this.activeSession.IsDisposed)
            {
                return;
            }
            this.eventAggregator.Unsubscribe(this);
            this.activeSession.ProjectManager.EventAggregator.Unsubscribe(this);
            AutomationRelay.SetToRootRequested -= this.AutomationRelayOnSetToRootRequested;
        }
    }
}
