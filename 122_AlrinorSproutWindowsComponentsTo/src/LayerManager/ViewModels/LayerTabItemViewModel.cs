using ITabItemViewModel = Alrinor.Sprout.ComponentModel.ViewModels.ITabItemViewModel;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows;
// (namespace in no part) using Alrinor.Sprout.Windows.Commands;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
// (namespace in no part) using Alrinor.Sprout.Windows.Services;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Workspace.Cache;
using Telerik.Windows.Controls;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Telerik.Windows.Controls.Primitives;
using SelectionChangedEventArgs = Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
    /// <summary>
    /// Abstract layer group tab item.
    /// </summary>
    public abstract class LayerTabItemViewModel : Screen, ITabItemViewModel, IHandle<ModelChangedEventArgs>, IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs>
    {
        /// <summary>
        /// Guards the isUpdating check-and-set in CreateLayer, Delete and OnLayerPropertyChanged,
        /// so only one background create, delete or update job starts at a time.
        /// </summary>
        private readonly object syncRoot = new object();

        private bool autoExpandGroups = true;
        private bool eventAggregatorSubscribed;
        /// <summary>
        /// Set just before this tab passes its own selection to the selection manager. The
        /// manager's SelectionChanged event then comes back here once and is skipped, so
        /// SelectedItems is not changed twice.
        /// </summary>
        private bool ignoreSelection;
        private bool isGroupingEnabled;
        /// <summary>
        /// Set before a background job starts and cleared only by its save callback or an early
        /// exit. While it is true, create, delete and layer property edits are ignored.
        /// OnLayerPropertyChanged checks it, so the changes Update makes to other selected layers
        /// do not start further jobs.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// Name given to the layer CreateInternal adds. When UpdateTrees sees a new layer with this
        /// name it clears the field and opens the layer's first column for editing.
        /// </summary>
        private string? newLayerName;
        private NodeViewModel<IBaseViewModel> nodeViewModel;
        private DelegateCommand clearSelectionCommand;
        private readonly IList<string> groups = new List<string> { "Default" };
        private readonly BindableCollection<NodeViewModel<LayerGridViewModel>> selectedItems = new BindableCollection<NodeViewModel<LayerGridViewModel>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerTabItemViewModel" /> class.
        /// </summary>
        /// <param name="layerManagerContext">Context containing data for view used by
        /// <see cref="LayerManagerViewModel" />.</param>
        internal LayerTabItemViewModel(LayerManagerContext layerManagerContext)
        {
            // The null check goes first, so a null context throws before anything is built from
            // it.
            layerManagerContext = layerManagerContext ?? throw new ArgumentNullException(nameof(layerManagerContext));

            LayerManagerContext = layerManagerContext;

            ClearSelectionCommand = new DelegateCommand(_ => ClearSelection());
        }

        /// <summary>
        /// Gets the kind of the layers shown in this tab.
        /// </summary>
        /// <value>The kind of the layers.</value>
        public abstract LayerKind LayerKind { get; }

        /// <summary>
        /// Gets or sets a value indicating whether [auto expand groups].
        /// </summary>
        /// <value><c>true</c> if [auto expand groups]; otherwise, <c>false</c>.</value>
        public bool AutoExpandGroups
        {
            get => autoExpandGroups;
            set
            {
                autoExpandGroups = value;

                NotifyOfPropertyChange(nameof(AutoExpandGroups));
            }
        }

        /// <summary>
        /// Gets a value indicating whether a new layer can be created using
        /// <see cref="CreateLayer" />.
        /// </summary>
        /// <value>
        ///     <c>true</c> if a new layer can be created; otherwise, <c>false</c>.
        /// </value>
        public virtual bool CanCreateLayer => false;

        /// <summary>
        /// Gets a value indicating whether the selected items can be deleted using
        /// <see cref="Delete" />.
        /// </summary>
        /// <value>
        ///     <c>true</c> if the selected items can be deleted; otherwise, <c>false</c>.
        /// </value>
        public virtual bool CanDelete => false;

        /// <summary>
        /// Gets a value indicating whether the selected items can be forwarded to the
        /// selection manager of the <see cref="ProjectDocumentContext" />.
        /// </summary>
        /// <value>
        ///     <c>true</c> if the selected items can be forwarded to the selection manager;
        ///     otherwise, <c>false</c>.
        /// </value>
        public virtual bool CanForwardSelection => true;

        /// <summary>
        /// Gets a value indicating whether layer details can be shown using
        /// <see cref="ShowDetails" />.
        /// </summary>
        /// <value>
        ///     <c>true</c> if layer details can be shown; otherwise, <c>false</c>.
        /// </value>
        public virtual bool CanShowDetails => true;

        /// <summary>
        /// Gets the children view.
        /// </summary>
        /// <value>
        /// The children view.
        /// </value>
        public INodeViewModelCollectionView? ChildrenView => NodeViewModel?.Children?.ChildrenView;

        /// <summary>
        /// Gets the clear selection command.
        /// </summary>
        /// <value>The clear selection command.</value>
        public DelegateCommand ClearSelectionCommand
        {
            get => clearSelectionCommand;
            private set
            {
                clearSelectionCommand = value;
            }
        }

        /// <summary>
        /// Gets the delete command to delete selected items.
        /// </summary>
        public ICommand DeleteCommand => LayerManagerContext.DeleteCommand;

        /// <summary>
        /// Gets the groups.
        /// </summary>
        /// <value>The groups.</value>
        public IList<string> Groups => groups;

        /// <summary>
        /// Gets a value indicating whether the layer group is editable.
        /// </summary>
        /// <value><c>true</c> if the layer group is editable; <c>false</c> otherwise.</value>
        public virtual bool IsEditable => false;

        /// <inheritdoc />
        public bool IsLicenseAvailable => true;

        /// <summary>
        /// Gets or sets the node view model.
        /// </summary>
        /// <value>The node view model.</value>
        public NodeViewModel<IBaseViewModel> NodeViewModel
        {
            get => nodeViewModel;
            set
            {
                if (Equals(nodeViewModel, value))
                    return;
                
                nodeViewModel = value;

                NotifyOfPropertyChange(nameof(NodeViewModel));
            }
        }

        /// <summary>
        /// Gets the project document context.
        /// </summary>
        /// <value>The project document context.</value>
        public ProjectDocumentContext? ProjectDocumentContext => LayerManagerContext?.ProjectDocumentContext;

        /// <summary>
        /// Gets the selected layer items.
        /// </summary>
        /// <value>The selected layer items.</value>
        public BindableCollection<NodeViewModel<LayerGridViewModel>> SelectedItems => selectedItems;

        /// <summary>
        /// Gets or sets a value indicating whether layer details are shown.
        /// </summary>
        /// <value><c>true</c> if layer details are shown; otherwise, <c>false</c>.</value>
        public bool ShowDetails
        {
            // ShowDetails is stored in isGroupingEnabled. No other member uses that field.
            get => isGroupingEnabled;
            set
            {
                isGroupingEnabled = value;

                NotifyOfPropertyChange(nameof(ShowDetails));

                // ShowDetailsTooltip depends on ShowDetails, so both raise a change notice.
                NotifyOfPropertyChange(nameof(ShowDetailsTooltip));
            }
        }

        /// <summary>
        /// Gets the show details tooltip.
        /// </summary>
        /// <value>The show details tooltip.</value>
        public virtual string ShowDetailsTooltip => string.Empty;

        /// <summary>
        /// Layer manager context containing data for view used by <see cref="LayerManagerViewModel" />
        /// </summary>
        internal LayerManagerContext LayerManagerContext { get; }

        /// <summary>
        /// Gets an instance of a class that provides context to an item.
        /// </summary>
        /// <value>Object that provides context to an item.</value>
        private DomainItemViewModelContext? DomainItemViewModelContext => LayerManagerContext?.DomainItemViewModelContext;

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public virtual void Clear()
        {
            NodeViewModel.Children.Clear(true, true);
        }

        /// <summary>
        /// Creates a new layer in the model.
        /// </summary>
        public virtual void CreateLayer()
        {
            // This first check runs without the lock and only skips work early. The check inside
            // the lock is the one that holds when two calls race.
            if (!CanCreateLayer || isUpdating)
                return;

            lock (syncRoot)
            {
                if (isUpdating)
                    return;

                isUpdating = true;

                // CreateInternal runs off the UI thread. isUpdating stays true until
                // OnCreateExecuted runs after the save.
                Task.Factory.StartNew(CreateInternal);
            }
        }

        /// <summary>
        /// Creates the layer group tree and populates it with data from the model.
        /// </summary>
        public virtual void CreateTrees()
        {
            Clear();

            CreateNodes();

            NodeViewModel.Refresh();
        }

        /// <summary>
        /// Deletes the selected layers from the model.
        /// </summary>
        public virtual void Delete()
        {
            if (!CanDelete || SelectedItems.Count == 0 || isUpdating)
                return;

            lock (syncRoot)
            {
                if (isUpdating)
                    return;

                isUpdating = true;

                // The selection is copied while the lock is held. Selection changes after this
                // point do not affect which layers get deleted.
                List<NodeViewModel<LayerGridViewModel>> itemsToDelete = SelectedItems.ToList();

                Task.Factory.StartNew(() => DeleteInternal(itemsToDelete));
            }
        }

        /// <summary>
        /// Handles the <see cref="E:SelectionChanged" /> event.
        /// </summary>
        /// <param name="routedEventArgs">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
        {
            var selectionChangedEventArgs = routedEventArgs as SelectionChangeEventArgs;

            if (selectionChangedEventArgs == null)
                return;

            using (BindableCollectionAppender<NodeViewModel<LayerGridViewModel>> appender = new BindableCollectionAppender<NodeViewModel<LayerGridViewModel>>(SelectedItems))
            {
                // Removals are applied before additions, so an item that is both removed and added
                // in one event stays selected.
                appender.RemoveRange(selectionChangedEventArgs.RemovedItems.OfType<NodeViewModel<LayerGridViewModel>>());
                appender.AddRange(selectionChangedEventArgs.AddedItems.OfType<NodeViewModel<LayerGridViewModel>>());
            }

            if (CanForwardSelection)
            {
                // Set only when the selection is passed on. This lets the SelectionChanged echo
                // from the selection manager be skipped once.
                ignoreSelection = true;

                routedEventArgs.AppendAndRemoveSelection(ProjectDocumentContext?.SelectionManager);
            }

            NotifyOfPropertyChange(nameof(SelectedItems));

            NotifyOfPropertyChange(nameof(CanDelete));

            LayerManagerContext.RaiseSelectedItemsChanged(this, routedEventArgs);
        }

        /// <summary>
        /// Saves the model changes and resets the updating state afterwards.
        /// </summary>
        public void SaveModelChanges()
        {
            // The callback clears isUpdating, so after this save the tab accepts new edits,
            // creates and deletes again.
            LayerManagerContext.SaveModelChanges(_ =>
            {
                isUpdating = false;
            });
        }

        /// <summary>
        /// Toggles <see cref="ShowDetails" />.
        /// </summary>
        public void ToggleDetails()
        {
            ShowDetails = !isGroupingEnabled;
        }

        /// <summary>
        /// Updates the trees according to the layer changes of the model.
        /// </summary>
        /// <param name="modelChangedEventArgs">The <see cref="ModelChangedEventArgs"/> instance containing the event data.</param>
        public virtual void UpdateTrees(ModelChangedEventArgs modelChangedEventArgs)
        {
            // A reload rebuilds the whole tree and ignores the lists of individual changes.
            // CreateTrees already clears the tree, so the Clear call here repeats that work.
            if (modelChangedEventArgs.Reload)
            {
                Clear();

                CreateTrees();

                return;
            }

            if (!modelChangedEventArgs.AnyChangesOfType<Layer>())
                return;

            HashSet<Layer> layersToUnregister = new HashSet<Layer>();

            // Removed, new and modified layers of other kinds are filtered out, so each tab
            // handles only its own LayerKind. Removed and new entities may be null.
            layersToUnregister.AddRange(modelChangedEventArgs
                .RemovedEntitiesOfType<Layer>()
                .Where(l => l?.LayerKind == LayerKind));

            HashSet<Layer> layersToRegister = new HashSet<Layer>();

            layersToRegister.AddRange(modelChangedEventArgs
                .NewEntitiesOfType<Layer>()
                .Where(l => l?.LayerKind == LayerKind));

            foreach (Layer layer in modelChangedEventArgs.ModifiedEntitiesOfType<Layer>().Where(l => l.LayerKind == LayerKind))
            {
                if (NodeViewModel.Children.TryGetValue(layer.Id, out var node))
                    ((LayerGridViewModel)node.ValueViewModel).UpdateLayer(layer);
            }

            // Removals run before additions, so a layer that is both removed and re-added in one
            // change gets a fresh node.
            foreach (Layer layer in layersToUnregister)
            {
                LayerManagerContext.UnregisterLayer(layer.Id, false);

                NodeViewModel.Children.RemoveById(layer.Id);
            }

            foreach (Layer layer in layersToRegister)
            {
                NodeViewModel<LayerGridViewModel> nodeViewModel = CreateNodeViewModel(layer);

                // Only the first new layer with the pending name opens for editing, because the
                // name is cleared as soon as it matches.
                if (!string.IsNullOrEmpty(newLayerName) && string.Equals(layer.Name, newLayerName))
                {
                    newLayerName = null;

                    ((LayerGridViewModel)nodeViewModel.ValueViewModel).StartEditOnFirstColumnOnLoad = true;
                }

                NodeViewModel.Children.Add(nodeViewModel);
            }
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            UpdateTrees(message);
        }

        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            Clear();

            NotifyOfPropertyChange(nameof(ProjectDocumentContext));
        }

        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            // Clears any update flag left over from the previous project, so the new project does
            // not start out blocked.
            isUpdating = false;

            LayerManagerContext.SetDocumentContext(message.Project);

            // CreateTrees clears the tree anyway, so this extra Clear makes no difference to the
            // result.
            if (NodeViewModel.HasItems)
            {
                Clear();
            }

            CreateTrees();

            NotifyOfPropertyChange(nameof(ProjectDocumentContext));
        }

        /// <summary>
        /// When overridden in derived classes returns whether the nodes of the
        /// view model collection can be created.
        /// </summary>
        /// <returns><c>true</c> if the nodes of the view model collection can be created; otherwise, <c>false</c>.</returns>
        protected virtual bool CanCreateNodes()
        {
            // Nodes are built only for an empty tree, so activating the tab again does not rebuild
            // a tree that is already filled.
            return !NodeViewModel.HasItems;
        }

        /// <summary>
        /// When overridden in derived classes creates the nodes of the layer group
        /// from the data of the model.
        /// </summary>
        protected abstract void CreateNodes();

        /// <summary>
        /// Creates a node view model from a <see cref="ILayer" />
        /// </summary>
        /// <param name="layer">a <see cref="ILayer" /></param>
        /// <param name="notify">if set to <c>true</c> [notify].</param>
        /// <returns><see cref="NodeViewModel{LayerGridViewModel}" />.</returns>
        protected NodeViewModel<LayerGridViewModel> CreateNodeViewModel(ILayer layer, bool notify = false)
        {
            return CreateNodeViewModel(new LayerGridViewModel(DomainItemViewModelContext, layer), notify);
        }

        /// <summary>
        /// Creates a node view model from a <see cref="LayerGridViewModel"/>.
        /// </summary>
        /// <param name="layerGridViewModel">a <see cref="LayerGridViewModel"/>.</param>
        /// <param name="notify">if set to <c>true</c> [notify].</param>
        /// <exception cref="ArgumentNullException"><paramref name="layerGridViewModel"/> is <c>null</c>.</exception>
        protected NodeViewModel<LayerGridViewModel> CreateNodeViewModel(LayerGridViewModel? layerGridViewModel, bool notify = false)
        {
            layerGridViewModel = layerGridViewModel ?? throw new ArgumentNullException(nameof(layerGridViewModel));
            // Each node registers its layer with the context and subscribes
            // OnLayerPropertyChanged, so grid edits lead to model updates.
            LayerManagerContext.RegisterLayer(layerGridViewModel, notify);
            layerGridViewModel.PropertyChanged += OnLayerPropertyChanged;
            return new NodeViewModel<LayerGridViewModel>(layerGridViewModel);
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            base.OnActivate();

            // Assumes a project document context is set whenever the tab activates. If it is null,
            // this line throws.
            ProjectDocumentContext!.SelectionManager.SelectionChanged += OnSelectionChanged;

            // OnActivate can run many times, but the flag means the tab subscribes to the event
            // aggregator only once. The tab is never unsubscribed here.
            if (!eventAggregatorSubscribed)
            {
                LayerManagerContext.EventAggregator.Subscribe(this);

                eventAggregatorSubscribed = true;
            }

            LayerManagerContext.SelectedNavigationItem = NodeViewModel;

            if (CanCreateNodes())
            {
                CreateTrees();
            }

            NotifyOfPropertyChange(nameof(ChildrenView));
        }

        /// <inheritdoc />
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            ProjectDocumentContext!.SelectionManager.SelectionChanged -= OnSelectionChanged;

            // Deactivating without closing keeps the tree, so switching tabs does not rebuild it.
            // Only a close clears it.
            if (!close)
                return;

            NodeViewModel.Children.Clear(true, true);
        }

        private void ClearSelection()
        {
            // If the selection is not passed on, the manager's event will not clear this tab's
            // selection, so it is cleared here directly.
            if (!CanForwardSelection)
            {
                SelectedItems.ForEach(item => item.IsSelected = false);

                SelectedItems.Clear();
            }

            LayerManagerContext?.ProjectDocumentContext?.SelectionManager?.ClearSelection();
        }

        private void CreateInternal()
        {
            newLayerName = LayerManagerContext.GetFreeName();

            Layer layer = new Layer
            {
                Name = newLayerName,
                LayerKind = LayerKind.Annotation,
                Style = new FeatureStyle
                {
                    StrokeColor = Color.Gray
                }
            };

            LayerGridViewModel layerGridViewModel = new LayerGridViewModel(DomainItemViewModelContext, layer);
            // The new layer is put in the context's pending collection. It reaches the model on
            // the next SaveModelChanges, and the tree then gets the node through UpdateTrees.
            LayerManagerContext.NewLayerGridViewModels.TryAdd(layerGridViewModel.Id, layerGridViewModel);

            LayerManagerContext.SaveModelChanges(OnCreateExecuted);
        }

        private void DeleteInternal(List<NodeViewModel<LayerGridViewModel>> itemsToDelete)
        {
            HashSet<string> layerIdsToUnregister = new HashSet<string>();

            // Collects the IDs of layers that cached features still use. Features with no layer
            // add a null entry, which matches no layer ID.
            HashSet<string> itemsInUse = new HashSet<string>(LayerManagerContext.Perspective.QueryCache.Features.Select(f => f.Layer?.Id()));

            foreach (var itemToDelete in itemsToDelete)
            {
                // One layer still in use stops the whole delete before any layer is unregistered.
                // isUpdating must be reset here because no save callback will run to do it.
                if (itemsInUse.Contains(itemToDelete.Value.Id))
                {
                    TaskDialog.ShowError(string.Format(Properties.Resources.LayerManager_DeleteLayers_LayerContainsObjects, itemToDelete.Value.Name));

                    isUpdating = false;

                    return;
                }

                layerIdsToUnregister.Add(itemToDelete.Value.Id);
            }

            foreach (string layerId in layerIdsToUnregister)
            {
                LayerManagerContext.UnregisterLayer(layerId, true);
            }

            LayerManagerContext.SaveModelChanges(OnDeleteExecuted);
        }

        private void OnCreateExecuted(IOperation o)
        {
            isUpdating = false;
        }

        private void OnDeleteExecuted(IOperation o)
        {
            isUpdating = false;
        }
        
        private void OnLayerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Edits made while another job runs are dropped, including the edits Update makes to
            // other selected layers. An empty or null property name is also ignored.
            if (string.IsNullOrEmpty(e.PropertyName) || isUpdating)
                return;

            LayerGridViewModel? layerGridViewModel = sender as LayerGridViewModel;

            // A layer whose values fail validation is not passed on to the model.
            if (layerGridViewModel == null || layerGridViewModel.HasErrors)
                return;

            lock (syncRoot)
            {
                if (isUpdating)
                    return;

                isUpdating = true;
                
                Task.Factory.StartNew(() =>
                    {
                        // SelectedItems is copied on the worker thread when the job runs, not when
                        // the edit happened.
                        Update(e.PropertyName, layerGridViewModel, SelectedItems.ToList());
                    });
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            if (ignoreSelection)
            {
                ignoreSelection = false;

                return;
            }

            using (var appender = new BindableCollectionAppender<NodeViewModel<LayerGridViewModel>>(SelectedItems))
            {
                foreach (var removedItem in selectionChangedEventArgs.RemovedItems.Select(i => i.Entity).WhereNotNull().OfType<ILayer>())
                {
#if OTHER_DOMAIN_VERSION
                    var item = SelectedItems.FirstOrDefault(i => i.IsIdentical(removedItem.Id()));
#endif

#if OTHER_DOMAIN_VERSION
                    if (item != null)
                        appender.Remove(item);
#endif
                }

                foreach (var addedItem in selectionChangedEventArgs.NewItems.Select(i => i.Entity).WhereNotNull().OfType<ILayer>())
                {
                    // Only layers that this tab's tree holds are added, so selections of other
                    // kinds are skipped.
#if OTHER_DOMAIN_VERSION
                    if (!(NodeViewModel.Children.FirstOrDefault(e => e.IsIdentical(addedItem.Id())) is NodeViewModel<LayerGridViewModel> layerToAdd))
                        continue;
#endif

#if OTHER_DOMAIN_VERSION
                    appender.Add(layerToAdd);
#endif
                }
            }

            NotifyOfPropertyChange(nameof(SelectedItems));

            NotifyOfPropertyChange(nameof(CanDelete));

            LayerManagerContext.RaiseSelectedItemsChanged(sender, selectionChangedEventArgs);
        }

        private void TryNotifyUpdates(LayerGridViewModel layerGridViewModel)
        {
            // Transient and read-only layers are never added to the modified set that gets saved.
            if (MetadataProviderExtensions.IsTransientNoThrow(layerGridViewModel.Layer))
                return;

            if (MetadataProviderExtensions.IsReadOnly(layerGridViewModel.Layer))
                return;

            LayerManagerContext.ModifiedLayerGridViewModels.AddOrUpdate(layerGridViewModel.Id, layerGridViewModel);
        }

        private void Update(string propertyName, LayerGridViewModel layerGridViewModel, ICollection<NodeViewModel<LayerGridViewModel>> selectedItems)
        {
            TryNotifyUpdates(layerGridViewModel);

            // The edit is copied to the other layers only if the edited layer is one of two or
            // more selected layers. For example, if three layers are selected and one is hidden,
            // all three are hidden and marked modified.
            if (selectedItems.Any(n => n.Value == layerGridViewModel) && selectedItems.Count > 1)
            {
                if (string.Equals(propertyName, nameof(LayerGridViewModel.IsVisible)))
                {
                    // These assignments raise PropertyChanged on the other layers.
                    // OnLayerPropertyChanged ignores them because isUpdating is still true.
                    selectedItems.ForEach(item =>
                    {
                        item.Value.IsVisible = layerGridViewModel.IsVisible;
                        TryNotifyUpdates(item.Value);
                    });
                    return;
                }

                if (string.Equals(propertyName, nameof(LayerGridViewModel.StrokeColor)))
                {
                    selectedItems.ForEach(item =>
                    {
                        item.Value.StrokeColor = layerGridViewModel.StrokeColor;
                        TryNotifyUpdates(item.Value);
                    });
                    return;
                }

                if (string.Equals(propertyName, nameof(LayerGridViewModel.StrokeThickness)))
                {
                    selectedItems.ForEach(item =>
                    {
                        item.Value.StrokeThickness = layerGridViewModel.StrokeThickness;
                        TryNotifyUpdates(item.Value);
                    });
                    return;
                }

                if (string.Equals(propertyName, nameof(LayerGridViewModel.StrokePattern)))
                {
                    selectedItems.ForEach(item =>
                    {
                        item.Value.StrokePattern = layerGridViewModel.StrokePattern;
                        TryNotifyUpdates(item.Value);
                    });
                    return;
                }

                if (string.Equals(propertyName, nameof(LayerGridViewModel.IsExportable)))
                {
                    selectedItems.ForEach(item =>
                    {
                        item.Value.IsExportable = layerGridViewModel.IsExportable;
                        TryNotifyUpdates(item.Value);
                    });
                    return;
                }

                if (string.Equals(propertyName, nameof(LayerGridViewModel.IsLock)))
                {
                    // This is the last property that gets copied. Other property names change only
                    // the edited layer. This method never resets isUpdating itself.
                    selectedItems.ForEach(item =>
                    {
                        item.Value.IsLock = layerGridViewModel.IsLock;
                        TryNotifyUpdates(item.Value);
                    });
                }
            }
        }
    }
}
