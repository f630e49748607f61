using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

using NLog;

using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    /// <summary>
    /// Base view model for a side panel that lists design items as a tree and mirrors the shared 3D
    /// view's selection. It subscribes to project, model and settings events; derived panels supply
    /// the nodes, the view settings and the concrete edit commands.
    /// </summary>
    public abstract class InfrastructureWindowViewModel : Screen,
                                                          IContainsDetail,
                                                          IHandle<ProjectPostActivatedEventArgs>,
                                                          IHandle<ProjectDeactivatingEventArgs>,
                                                          IHandle<ModelChangedEventArgs>,
                                                          IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>,
                                                          IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>
    {
        protected static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly IEventAggregator eventAggregator;
        private bool isSelected;
        private NodeViewModel<IBaseViewModel> nodeViewModel;
        private readonly ICommand escPressedCommand;
        private int selectedIndex;
        private NodeViewModel selectedItem;
        private readonly BindableCollection<NodeViewModel> selectedItems;
        private string searchText;
        private IGraphicsControlHost controlHost;
        private bool isSelectionIgnored;
        private readonly InfrastructureManagerContext infrastructureManagerContext;

        /// <summary>
        /// The context is required: its event aggregator is subscribed immediately, so a null would
        /// fail later. The SelectedItems collection is created before the null check and is never
        /// null afterwards.
        /// </summary>
        internal InfrastructureWindowViewModel(InfrastructureManagerContext infrastructureManagerContext)
        {
            this.selectedItems = new BindableCollection<NodeViewModel>();

            if (infrastructureManagerContext == null)
            {
                throw new ArgumentNullException("infrastructureManagerContext");
            }

            this.infrastructureManagerContext = infrastructureManagerContext;

            this.InfrastructureManagerContext.EventAggregator.Subscribe(this);
            this.ClearSelectionCommand = new DelegateCommand(obj => this.ClearSelection());
            // The ESC command publishes through the global aggregator from the service provider,
            // not the context's aggregator.
            this.eventAggregator = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value;

            this.escPressedCommand = new DelegateCommand(this.EscPressed);
        }

        public abstract string DefaultDisplayName { get; }

        public abstract string ImageKey { get; }

        public ICommand ClearSelectionCommand { get; private set; }

        public bool IsLicenseAvailable => this.InfrastructureManagerContext.IsLicenseAvailable;

        protected internal virtual bool CanDelete => false;

        protected internal virtual bool CanRedo => false;

        public bool CanShowEditInfrastructureAddNewItem => this.CanEditInfrastructureAddNewItem();

        protected internal virtual bool CanReload => this.HasItems();

        protected internal virtual bool CanUndo => false;

        public INodeViewModelCollectionView ChildrenView => this.NodeViewModel?.Children?.ChildrenView;

        public bool ContainsDetails => true;

        public virtual INodeViewModelCollectionView CurrentView => null;

        public ICommand EscPressedCommand => this.escPressedCommand;

        public IInfrastructureSettings InfrastructureSettings => this.InfrastructureManagerContext.InfrastructureSettings;

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
                this.NotifyOfPropertyChange("IsSelected");
                // The hook runs on every assignment, even when the value is unchanged.
                this.OnIsSelecteChanged();
            }
        }

        public string ModifiedStationLabel => this.InfrastructureSettings.StationLabel(this, "ModifiedStationLabel");

        public NodeViewModel<IBaseViewModel> NodeViewModel
        {
            get
            {
                return this.nodeViewModel;
            }
            set
            {
                if (object.Equals(this.nodeViewModel, value))
                {
                    return;
                }

                this.nodeViewModel = value;
                this.NotifyOfPropertyChange("NodeViewModel");
            }
        }

        public ProjectDocumentContext ProjectDocumentContext => this.InfrastructureManagerContext?.ProjectDocumentContext;

        /// <summary>
        /// Zero height hides the detail row when the detail is off. A stored height of about 100 is
        /// treated as "fill the rest", giving 1*. Any other value is used as a fixed pixel height,
        /// for example 250 gives 250 px.
        /// </summary>
        public GridLength RowHeight
        {
            get
            {
                if (!this.ShowDetail)
                {
                    return new GridLength(0);
                }

                if (MathPrecision.AlmostEqual(100.0, this.ViewSettingsCache.RowHeight))
                {
                    return new GridLength(1, GridUnitType.Star);
                }

                return new GridLength(this.ViewSettingsCache.RowHeight);
            }
            // A star value is stored as 100, which the getter reads back as "fill the rest".
            set
            {
                double height = value.IsStar ? 100.0 : value.Value;
                if (MathPrecision.AlmostEqual(this.ViewSettingsCache.RowHeight, height))
                {
                    return;
                }

                this.ViewSettingsCache.RowHeight = height;
                this.NotifyOfPropertyChange("RowHeight");
            }
        }

        public abstract ViewSettingsCache ViewSettingsCache { get; }

        /// <summary>
        /// Changes to SearchText raise no notification, so bindings only read it when they refresh.
        /// </summary>
        public string SearchText
        {
            get
            {
                return this.searchText;
            }
            set
            {
                this.searchText = value;
            }
        }

        public virtual string SearchTextKey => "FILTER_LIB_STATION_POINTS";

        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                if (object.Equals(this.selectedIndex, value))
                {
                    return;
                }

                this.selectedIndex = value;
                this.NotifyOfPropertyChange("SelectedIndex");
                this.OnSelectedIndexChanged();
            }
        }

        public NodeViewModel SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
            // Setting a non-null item raises IsSelectionIgnored, so the selection change that this
            // update causes in the shared view does not come back and override it. Setting null
            // leaves the flag unchanged.
            set
            {
                if (object.Equals(this.selectedItem, value))
                {
                    return;
                }

                this.selectedItem = value;
                if (this.selectedItem != null)
                {
                    this.IsSelectionIgnored = true;
                }

                this.NotifyOfPropertyChange("SelectedItem");
            }
        }

        public BindableCollection<NodeViewModel> SelectedItems => this.selectedItems;

        public bool ShowDetail
        {
            get
            {
                return this.ViewSettingsCache.ShowDetail;
            }
            // RowHeight and ShowDetailTooltip both depend on ShowDetail, so they are re-notified
            // here. This value is held in ViewSettingsCache, not in a field.
            set
            {
                if (this.ViewSettingsCache.ShowDetail == value)
                {
                    return;
                }

                this.ViewSettingsCache.ShowDetail = value;
                this.NotifyOfPropertyChange("ShowDetail");
                this.NotifyOfPropertyChange("ShowDetailTooltip");
                this.NotifyOfPropertyChange("RowHeight");
                this.OnShowDetailChanged();
            }
        }

        public string ShowDetailTooltip
        {
            get
            {
                if (this.ShowDetail)
                {
                    return Properties.Resources.ToolTip_HideGrid;
                }

                return Properties.Resources.ToolTip_ShowGrid;
            }
        }

        public IUnitSettings UnitSettings => this.InfrastructureManagerContext.UnitSettings;

        protected internal IGraphicsControlHost ControlHost
        {
            get
            {
                return this.controlHost;
            }
            set
            {
                this.controlHost = value;
            }
        }

        protected internal bool IsSelectionIgnored
        {
            get
            {
                return this.isSelectionIgnored;
            }
            set
            {
                this.isSelectionIgnored = value;
            }
        }

        protected InfrastructureDataMediator InfrastructureDataMediator => this.InfrastructureManagerContext.InfrastructureDataMediator;

        protected InfrastructureDataProducer InfrastructureDataProducer => this.InfrastructureManagerContext.InfrastructureDataProducer;

        protected InfrastructureManagerContext InfrastructureManagerContext => this.infrastructureManagerContext;

        /// <summary>
        /// Adding a new row in the grid is replaced by the panel's own add logic. Cancelling the
        /// event stops the grid from inserting its default empty row. The context is then told that
        /// the data changed.
        /// </summary>
        public void OnAddingNewDataItem(EventArgs args)
        {
#if OTHER_DOMAIN_VERSION
            GridViewAddingNewEventArgs gridViewAddingNewEventArgs = args as GridViewAddingNewEventArgs;
            if (gridViewAddingNewEventArgs == null)
            {
                return;
            }
#endif

            this.EditInfrastructureAddNewItem();
#if OTHER_DOMAIN_VERSION
            gridViewAddingNewEventArgs.Cancel = true;
#endif
            this.InfrastructureManagerContext.RaiseUpdatedEvent();
        }

        /// <summary>
        /// Grid selection handler. When rows were added, the next shared selection change is marked
        /// as self-caused before the change is pushed to the document selection.
        /// </summary>
        public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
        {
            Telerik.Windows.Controls.SelectionChangeEventArgs selectionChangeEventArgs = routedEventArgs as Telerik.Windows.Controls.SelectionChangeEventArgs;
            if (selectionChangeEventArgs != null && selectionChangeEventArgs.AddedItems.Count > 0)
            {
                this.IsSelectionIgnored = true;
            }

            // This pushes to the document selection even when the event is not a Telerik selection
            // event. In that case the ignore flag is left untouched.
            routedEventArgs.AppendAndRemoveSelection(this.ProjectDocumentContext);
        }

        public override string ToString()
        {
            return this.DisplayName;
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            this.Update(message);
        }

        /// <summary>
        /// When a project closes, the title goes back to the default and the nodes are destroyed
        /// synchronously. IsEnabled is re-notified so that bindings read its new state.
        /// </summary>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            this.DisplayName = this.DefaultDisplayName;
            this.Clear(true, true);
            this.NotifyOfPropertyChange("IsEnabled");
        }

        /// <summary>
        /// Runs after the new project is fully active, so the trees can be built from its data.
        /// </summary>
        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            this.CreateTrees();
            this.NotifyOfPropertyChange("IsEnabled");
        }

        void IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>.Listen(object sender, ISettingsChangedEventArgs<InfrastructureSettings> message)
        {
            this.Update(message);
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(object sender, ISettingsChangedEventArgs<UnitSettings> message)
        {
            this.Update(message);
        }

        internal virtual void ActivateWith(InfrastructureParametersKind kind)
        {
            this.SelectedIndex = 0;
        }

        protected internal virtual bool CanApply()
        {
            return true;
        }

        protected internal virtual bool CanCopyCrossSectionTemplate(object o)
        {
            return false;
        }

        protected internal virtual bool CanEditInfrastructureAddAbove(object o)
        {
            return false;
        }

        protected internal virtual bool CanEditInfrastructureAddBellow(object o)
        {
            return false;
        }

        protected internal virtual bool CanEditInfrastructureMirror(object o)
        {
            return false;
        }

        protected internal virtual bool CanEditInfrastructureAddNewItem()
        {
            return false;
        }

        protected internal virtual bool CanExtractCrossSectionTemplate(object o)
        {
            return false;
        }

        protected internal virtual bool CanLinkCrossSectionPointsConnections(object o)
        {
            return false;
        }

        protected internal virtual bool CanUnlinkCrossSectionPointsConnections(object o)
        {
            return false;
        }

        protected internal virtual bool CanUpdateCrossSectionTemplate(object o)
        {
            return false;
        }

        protected internal virtual void Delete()
        {
        }

        protected internal virtual void CopyCrossSectionTemplate(object o)
        {
        }

        protected internal virtual void EditInfrastructureAddAbove(object o)
        {
        }

        protected internal virtual void EditInfrastructureAddBelow(object o)
        {
        }

        protected internal virtual void EditInfrastructureMirror(object o)
        {
        }

        protected internal virtual void EditInfrastructureAddNewItem()
        {
        }

        protected internal virtual void ExtractCrossSectionTemplate(object o)
        {
        }

        protected internal virtual void LinkCrossSectionPointsConnections(object o)
        {
        }

        protected internal virtual void Prepare()
        {
        }

        protected internal virtual void Redo()
        {
        }

        /// <summary>
        /// A full reload (true), unlike the partial reload done when the index changes. Nothing
        /// happens if no graphics host is attached.
        /// </summary>
        protected internal virtual void Reload()
        {
            IGraphicsControlHost graphicsControlHost = this.ControlHost;
            if (graphicsControlHost == null)
            {
                return;
            }

            graphicsControlHost.Reload(true);
        }

        protected internal virtual void Reset()
        {
            this.CreateTrees();
        }

        protected internal virtual void Undo()
        {
        }

        protected internal virtual void UnlinkCrossSectionPointsConnections(object o)
        {
        }

        protected internal virtual void UpdateCrossSectionTemplate(object o)
        {
        }

        protected abstract void CreateNodes();

        /// <summary>
        /// The NodeViewModel must already be set. Derived classes are expected to assign it before
        /// any activation, project event or reset reaches this method.
        /// </summary>
        protected virtual void Clear(bool destroy, bool syncUpdate)
        {
            this.NodeViewModel.Children.Clear(destroy, syncUpdate);
        }

        /// <summary>
        /// Clear keeps the existing node objects (destroy is false) before the derived class
        /// rebuilds them. Refresh then updates the views that were built from the children.
        /// </summary>
        protected virtual void CreateTrees()
        {
            this.Clear(false, false);
            this.CreateNodes();
            this.NodeViewModel.Refresh();
        }

        protected virtual bool HasItems()
        {
            return this.NodeViewModel.HasItems;
        }

        protected virtual bool IgnoreSelection(IBaseViewModel baseViewModel)
        {
            return baseViewModel == null;
        }

        /// <summary>
        /// These names must match the Can* members exactly, because the UI rebinds through the
        /// property-change notifications.
        /// </summary>
        protected virtual void NotifyOfCanExecuteChange()
        {
            this.NotifyOfPropertyChange("CanEditInfrastructureMirror");
            // The notified name keeps the "Bellow" spelling to match
            // CanEditInfrastructureAddBellow.
            this.NotifyOfPropertyChange("CanEditInfrastructureAddBellow");
            this.NotifyOfPropertyChange("CanEditInfrastructureAddAbove");
            this.NotifyOfPropertyChange("CanCopyCrossSectionTemplate");
            this.NotifyOfPropertyChange("CanEditInfrastructureAddNewItem");
            this.NotifyOfPropertyChange("CanExtractCrossSectionTemplate");
            this.NotifyOfPropertyChange("CanShowEditInfrastructureAddNewItem");
            this.NotifyOfPropertyChange("CanLinkCrossSectionPointsConnections");
            this.NotifyOfPropertyChange("CanUnlinkCrossSectionPointsConnections");
            this.NotifyOfPropertyChange("CanUpdateCrossSectionTemplate");
        }

        /// <summary>
        /// Builds the tree only if it is empty, so reactivating keeps the nodes that already exist.
        /// The subscriptions added here are paired with OnDeactivate.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            if (!this.HasItems())
            {
                this.CreateTrees();
            }

            this.SelectedItems.CollectionChanged += this.OnSelectedItemsCollectionChanged;
            this.InfrastructureManagerContext.Perspective.InfrastructureSettings.EventAggregator.Subscribe(this);
            this.InfrastructureManagerContext.ProjectDocumentContext.UnitSettings.EventAggregator.Subscribe(this);
            this.ProjectDocumentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;
            this.NotifyOfPropertyChange("ShowDetail");
        }

        /// <summary>
        /// The shared selection handler is detached on every deactivation, because it is
        /// re-attached on each activation. The other subscriptions are only removed when the panel
        /// closes.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            this.ProjectDocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;

            // On a plain deactivation the SelectedItems handler stays attached, yet OnActivate
            // adds it again. Each activate and deactivate cycle without a close therefore adds
            // another handler.
            if (!close)
            {
                return;
            }

            this.SelectedItems.CollectionChanged -= this.OnSelectedItemsCollectionChanged;
            this.InfrastructureManagerContext.Perspective.InfrastructureSettings.EventAggregator.Unsubscribe(this);
            this.InfrastructureManagerContext.ProjectDocumentContext.UnitSettings.EventAggregator.Unsubscribe(this);
        }

        protected virtual void OnIsSelecteChanged()
        {
        }

        /// <summary>
        /// Switching the index reloads the graphics without a full reload (false) and refreshes
        /// every Can* state that depends on the current view.
        /// </summary>
        protected virtual void OnSelectedIndexChanged()
        {
            IGraphicsControlHost graphicsControlHost = this.ControlHost;
            if (graphicsControlHost != null)
            {
                graphicsControlHost.Reload(false);
            }

            this.NotifyOfCanExecuteChange();
        }

        protected virtual void OnSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("SelectedItems");
            this.NotifyOfPropertyChange("CanDelete");
        }
        /// <summary>
        /// Runs when the shared selection changes. It moves this panel's SelectedItem to the first
        /// visible domain node whose ERef equals the first selected object's reference. Only the
        /// first selected object is matched, and nodes that are already selected are skipped.
        /// </summary>
        protected virtual void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var currentPerspective = this.ProjectDocumentContext.Perspective;
            if (currentPerspective == null || currentPerspective.IsDisposed)
            {
                return;
            }

            // The flag is consumed on the first selection change after the panel set it. That
            // stops a selection this panel just made from echoing back and reselecting the node.
            // If it is set but no selection change follows, the next outside change is dropped
            // once.
            if (this.IsSelectionIgnored)
            {
                this.IsSelectionIgnored = false;
                return;
            }

            if (this.CurrentView == null)
            {
                return;
            }

            // An empty or null selection leaves SelectedItem as it is. A first entry that is null,
            // or that has no object reference, clears it below.
            if (e.SelectedItems == null || e.SelectedItems.Count == 0)
            {
                return;
            }

            SelectedItem selectedItem = e.SelectedItems.FirstOrDefault();
            if (selectedItem == null)
            {
                this.SelectedItem = null;
                return;
            }

            IObjectReference eRef = selectedItem.ObjectReference;
            if (eRef == null)
            {
                this.SelectedItem = null;
                return;
            }

            foreach (NodeViewModel child in this.CurrentView.Where(child => child.ValueViewModel is DomainItemViewModel))
            {
                if (child.IsSelected)
                {
                    continue;
                }

                var child2 = (DomainItemViewModel)child.ValueViewModel;
                // IgnoreSelection lets derived panels exclude nodes from matching. The base
                // version only excludes null view models.
                if (this.IgnoreSelection(child2))
                {
                    continue;
                }

                if (!object.Equals(child2.ERef, eRef))
                {
                    continue;
                }

                this.SelectedItem = child;
                break;
            }
        }
        protected virtual void OnShowDetailChanged()
        {
        }

        /// <summary>
        /// Clears the shared selection first, then marks the node as selected. The SelectedItem
        /// setter sets the ignore flag, so the resulting selection change does not reselect a node.
        /// </summary>
        protected virtual void Select(NodeViewModel nodeviewModel)
        {
            if (nodeviewModel == null)
            {
                return;
            }

            var currentPerspective = this.ProjectDocumentContext?.Perspective;
            if (currentPerspective == null || currentPerspective.IsDisposed)
            {
                return;
            }

            if (this.ProjectDocumentContext.SelectionManager == null)
            {
                return;
            }

            this.ProjectDocumentContext.SelectionManager.ClearSelection();
            this.SelectedItem = nodeviewModel;
        }

        /// <summary>
        /// Publishes the object to the shared selection with this panel as the source.
        /// </summary>
        protected virtual void Select(IObjectProvider domainObjectProvider)
        {
            if (domainObjectProvider == null)
            {
                return;
            }

            this.InfrastructureManagerContext.ProjectDocumentContext.SelectionManager.Select(this, new SelectedItem(domainObjectProvider));
        }

        protected virtual void Update(ISettingsChangedEventArgs<InfrastructureSettings> message) => this.NotifyOfPropertyChange("InfrastructureSettings");
        protected virtual void Update(ISettingsChangedEventArgs<UnitSettings> message) => this.NotifyOfPropertyChange("UnitSettings");

        /// <summary>
        /// Model edits are ignored when there is no perspective or it is being disposed. This
        /// avoids updating shapes of a view that is going away.
        /// </summary>
        protected virtual void Update(ModelChangedEventArgs modelChangedEventArgs)
        {
            if (this.InfrastructureManagerContext == null)
            {
                return;
            }

            if (this.InfrastructureManagerContext.Perspective == null)
            {
                return;
            }

            if (this.InfrastructureManagerContext.Perspective.IsDisposed)
            {
                return;
            }

            this.ControlHost?.ShapeManager.UpdateModelChanged(modelChangedEventArgs);
            this.NotifyOfPropertyChange("CanShowEditInfrastructureAddNewItem");
        }
        private void ClearSelection()
        {
            ProjectDocumentContext projectDocumentContext = this.ProjectDocumentContext;
            if (projectDocumentContext == null)
            {
                return;
            }

            IViewModelSelectionManager selectionManager = projectDocumentContext.SelectionManager;
            if (selectionManager == null)
            {
                return;
            }

            selectionManager.ClearSelection();
        }
        private void EscPressed(object obj)
        {
            this.eventAggregator.Publish(new EscPressedEventArgs());
        }
    }
}
