/*
 * Holds the BIM manager's state for one project document context: the event aggregator, a
 * visibility manager and a cache of IFC grid view-models. The constructor runs SetDocumentContext,
 * which builds the cache and the visibility manager. The cache is stored in the domain item
 * view-model context's Expando under a fixed key, so a later GetOrAdd with that key on the same
 * Expando returns the same instance. Clear disposes and nulls these objects. Both grid view-model
 * getters need SetDocumentContext to have set the cache after any Clear.
 */
using System;
using System.Collections.Concurrent;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Tools.BimManager.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Tools.BimManager
{
    internal sealed class BimManagerContext
    {
        #region Static Fields

        /// <summary>
        /// The Lazy wrapper resolves the manager only when the perspective overload of
        /// SetDocumentContext first reads it, and the one value is shared by every instance.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        #endregion

        #region Fields

        private DomainItemViewModelContext domainItemViewModelContext;
        private Alrinor.Sprout.Windows.ViewModels.NodeViewModel<IBaseViewModel> selectedNavigationItem;

        #endregion

        #region Constructors

        public BimManagerContext(ProjectDocumentContext projectDocumentContext)
        {
            // The empty handler keeps SelectedItemsChanged non-null, so RaiseSelectedItemsChanged
            // can invoke it without a null check.
            this.SelectedItemsChanged += (sender, e) => {
            };

            // This must be assigned before SetDocumentContext, because that call passes it into
            // the new VisibilityManager.
            this.EventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            this.SetDocumentContext(projectDocumentContext);
            this.ClearSelectionCommand = new DelegateCommand(c => this.ClearSelection());
        }

        #endregion

        #region Public Events

        internal event EventHandler<EventArgs> SelectedItemsChanged;

        #endregion

        #region Public Properties

        public DelegateCommand ClearSelectionCommand { get; private set; }

        public bool IsLicenseAvailable
        {
            // Each read calls TryCheckOut again rather than reusing an earlier result.
            get { return LicenseManager.Instance.TryCheckOut(global::Alrinor.Sprout.Branding.Product.Features.Base); }
        }

        #endregion

        #region Internal Properties

        internal IEventAggregator EventAggregator { get; }

        internal IfcObjectGridViewModelCache ObjectGridViewModelCache { get; private set; }

        internal ProjectPerspective Perspective
        {
            get { return this.ProjectDocumentContext.Perspective as ProjectPerspective; }
        }

        internal ProjectDocumentContext ProjectDocumentContext { get; private set; }

        internal NodeViewModel<global::Alrinor.Sprout.ComponentModel.ViewModels.IBaseViewModel> SelectedNavigationItem
        {
            get => this.selectedNavigationItem;
            set
            {
                // This reference comparison skips the assignment when the same node is set again.
                if (this.selectedNavigationItem == value)
                {
                    return;
                }

                this.selectedNavigationItem = value;
            }
        }

        internal VisibilityManager VisibilityManager { get; private set; }

        #endregion

        #region Public Methods

        public void RaiseSelectedItemsChanged(object sender, EventArgs eventArgs)
        {
            this.SelectedItemsChanged(sender, eventArgs);
        }

        #endregion

        #region Internal Methods

        internal void Clear()
        {
            this.VisibilityManager?.Dispose();
            this.VisibilityManager = null;

            var expando = this.domainItemViewModelContext?.Expando;
            // The entry is removed only while it still holds this instance's cache, so a different
            // cache stored under the same key is left in place.
            if (expando != null && expando.TryGetValue("objectgridviewmodelcache", out var cached) && cached == this.ObjectGridViewModelCache)
            {
                expando.TryRemove("objectgridviewmodelcache", out _);
            }

            if (this.ObjectGridViewModelCache != null)
            {
                this.ObjectGridViewModelCache.Clear();
            }

            this.ObjectGridViewModelCache = null;
            this.domainItemViewModelContext = null;
        }

        internal IfcCategoryGridViewModel GetOrCreateIfcCategoryGridViewModel(string name, int typeId, IIfcModel ifcModel, bool isCached = true)
        {
            return this.ObjectGridViewModelCache.GetOrCreateIfcCategoryGridViewModel(name, typeId, ifcModel, isCached);
        }

        internal IfcObjectGridViewModel GetOrCreateIfcObjectGridViewModel(IIfcObject ifcObject, IIfcModel ifcModel)
        {
            return this.ObjectGridViewModelCache.GetOrCreateIfcObjectGridViewModel(ifcObject, ifcModel);
        }

        internal void SetDocumentContext(ProjectPerspective projectPerspective)
        {
            // This comparison with the current Perspective skips rebuilding the cache and the
            // visibility manager when the same perspective is passed again.
            if (this.Perspective != projectPerspective)
            {
                this.SetDocumentContext(DocumentContextManager.Value.GetProjectDocumentContext(projectPerspective) as ProjectDocumentContext);
            }
        }

        internal void SetDocumentContext(ProjectDocumentContext projectDocumentContext)
        {
            this.ProjectDocumentContext = projectDocumentContext;
            this.domainItemViewModelContext = (DomainItemViewModelContext)DomainItemViewModelContextProvider.Instance.GetViewModelContext(this.ProjectDocumentContext);

            // GetOrAdd reuses a cache already stored under this key for the view-model context. It
            // only constructs a new one when the key is absent.
            this.ObjectGridViewModelCache = (IfcObjectGridViewModelCache)this.domainItemViewModelContext.Expando.GetOrAdd("objectgridviewmodelcache", k => new IfcObjectGridViewModelCache(this.domainItemViewModelContext));
            this.VisibilityManager = new VisibilityManager(this.EventAggregator, ProjectDisplayManager.ShapeManager);
        }
        #endregion

        #region Private Methods

        private void ClearSelection()
        {
            // The null-conditional read lets the command do nothing when no document context is
            // set or it has no selection manager.
            var selectionManager = this.ProjectDocumentContext?.SelectionManager;
            if (selectionManager == null)
            {
                return;
            }

            selectionManager.ClearSelection();
        }

        #endregion
    }
}
