using ITabItemViewModel = Alrinor.Sprout.ComponentModel.ViewModels.ITabItemViewModel;
using System;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    /// <summary>
    /// The coordinate system manager base tab view model.
    /// </summary>
    public abstract class CoordinateSystemManagerBaseTabViewModel : Screen, ITabItemViewModel, IHandle<GlobalCatalogChangedEventArgs>, IHandle<ModelChangedEventArgs>
    {
        internal CoordinateSystemManagerBaseTabViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
        {
            this.coordinateSystemManagerContext = coordinateSystemManagerContext ?? throw new ArgumentNullException(nameof(coordinateSystemManagerContext));
            this.navigationTreeItems = new BindableCollection<NodeViewModel<IBaseViewModel>>();
        }

        /// <summary>
        /// Selection back interaction problem.
        /// </summary>
        private bool ignoreSelection;

        /// <summary>
        /// The clear selection command.
        /// </summary>
        private DelegateCommand clearSelectionCommand;

        /// <summary>
        /// The delete command.
        /// </summary>
        private System.Windows.Input.ICommand deleteCommand;

        /// <summary>
        /// The selected index.
        /// </summary>
        private int selectedIndex;

        /// <summary>
        /// The selected item.
        /// </summary>
        private NodeViewModel selectedItem;

        /// <summary>
        /// The selected tree item.
        /// </summary>
        private NodeViewModel<IBaseViewModel> selectedTreeItem;
        private readonly BindableCollection<NodeViewModel<IBaseViewModel>> navigationTreeItems;
        private readonly CoordinateSystemManagerContext coordinateSystemManagerContext;

        public DelegateCommand ClearSelectionCommand { get => clearSelectionCommand; private set => clearSelectionCommand = value; }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        public System.Windows.Input.ICommand DeleteCommand { get => deleteCommand; private set => deleteCommand = value; }

        /// <summary>
        /// Gets the Document context.
        /// </summary>
        public IDocumentContext DocumentContext { get { return CoordinateSystemManagerContext?.DocumentContext; } }

        /// <summary>
        /// Gets a value indicating whether this instance is editable.
        /// </summary>
        public bool IsEditable { get { return false; } }

        /// <summary>
        /// Is license available.
        /// </summary>
        public bool IsLicenseAvailable { get { return CoordinateSystemManager.IsLicenseAvailable; } }

        /// <summary>
        /// Gets the navigation tree items.
        /// </summary>
        public BindableCollection<NodeViewModel<IBaseViewModel>> NavigationTreeItems { get => navigationTreeItems; }

        /// <summary>
        /// Gets the navigation tree visibility.
        /// </summary>
        public Visibility NavigationTreeVisibility
        {
            get
            {
                // With zero or one navigation node there is nothing to choose between, so the tree
                // is hidden.
                if (NavigationTreeItems.Count <= 1)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets or sets the selected index.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }

            set
            {
                if (value == selectedIndex)
                {
                    return;
                }

                selectedIndex = value;
                NotifyOfPropertyChange(nameof(SelectedIndex));
            }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public NodeViewModel SelectedItem
        {
            get
            {
                return selectedItem;
            }

            set
            {
                if (Equals(selectedItem, value))
                {
                    return;
                }

                selectedItem = value;
                // Setting the flag here makes the next shared SelectionChanged event return early.
                // Assignments made from OnSelectionChanged clear the flag again right after.
                ignoreSelection = true;
                NotifyOfPropertyChange(nameof(SelectedItem));
            }
        }

        /// <summary>
        /// Gets or sets the selected tree item.
        /// </summary>
        public NodeViewModel<IBaseViewModel> SelectedTreeItem
        {
            get
            {
                // Lazily falls back to the first navigation node and stores it, so a read on an
                // empty tree returns null and a later read after the tree fills picks the first
                // node.
                return selectedTreeItem ?? (selectedTreeItem = NavigationTreeItems.FirstOrDefault());
            }

            set
            {
                selectedTreeItem = value;
                // The context copy is what other parts read as the current navigation node, so it
                // must be updated before listeners hear of the change.
                CoordinateSystemManagerContext.SelectedNavigationItem = selectedTreeItem;
                NotifyOfPropertyChange(nameof(SelectedTreeItem));
            }
        }

        /// <summary>
        /// Gets the unit converter parameter group id.
        /// </summary>
        public string UnitConverterParameterGroupId { get { return CoordinateSystemManagerContext?.UnitConverterParameterGroupId ?? string.Empty; } }

        /// <summary>
        /// Gets the coordinate system manager context.
        /// </summary>
        internal CoordinateSystemManagerContext CoordinateSystemManagerContext { get => coordinateSystemManagerContext; }

        /// <summary>
        /// Gets a value indicating whether [can delete].
        /// </summary>
        /// <value><c>true</c> if [can delete]; otherwise, <c>false</c>.</value>
        public virtual bool CanDelete
        {
            get
            {
                // Deletion is off by default; derived tabs that allow it override this, and
                // Delete_CanExecute reads it.
                return false;
            }
        }

        /// <summary>
        /// Create the view according to User
        /// </summary>
        public virtual void Create()
        {
            // clear data
            Clear(false, false);

            // Nodes are rebuilt after Clear(false, false), and Refresh then makes bound views
            // re-read the whole collection at once.
            CreateNodes();

            NavigationTreeItems.Refresh();
        }

        /// <summary>
        /// deletes one or several selected elements
        /// </summary>
        public void Delete()
        {
            // Deletes what the shared selection manager holds, which may be several entities, not
            // only the tree's SelectedItem.
            CoordinateSystemManager.Delete(CoordinateSystemManagerContext.SelectionManger.SelectedEntities, CoordinateSystemManagerContext.Perspective);
        }

        /// <summary>
        /// Called when [selection changed].
        /// </summary>
        /// <param name="routedEventArgs">The routed event.</param>
        public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
        {
            // Raised before the shared selection is updated so that the SelectionChanged this
            // causes is not fed back into SelectedItem.
            ignoreSelection = true;

            routedEventArgs.AppendAndRemoveSelection(DocumentContext);
        }

        /// <summary>
        /// Clears the view
        /// </summary>
        /// <param name="destroy">If set to <c>true</c> [destroy].</param>
        /// <param name="syncUpdate">If set to <c>true</c> [sync update].</param>
        public abstract void Clear(bool destroy, bool syncUpdate);

        /// <summary>
        /// Reloads the view for the given catalog changes.
        /// </summary>
        /// <param name="message">The catalog event data.</param>
        public abstract void Reload(PersistenceCatalogEventArgs message);

        /// <summary>
        /// Handles the global catalog-change specific events
        /// </summary>
        /// <param name="message">
        /// The <see cref="GlobalCatalogChangedEventArgs"/> instance containing the event data.
        /// </param>
        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            // Only documents of the coordinate-system manager react to global catalog changes;
            // other document contexts ignore them.
            if (!(this.DocumentContext is CoordinateSystemManagerDocumentContext))
            {
                return;
            }

            if (message.GlobalCatalogId != Constants.GlobalCoordinateSystemsCatalogId)
            {
                return;
            }

            // A message not flagged as a reload goes straight to the incremental Reload. A reload
            // message is also handled by Reload when it touches any known component type; only
            // when it touches none of them is the whole view rebuilt with Create.
            if (!message.Reload)
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<TransformationSet>() || message.AnyChangesOfType<Transformation>())
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<Projection>())
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<Ellipsoid>())
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<CscsModel>())
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<GeoidModel>())
            {
                Reload(message);
                return;
            }

            // Fallback full rebuild for a reload message with no recognised component changes.
            Create();
        }

        /// <summary>
        /// Handles the specific model changed events
        /// </summary>
        /// <param name="message">
        /// The <see cref="ModelChangedEventArgs"/> instance containing the event data.
        /// </param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Project model changes matter only when this manager is working on project data, not
            // a catalog.
            if (!CoordinateSystemManagerContext.IsProjectContext)
            {
                return;
            }

            // Same dispatch as the catalog handler: incremental Reload unless a reload message
            // names none of the component types.
            if (!message.Reload)
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<TransformationSet>() || message.AnyChangesOfType<Transformation>())
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<Projection>())
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<Ellipsoid>())
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<CscsModel>())
            {
                Reload(message);
                return;
            }

            if (message.AnyChangesOfType<GeoidModel>())
            {
                Reload(message);
                return;
            }

            // Full rebuild when a reload message carries none of the listed component types.
            Create();
        }

        /// <summary>
        /// Creates the nodes.
        /// </summary>
        protected abstract void CreateNodes();

        /// <summary>
        /// Getting the fitting image
        /// </summary>
        /// <param name="usage">The usage.</param>
        /// <returns>The image key.</returns>
        protected static string GetUsageImageKey(CoordinateSystemComponentUsage usage)
        {
            // Usage is a flag set, so both bits can be present together; that combination is
            // tested first and gets its own key.
            var isPredefined = usage.HasFlag(CoordinateSystemComponentUsage.Predefined);
            var isLinked = usage.HasFlag(CoordinateSystemComponentUsage.Linked);

            if (isPredefined && isLinked)
            {
                return Constants.ResourceKeys.Embedded;
            }

            if (isPredefined)
            {
                return Constants.ResourceKeys.Predefined;
            }

            if (isLinked)
            {
                return Constants.ResourceKeys.Linked;
            }

            // No Predefined and no Linked bit, for example a usage of zero, is treated as a
            // user-defined component.
            return Constants.ResourceKeys.User;
        }

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Subscriptions are added on activation and removed in OnDeactivate, so only the
            // active tab reacts to selection and data events.
            this.CoordinateSystemManagerContext.SelectionManger.SelectionChanged += this.OnSelectionChanged;

            this.CoordinateSystemManagerContext.EventAggregator.Subscribe(this);

            // Pushes the remembered node back to the shared context on every activation, because
            // another tab may have replaced it while this one was inactive. It may still be null
            // here, before the lazy getter has run.
            CoordinateSystemManagerContext.SelectedNavigationItem = selectedTreeItem;

            // Create the node lists
            Create();
        }

        /// <summary>
        /// Called when de-activating.
        /// </summary>
        /// <param name="close">Inidicates whether this instance will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            this.CoordinateSystemManagerContext.SelectionManger.SelectionChanged -= this.OnSelectionChanged;

            this.CoordinateSystemManagerContext.EventAggregator.Unsubscribe(this);

            // Only a real close destroys the nodes; a plain deactivation keeps them so switching
            // tabs back does not lose state, and OnActivate rebuilds anyway.
            if (close)
            {
                Clear(true, true);
            }

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        private void ClearSelection()
        {
            this.CoordinateSystemManagerContext?.SelectionManger?.ClearSelection();
        }

        /// <summary>
        /// The on selection changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A set flag means this change came from this tab (the tree's own selection event or a
            // SelectedItem assignment), so it is consumed here and the echo is skipped instead of
            // being mapped back onto the tree. The flag is reset on the first event it meets, so a
            // change that never raises SelectionChanged leaves it set and the next unrelated
            // change is dropped.
            if (ignoreSelection)
            {
                ignoreSelection = false;
                return;
            }

            if (this.selectedTreeItem == null)
            {
                return;
            }

            if (this.selectedTreeItem.Children == null)
            {
                return;
            }

            if (e.SelectedItems == null)
            {
                return;
            }

            // Only the first shared selected entity is mirrored; with a multi-selection the tree
            // highlights just that one.
            var selectedItem = e.SelectedItems.FirstOrDefault();
            if (selectedItem == null)
            {
                this.SelectedItem = null;
                ignoreSelection = false;
                return;
            }

            // The reference is resolved through the document's resolver; an entity that no longer
            // resolves clears the tree selection rather than leaving a stale highlight.
            var selectedModel = selectedItem.ObjectReference.TryGetObject(this.DocumentContext.Resolver);
            if (selectedModel == null)
            {
                this.SelectedItem = null;
                ignoreSelection = false;
                return;
            }

            // Only direct children of the current navigation node are searched, and only those
            // wrapping a DomainItemViewModel. If no entity matches, SelectedItem keeps its
            // previous value.
            foreach (var node in this.SelectedTreeItem.Children.ChildrenView.Where(child => child.ValueViewModel is DomainItemViewModel))
            {
                if (!Equals(((DomainItemViewModel) node.ValueViewModel).Entity, selectedModel))
                {
                    continue;
                }

                this.SelectedItem = node;
                ignoreSelection = false;
                break;
            }
        }

        private void Delete_Executed(object obj)
        {
            Delete();
        }

        private bool Delete_CanExecute(object obj)
        {
            return CanDelete;
        }

        private void ClearSelection_Executed(object obj)
        {
            ClearSelection();
        }
    }
}
