using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager
{
    // 097's Alrinor.Sprout.Windows.Components.LayerGridViewModel, from an enclosing namespace, would take the name.
    using LayerGridViewModel = Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels.LayerGridViewModel;

    /// <summary>
    /// Layer manager context
    /// </summary>
    internal sealed class LayerManagerContext
    {
        #region Static Fields

        /// <summary>
        /// Resolved lazily on first project switch rather than when the class loads.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        #endregion

        #region Fields

        private readonly Dictionary<string, LayerGridViewModel> layerDictionary;
        private readonly Func<LayerGridViewModel, string, bool> uniqueNameValidator;
        private NodeViewModel<IBaseViewModel> selectedNavigationItem;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerManagerContext"/> class.
        /// </summary>
        /// <param name="projectDocumentContext">Current document context.</param>
        public LayerManagerContext(ProjectDocumentContext projectDocumentContext)
        {
            this.layerDictionary = new Dictionary<string, LayerGridViewModel>();
            // An empty handler means the event is never null, so raising it needs no null check.
            this.SelectedItemsChanged += (sender, e) => { };
            this.ModifiedLayerGridViewModels = new Dictionary<string, LayerGridViewModel>();
            this.NewLayerGridViewModels = new Dictionary<string, LayerGridViewModel>();
            this.RemovedLayerGridViewModels = new Dictionary<string, LayerGridViewModel>();
            this.EventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            this.ProjectDocumentContext = projectDocumentContext;
            this.DomainItemViewModelContext = (DomainItemViewModelContext)DomainItemViewModelContextProvider.Instance.GetViewModelContext(this.ProjectDocumentContext);
            // Stored once so every registered layer shares the same validator delegate.
            this.uniqueNameValidator = this.LayerNameExists;
        }

        #endregion

        #region Events

        /// <summary>
        /// Source lists selected items changed.
        /// </summary>
        internal event EventHandler<EventArgs> SelectedItemsChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets delete command.
        /// </summary>
        public DelegateCommand DeleteCommand { get; internal set; }

        /// <summary>
        /// Gets the indication whether the base feature license is available.
        /// </summary>
        public bool IsLicenseAvailable
        {
            get
            {
                // The license is checked out on every read, not cached, so it follows license
                // changes.
                return LicenseManager.Instance.TryCheckOut(Product.Features.Base);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the view model context.
        /// </summary>
        internal DomainItemViewModelContext DomainItemViewModelContext { get; private set; }

        /// <summary>
        /// Gets the event aggregator manager.
        /// </summary>
        internal IEventAggregator EventAggregator { get; }

        /// <summary>
        /// Gets the modified layers collection.
        /// </summary>
        /// <value>The modified layers collection.</value>
        internal IDictionary<string, LayerGridViewModel> ModifiedLayerGridViewModels { get; }

        /// <summary>
        /// Gets the new layers collection.
        /// </summary>
        /// <value>The new layers collection.</value>
        internal IDictionary<string, LayerGridViewModel> NewLayerGridViewModels { get; }

        /// <summary>
        /// Gets the project perspective.
        /// </summary>
        internal ProjectPerspective Perspective => this.ProjectDocumentContext.Perspective as ProjectPerspective;

        /// <summary>
        /// Gets the current document manager.
        /// </summary>
        internal ProjectDocumentContext ProjectDocumentContext { get; private set; }

        /// <summary>
        /// Gets the removed layers collection.
        /// </summary>
        /// <value>The removed layers collection.</value>
        internal IDictionary<string, LayerGridViewModel> RemovedLayerGridViewModels { get; }

        /// <summary>
        /// Gets the selected navigation item.
        /// </summary>
        internal NodeViewModel<IBaseViewModel> SelectedNavigationItem
        {
            get
            {
                return this.selectedNavigationItem;
            }

            set
            {
                if (this.selectedNavigationItem == value)
                {
                    return;
                }

                this.selectedNavigationItem = value;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Invoke selected items changed.
        /// </summary>
        /// <param name="sender">Event source sender.</param>
        /// <param name="eventArgs">Event argument.</param>
        public void RaiseSelectedItemsChanged(object sender, EventArgs eventArgs)
        {
            this.SelectedItemsChanged(sender, eventArgs);
        }

        /// <summary>
        /// Clears the model changes.
        /// </summary>
        internal void ClearModelChanges()
        {
            this.RemovedLayerGridViewModels?.Clear();
            this.NewLayerGridViewModels?.Clear();
            this.ModifiedLayerGridViewModels.Clear();
        }

        /// <summary>
        /// Generate new name for a layer.
        /// </summary>
        /// <returns>A new name for the new layer.</returns>
        internal string GetFreeName()
        {
            // A set collapses repeated names before the free name is built.
            var names = new HashSet<string>();
            foreach (var layerGridViewModel in this.layerDictionary.Values)
            {
                names.Add(layerGridViewModel.LayerName);
            }

            // Names come from every registered layer, so the proposed default name does not match
            // any layer shown.
            return NumberedNameBuilder.AppendNumberIfNameExits(Properties.Resources.LayerManager_DefaultNewLayerName, names);
        }

        /// <summary>
        /// Registers the specified layer grid view model.
        /// </summary>
        /// <param name="layerGridViewModel">The layer grid view model.</param>
        /// <param name="notify">if set to <c>true</c> [notify].</param>
        internal void RegisterLayer(LayerGridViewModel layerGridViewModel, bool notify = false)
        {
            // The validator is handed to each layer so its name check runs against this context's
            // registry.
            layerGridViewModel.UniqueNameValidator = this.uniqueNameValidator;

            // Removing any earlier entry for the same Id first (without notify, so nothing is
            // queued as removed) lets a layer be registered again, replacing the old view model.
            this.UnregisterLayer(layerGridViewModel.Id);

            if (notify)
            {
                // Only explicitly notified registrations are queued as new; TryAdd keeps the first
                // queued instance if the same Id is registered twice.
                this.NewLayerGridViewModels.TryAdd(layerGridViewModel.Id, layerGridViewModel);
            }

            this.layerDictionary.AddOrUpdate(layerGridViewModel.Id, layerGridViewModel);
        }

        /// <summary>
        /// Saves the model changes.
        /// </summary>
        internal void SaveModelChanges(Action<IOperation> notification = null)
        {
            // New, modified and removed layers go into one operation, so saving is a single
            // undoable history step.
            IOperation createSaveChangesOperation = this.Perspective.LayerProvider.CreateSaveChangesOperation(this.NewLayerGridViewModels.Select(l => l.Value.Layer).ToList(), this.ModifiedLayerGridViewModels.Select(l => l.Value.Layer).ToList(), this.RemovedLayerGridViewModels.Select(l => l.Value.Layer).ToList());

            // Pending changes are cleared before the operation runs, so a later save cannot submit
            // the same layers again even if the notification arrives late.
            this.ClearModelChanges();

            if (createSaveChangesOperation != null)
            {
                // The callback runs when the operation completes, not when it is queued.
                this.Perspective.Catalog.History.Do(createSaveChangesOperation, notification, OperationNotificationOptions.OnCompleted);
            }
            else
            {
                // With nothing to save, the callback still fires with null, so callers waiting on
                // completion are always answered.
                notification?.Invoke(null);
            }
        }

        /// <summary>
        /// Sets the document context.
        /// </summary>
        /// <param name="projectPerspective">Project perspective.</param>
        internal void SetDocumentContext(ProjectPerspective projectPerspective)
        {
            // Switching to the project already shown keeps the registry and pending edits; only a
            // real change discards them.
            if (this.Perspective == projectPerspective)
            {
                return;
            }

            // Layers and pending changes belong to the old project and must not be saved into the
            // new one.
            this.layerDictionary.Clear();
            this.ClearModelChanges();
            this.ProjectDocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(projectPerspective) as ProjectDocumentContext;
            this.DomainItemViewModelContext = (DomainItemViewModelContext)DomainItemViewModelContextProvider.Instance.GetViewModelContext(this.ProjectDocumentContext);
        }

        /// <summary>
        /// Unregisters the layer.
        /// </summary>
        /// <param name="layerId">The layer unique identifier.</param>
        /// <param name="notify">if set to <c>true</c> [notify]</param>
        internal void UnregisterLayer(string layerId, bool notify = false)
        {
            LayerGridViewModel layerGridViewModel;
            // Without notify, or for an unknown Id, the layer only leaves the registry and no
            // pending change is recorded.
            if (notify && this.layerDictionary.TryGetValue(layerId, out layerGridViewModel))
            {
                // A transient layer is only queued for removal when it is not transient; one that
                // was never stored needs no delete.
                if (!layerGridViewModel.Layer.IsTransientNoThrow())
                {
                    this.RemovedLayerGridViewModels.TryAdd(layerId, layerGridViewModel);
                }

                // Dropping pending add and modify entries stops a removed layer from also being
                // saved as new or changed.
                this.ModifiedLayerGridViewModels.Remove(layerId);
                this.NewLayerGridViewModels.Remove(layerId);
            }

            this.layerDictionary.Remove(layerId);
        }

        /// <summary>
        /// if the name is in use by other layers, return true. Otherwise, return false.
        /// </summary>
        /// <param name="obj">target obj</param>
        /// <param name="name">name</param>
        /// <returns>if the layer name is in use</returns>
        private bool LayerNameExists(object obj, string name)
        {
            LayerGridViewModel layerGridViewModel = obj as LayerGridViewModel;

            if (layerGridViewModel == null)
            {
                // Without a layer to exclude, every registered name counts, which suits checking a
                // name before the layer exists.
                return this.layerDictionary.Values.Select(v => v.LayerName).ContainsTrimmed(name, StringComparison.CurrentCultureIgnoreCase);
            }

            // The edited layer's own entry is skipped by Id, so renaming a layer to its current
            // name (or a case or whitespace variant of it) is not reported as a clash; null names
            // are dropped before the trimmed, culture-aware, case-insensitive comparison.
            return this.layerDictionary.Where((k, v) => k.Key != layerGridViewModel.Id).Select(i => i.Value.LayerName).WhereNotNull().ContainsTrimmed(name, StringComparison.CurrentCultureIgnoreCase);
        }

        #endregion
    }
}
