using LogManager = NLog.LogManager;
using ITabItemViewModel = Alrinor.Sprout.ComponentModel.ViewModels.ITabItemViewModel;
using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Telerik.Windows.Controls.Map;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Subclasses supply the nodes (CreateNodes), the choice between rebuild and reload
    /// (EnforceCreate, Reload) and the details toggle state.
    /// </summary>
    public abstract class GNSSManagerBaseTabViewModel : Screen, ITabItemViewModel,
        IHandle<GlobalCatalogChangedEventArgs>,
        IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Static logger shared by every tab subclass.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private bool autoExpandGroups;
        /// <summary>
        /// Set to true whenever SelectedItem changes or the view pushes a selection into the
        /// document. The next selection manager callback that finds a non-null SelectedItem then
        /// only resets the flag, so the tab does not re-resolve a selection it caused itself.
        /// </summary>
        private bool ignoreSelection;
        private IPosition mapMouseLocation;
        private DistanceUnit mapScaleUnit;
        private NodeViewModel<IBaseViewModel> nodeViewModel;
        private int selectedIndex;
        private NodeViewModel selectedItem;
        private int zoomLevel;
        private DelegateCommand clearSelectionCommand;
        private System.Windows.Input.ICommand deleteCommand;
        /// <summary>
        /// Never null after construction, because the constructor rejects null. Several members
        /// dereference it without a check.
        /// </summary>
        private readonly GNSSManagerContext gnssManagerContext;

        internal GNSSManagerBaseTabViewModel(GNSSManagerContext gnssManagerContext)
        {
            if (gnssManagerContext == null)
            {
                throw new ArgumentNullException("gnssManagerTabPageViewModel");
            }

            this.gnssManagerContext = gnssManagerContext;
            // The enabled state is re-evaluated through CanDelete, which asks the context each
            // time, so it follows the context rather than any cached flag.
            this.DeleteCommand = new DelegateCommand(obj => Delete(), obj => CanDelete);
            this.ClearSelectionCommand = new DelegateCommand(obj => ClearSelection());
        }

        public bool AutoExpandGroups
        {
            get { return this.autoExpandGroups; }
            set
            {
                this.autoExpandGroups = value;
                this.NotifyOfPropertyChange(() => this.AutoExpandGroups);
            }
        }

        public virtual bool CanDelete
        {
            get { return this.GNSSManagerContext.CanDelete(); }
        }

        public virtual bool CanShowSearchTextBox
        {
            get { return true; }
        }

        public DelegateCommand ClearSelectionCommand
        {
            get { return this.clearSelectionCommand; }
            private set { this.clearSelectionCommand = value; }
        }

        public string Copyright
        {
            get { return this.GNSSManagerContext.Copyright; }
        }

        public System.Windows.Input.ICommand DeleteCommand
        {
            get { return this.deleteCommand; }
            private set { this.deleteCommand = value; }
        }

        /// <summary>
        /// Returns null when no context is present. UnitSettings below dereferences this value
        /// without a null check.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                GNSSManagerContext gnssManagerContext = this.GNSSManagerContext;
                if (gnssManagerContext == null)
                {
                    return null;
                }

                return gnssManagerContext.DocumentContext;
            }
        }

        public virtual string ImageCheckedKey
        {
            get { return "Tab-Checked"; }
        }

        public virtual string ImageKey
        {
            get { return "Tab-Default"; }
        }

        public bool IsEditable
        {
            get { return false; }
        }

        public bool IsLicenseAvailable
        {
            get { return this.GNSSManagerContext.IsLicenseAvailable; }
        }

        public IPosition MapMouseLocation
        {
            get { return this.mapMouseLocation; }
            set
            {
                // The static Equals handles null on either side, so PropertyChanged is raised only
                // for a real change.
                if (Equals(this.mapMouseLocation, value))
                {
                    return;
                }

                this.mapMouseLocation = value;
                this.NotifyOfPropertyChange(() => this.MapMouseLocation);
            }
        }

        public DistanceUnit MapScaleUnit
        {
            get { return mapScaleUnit; }
            set
            {
                if (this.mapScaleUnit.Equals(value))
                {
                    return;
                }

                this.mapScaleUnit = value;
                this.NotifyOfPropertyChange(() => this.MapScaleUnit);
            }
        }

        public NodeViewModel<IBaseViewModel> NodeViewModel
        {
            get { return this.nodeViewModel; }
            set
            {
                if (Equals(this.nodeViewModel, value))
                {
                    return;
                }

                this.nodeViewModel = value;
                this.NotifyOfPropertyChange(() => this.NodeViewModel);
            }
        }

        public int SelectedIndex
        {
            get { return this.selectedIndex; }
            set
            {
                if (value == this.selectedIndex)
                {
                    return;
                }

                this.selectedIndex = value;
                this.NotifyOfPropertyChange(() => this.SelectedIndex);
            }
        }

        public NodeViewModel SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                if (Equals(this.selectedItem, value))
                {
                    return;
                }

                // Any real change, including a change to null, arms ignoreSelection.
                // OnSelectionChanged disarms it again right after its own SetSelectedItem call.
                this.ignoreSelection = true;
                this.selectedItem = value;
                this.NotifyOfPropertyChange(() => this.SelectedItem);
            }
        }

        public ServiceServer ServiceServer
        {
            get { return this.GNSSManagerContext.ServiceServer; }
        }

        /// <summary>
        /// The value lives in the shared context, so every tab that uses the same context sees the
        /// same flag.
        /// </summary>
        public bool ToggleServiceProvider
        {
            get
            {
                return this.GNSSManagerContext.ToggleServiceProvider;
            }
            set
            {
                if (this.GNSSManagerContext.ToggleServiceProvider == value)
                {
                    return;
                }

                this.GNSSManagerContext.ToggleServiceProvider = value;
                this.NotifyOfPropertyChange(() => this.ToggleServiceProvider);
                // ServiceServer is read from the context and depends on this flag, so its binding
                // is notified too. Refresh then re-raises change notifications for all properties.
                this.NotifyOfPropertyChange(() => this.ServiceServer);
                this.Refresh();
            }
        }

        public string UnitConverterParameterGroupId
        {
            get
            {
                // Yields an empty string when either the context or its group id is null.
                return this.GNSSManagerContext?.UnitConverterParameterGroupId ?? string.Empty;
            }
        }

        public UnitSettings UnitSettings
        {
            get
            {
                return DocumentContext.UnitSettings.Current;
            }
        }

        public int ZoomLevel
        {
            get
            {
                return this.zoomLevel;
            }
            set
            {
                // Unlike the other setters, this one notifies even when the value is unchanged.
                this.zoomLevel = value;
                this.NotifyOfPropertyChange(() => this.ZoomLevel);
            }
        }

        internal GNSSManagerContext GNSSManagerContext
        {
            get { return this.gnssManagerContext; }
        }

        public virtual void Clear(bool destroy, bool syncUpdate)
        {
            // The explicit cast requires Children to be a NodeViewModelList. A null root or null
            // Children makes the whole call do nothing.
            var nodeViewModelList = (NodeViewModelList)this.NodeViewModel?.Children;
            nodeViewModelList?.Clear(destroy, syncUpdate);
        }

        public virtual void Create()
        {
            // Clears with destroy and syncUpdate both false, lets the subclass rebuild the
            // children, then refreshes the root node.
            Clear(false, false);
            CreateNodes();
            this.NodeViewModel?.Refresh();
        }

        public void Delete()
        {
            this.GNSSManagerContext.Delete();
        }

        public virtual void Handle(GlobalCatalogChangedEventArgs message)
        {
            // Only the "Profile" catalog is handled, and only while the document context is a
            // PredefinedDocumentContext. All other catalog events are ignored.
            var element = message.GlobalCatalogId as string;
            if (element != "Profile")
            {
                return;
            }

            var reload = message.Reload;

            if (!(this.DocumentContext is PredefinedDocumentContext))
            {
                return;
            }

            CreateOrReload(reload, message);
        }

        public void OnSelectionChanged(System.Windows.RoutedEventArgs routedEventArgs)
        {
            // The flag is armed before the selection is pushed into the document, so the
            // SelectionChanged event that follows is skipped.
            this.ignoreSelection = true;
            routedEventArgs.AppendAndRemoveSelection(this.DocumentContext);
        }

        /// <summary>
        /// Does nothing by default. Tabs that support details override it.
        /// </summary>
        public virtual void ToggleDetails()
        {
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Model changes are acted on only under a ProjectPerspective. A null DocumentContext
            // or Perspective also skips the event.
            if (this.DocumentContext?.Perspective is ProjectPerspective)
            {
                var reload = message.Reload;

                CreateOrReload(reload, message);
            }
        }

        protected virtual void ClearSelection()
        {
            if (this.GNSSManagerContext != null)
            {
                ISelectionManager selectionManager = this.GNSSManagerContext.SelectionManger;
                selectionManager?.ClearSelection();
            }
        }

        /// <summary>
        /// Handlers are attached before Create runs. NodeViewModel is handed to the context as the
        /// navigation item before its children are rebuilt.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            ((ISelectionManager)this.GNSSManagerContext.SelectionManger).SelectionChanged += OnSelectionChanged;
            this.GNSSManagerContext.EventAggregator.Subscribe(this);
            this.GNSSManagerContext.SelectedNavigationItem = this.NodeViewModel;
            Create();
            this.Refresh();
        }

        protected override void OnDeactivate(bool close)
        {
            ((ISelectionManager)this.GNSSManagerContext.SelectionManger).SelectionChanged -= OnSelectionChanged;
            this.GNSSManagerContext.EventAggregator.Unsubscribe(this);
            
            // The close flag is passed as both destroy and syncUpdate. A plain deactivation
            // therefore clears exactly as Create does, while closing passes true for both.
            Clear(close, close);
            base.OnDeactivate(close);
        }

        /// <summary>
        /// The map scale unit is chosen once, from the unit settings current at initialization.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            this.UpdateScaleUnit(this.UnitSettings);
        }

        protected virtual void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.GNSSManagerContext.Perspective == null)
            {
                return;
            }

            if (this.GNSSManagerContext.Perspective.IsDisposed)
            {
                return;
            }

            // This swallows the echo of the tab's own selection. When SelectedItem is null the
            // flag is not consulted, so the event is processed normally.
            if (this.SelectedItem != null && this.ignoreSelection)
            {
                this.ignoreSelection = false;
                return;
            }

            if (this.NodeViewModel?.Children == null)
            {
                return;
            }

            if (e.SelectedItems == null)
            {
                return;
            }

            // Only the first selected item is considered. An empty selection or an item without an
            // object reference clears SelectedItem.
            var selected = e.SelectedItems.FirstOrDefault();
            if (selected?.ObjectReference == null)
            {
                this.SelectedItem = null;
                return;
            }

            // The root entity is looked up first in the perspective's resolver and then in the
            // predefined document's resolver.
            IEntity entity =
                this.GNSSManagerContext.Perspective.Resolver.FindRoot<IEntity>(
                    selected.ObjectReference) ??
                this.GNSSManagerContext.PredefinedDocumentContext.Resolver.FindRoot<IEntity>(
                    selected.ObjectReference);

            if (entity == null)
            {
                this.SelectedItem = null;
                return;
            }

            IMetadataProvider metadataProvider;
            // An entity without an IMetadataProvider leaf for this reference does not count as
            // selectable here, so SelectedItem is cleared.
            if (!selected.ObjectReference
                    .TryGetLeaf<IMetadataProvider>((Identifyable)entity, out metadataProvider))
            {
                this.SelectedItem = null;
                return;
            }

            this.SetSelectedItem(selected.ObjectReference);
            // SetSelectedItem re-armed the flag when it changed SelectedItem. Resetting it here
            // keeps the next external selection from being swallowed.
            this.ignoreSelection = false;
        }

        protected virtual void SetSelectedItem(IObjectReference objectReference)
        {
            // The reference must resolve in either the document resolver or the predefined
            // document resolver. Otherwise the selection is cleared.
            if (objectReference == null ||
                (objectReference.TryGetObject(this.DocumentContext.Resolver) ??
                 objectReference.TryGetObject(this.GNSSManagerContext.PredefinedDocumentContext.Resolver)) == null)
            {
                this.SelectedItem = null;
                return;
            }
            // Only the root's direct children that wrap a DomainItemViewModel are searched. The
            // first one whose ERef equals the reference wins, and no match clears the selection.
            foreach (var nodeViewModel in this.NodeViewModel.Children.ChildrenView.Where(child => child.ValueViewModel is DomainItemViewModel))
            {
                if (Equals(((DomainItemViewModel)nodeViewModel.ValueViewModel).ERef, objectReference))
                {
                    this.SelectedItem = nodeViewModel;
                    return;
                }
            }

            this.SelectedItem = null;
        }

        protected void UpdateScaleUnit(IUnitSettings unitSettings)
        {
            // Null settings fall back to meters, which ends in Kilometer.
            var distanceUnit = unitSettings != null ? unitSettings.DistanceUnit : LinearUnit.Meter;
            var toBaseMultipleUnit = distanceUnit.ToBaseMultipleUnit();

            // A distance unit whose base multiple is Foot or UsSurveyFoot gets a Mile scale bar.
            // Every other unit, for example Meter, gets Kilometer.
            switch (toBaseMultipleUnit)
            {
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                    this.MapScaleUnit = DistanceUnit.Mile;
                    return;
                default:
                    this.MapScaleUnit = DistanceUnit.Kilometer;
                    return;
            }
        }

        private void CreateOrReload(bool reload, PersistenceCatalogEventArgs persistenceCatalogEventArgs)
        {
            // Only a reload event whose subclass demands it via EnforceCreate triggers a full
            // Create. Every other case, including reload being false, goes to Reload.
            if (reload)
            {
                if (this.EnforceCreate(persistenceCatalogEventArgs))
                {
                    this.Create();
                    return;
                }

                this.Reload(persistenceCatalogEventArgs);
                return;
            }

            this.Reload(persistenceCatalogEventArgs);
        }

        /// <summary>
        /// Called by Create after the existing children have been cleared.
        /// </summary>
        protected abstract void CreateNodes();

        public abstract bool CanShowDetails { get; }

        public abstract bool ShowDetails { get; set; }

        public abstract string ShowDetailsTooltip { get; }

        /// <summary>
        /// Consulted only when the incoming event's Reload flag is true.
        /// </summary>
        protected abstract bool EnforceCreate(PersistenceCatalogEventArgs persistenceCatalogEventArgs);

        /// <summary>
        /// Receives catalog and model events that do not require a full rebuild.
        /// </summary>
        public abstract void Reload(PersistenceCatalogEventArgs message);
    }
}
