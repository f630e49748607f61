using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Tools.RibbonTab
{
    /// <summary>
    /// View model for layers related portions of home ribbon tab.
    /// </summary>
    public sealed class RibbonTabHomeGroupLayersViewModel : RibbonGroupViewModel, IHandle<ModelChangedEventArgs>,
        IWeakEventListener<ProjectActivatingEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        /// <summary>
        /// Set from the project manager in the constructor and on project activation; null after
        /// deactivation. The IsXxxLayersEnabled getters report false while it is null.
        /// </summary>
        private ProjectPerspective activeProject;
        private bool isDisposed;
        private readonly BindableCollection<LayerGridViewModel> referenceLayers;
        private readonly BindableCollection<LayerGridViewModel> surveyLayers;
        private readonly BindableCollection<LayerGridViewModel> thematicLayers; 

        public RibbonTabHomeGroupLayersViewModel(IEventAggregator eventAggregator)
        {
            this.referenceLayers = new BindableCollection<LayerGridViewModel>();
            this.surveyLayers = new BindableCollection<LayerGridViewModel>();
            this.thematicLayers = new BindableCollection<LayerGridViewModel>();

            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            eventAggregator.Subscribe(this);

            Text = Properties.Resources.RibbonTab_Home_Group_Layers;
            ImageKey = "PlaceholderBitmaps.a_64x64px";

            Bind();

            // Requires an active session at construction; without one, an
            // ActiveSessionRequiredException is thrown after the view model has already subscribed
            // to eventAggregator.
            var activeSession = SessionManager.Instance.ActiveSession;
            if (activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            var projectManager = activeSession.ProjectManager;
            // Subscribing to the project manager's aggregator is what delivers the project
            // activating and deactivated notifications.
            projectManager.EventAggregator.Subscribe(this);

            activeProject = projectManager.ActiveProject as ProjectPerspective;

            // Raises IsLayerManagerActive whenever the layer manager pane changes state.
            DockPaneManagerProvider.Instance.PaneStateChanged += OnPaneStateChanged;
        }

        /// <summary>
        /// Gets a value indicating whether layer manager view model is active (i.e., visible to the user).
        /// </summary>
        public bool IsLayerManagerActive
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                var isVisibleOrNull = DockPaneManagerProvider.Instance.IsVisible(LayerManagerViewModel.PaneKey);
#endif
                // A null visibility, meaning the pane state is unknown, is treated as not active.
#if OTHER_DOMAIN_VERSION
                return isVisibleOrNull.HasValue ? isVisibleOrNull.Value : false;
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        /// <summary>
        /// Gets a value indicating whether reference layers are present in the view.
        /// </summary>
        public bool IsReferenceLayersEnabled
        {
            get
            {
                if (this.activeProject != null)
                {
                    return this.ReferenceLayers.Count > 0;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether survey layers are present in the view.
        /// </summary>
        public bool IsSurveyLayersEnabled
        {
            get
            {
                if (this.activeProject != null)
                {
                    return this.SurveyLayers.Count > 0;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether thematic layers are present in the view.
        /// </summary>
        public bool IsThematicLayersEnabled
        {
            get
            {
                if (this.activeProject != null)
                {
                    return this.ThematicLayers.Count > 0;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a view model of item for reference layers.
        /// </summary>
        public BindableCollection<LayerGridViewModel> ReferenceLayers
        {
            get
            {
                return this.referenceLayers;
            }
        }

        /// <summary>
        /// Gets a view model of item for survey layers.
        /// </summary>
        public BindableCollection<LayerGridViewModel> SurveyLayers
        {
            get
            {
                return this.surveyLayers;
            }
        }

        /// <summary>
        /// Gets a view model of item for thematic layers.
        /// </summary>
        public BindableCollection<LayerGridViewModel> ThematicLayers
        {
            get
            {
                return this.thematicLayers;
            }
        }

        /// <summary>
        /// Handles model changed events.
        /// </summary>
        /// <param name="modelChangedEventArgs">Message used to identify a change in session to update UI.</param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs modelChangedEventArgs)
        {
            if (modelChangedEventArgs.Reload)
            {
                // A reload event rebuilds all three collections from the layer provider and skips
                // the finer-grained handling below. The work is marshalled to the UI thread
                // because the bound collections are changed there.
                Execute.OnUIThreadAsync(CreateLayers);
                return;
            }

            var genericSettings = 
                modelChangedEventArgs.ChangedEntitiesOfType<GenericSettings>();

            // Survey layers are predefined layers stored inside GenericSettings, so their changes
            // arrive as settings changes, not as Layer entities.
            if (genericSettings.Any(s => s.IsPredefinedLayers()))
            {
                Execute.OnUIThreadAsync(() =>
                    this.ReloadLayers(
                        modelChangedEventArgs.ModifiedEntities
                            .OfType<GenericSettings>()
                            .Where(s => s.IsPredefinedLayers()),
                        LayerKind.Survey,
                        this.SurveyLayers,
                        () => this.NotifyOfPropertyChange("IsSurveyLayersEnabled")));
            }

            // The distinct kinds of changed Layer entities decide which of the thematic and
            // reference collections need a reload. For example, edits to three thematic layers
            // give the set containing only Thematical, so only the thematic collection is
            // reloaded.
            var changedLayers = modelChangedEventArgs.ChangedEntitiesOfType<Layer>().Select(l => l.LayerKind).ToHashSet();

            if (changedLayers.Contains(LayerKind.Thematic))
            {
                Execute.OnUIThreadAsync(() =>
                    ReloadLayers(modelChangedEventArgs, LayerKind.Thematic, ThematicLayers, () => NotifyOfPropertyChange("IsThematicLayersEnabled")));
            }

            if (!changedLayers.Contains(LayerKind.Reference))
            {
                return;
            }

            Execute.OnUIThreadAsync(() =>
                this.ReloadLayers(modelChangedEventArgs, LayerKind.Reference, this.ReferenceLayers, () => this.NotifyOfPropertyChange("IsReferenceLayersEnabled")));
        }

        /// <summary>
        /// Handles project activating.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message)
        {
            this.activeProject = message.Project as ProjectPerspective;
        }

        /// <summary>
        /// Handles project deactivated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // The collections are cleared before activeProject is nulled, so no layer view model
            // remains attached to a project that is going away.
            this.Clear();

            this.activeProject = null;
        }

        /// <summary>
        /// Releases unmanages resources and performs other cleanup operations before unloading this instance.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls do nothing after the first one.
            if (isDisposed)
            {
                return;
            }

            Clear();

            isDisposed = true;
        }

        /// <summary>
        /// Empties all three collections and detaches their save handlers. The thematic collection
        /// raises a change for ThematicLayers rather than IsThematicLayersEnabled.
        /// </summary>
        private void Clear()
        {
            this.Clear(this.ReferenceLayers, () => this.NotifyOfPropertyChange("IsReferenceLayersEnabled"));

            this.Clear(this.ThematicLayers, () => this.NotifyOfPropertyChange("ThematicLayers"));

            this.Clear(this.SurveyLayers, () => this.NotifyOfPropertyChange("IsSurveyLayersEnabled"));
        }

        private void Clear(BindableCollection<LayerGridViewModel> viewModels, Action notification)
        {
            viewModels.ForEach(vm => vm.PropertyChanged -= OnLayerViewModelPropertyChanged);
            viewModels.Clear();

            if (notification != null)
            {
                notification();
            }
        }

        private void CreateLayers()
        {
            // Only survey layers that are predefined and reported public by the layer provider are
            // listed. Thematic and reference layers are listed in full.
            CreateLayers(this.activeProject.LayerProvider.SurveyLayers.OfType<IPredefinedLayer>()
                .Where(l => this.activeProject.LayerProvider.IsPublic(l.Id)),
                this.surveyLayers, () => this.NotifyOfPropertyChange("IsSurveyLayersEnabled"));

            CreateLayers(this.activeProject.LayerProvider.ThematicalLayers, this.thematicLayers, () => this.NotifyOfPropertyChange("IsThematicLayersEnabled"));
            CreateLayers(this.activeProject.LayerProvider.ReferenceLayers, this.referenceLayers, () => this.NotifyOfPropertyChange("IsReferenceLayersEnabled"));
        }

        private void CreateLayers(IEnumerable<ILayer> layers, BindableCollection<LayerGridViewModel> viewModels, Action notification)
        {
            // Handlers are detached from the old view models before the collection is cleared, so
            // discarded view models no longer trigger saves.
            viewModels.ForEach(vm => vm.PropertyChanged -= this.OnLayerViewModelPropertyChanged);

            // The appender batches the clear and the additions into the bound collection rather
            // than raising a change for each item.
            using (var appender = new BindableCollectionAppender<LayerGridViewModel>(viewModels))
            {
                appender.Clear();

                foreach (var layer in layers)
                {
                    var lvm = new LayerGridViewModel(DomainItemViewModelContext.Empty, layer);
                    lvm.PropertyChanged += OnLayerViewModelPropertyChanged;

                    appender.Add(lvm);
                }
            }

            // The IsXxxLayersEnabled flag depends on the count, so it is raised after the
            // collection is rebuilt.
            if (notification != null)
            {
                notification();
            }
        }

        /// <summary>
        /// Any property change raised by a layer view model saves that layer through the active
        /// project's layer provider, so edits made from the ribbon are persisted at once. This
        /// relies on activeProject being set whenever layer view models exist.
        /// </summary>
        private void OnLayerViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var layerViewModel = sender as LayerGridViewModel;

            if (layerViewModel == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            this.activeProject.LayerProvider.SaveChanges(null, new List<ILayer> { layerViewModel.Layer }, null);
#endif
        }

        private void OnPaneStateChanged(object sender, EventArgs e)
        {
            var args = e as PaneStateChangedEventArgs;

            if (args == null)
            {
                return;
            }

            // Only state changes of the layer manager pane affect IsLayerManagerActive.
#if OTHER_DOMAIN_VERSION
            if (string.Equals(args.PaneKey, LayerManagerViewModel.PaneKey))
            {
                this.NotifyOfPropertyChange(() => this.IsLayerManagerActive);
            }
#endif
        }

        /// <summary>
        /// Updates only survey view models that already exist, matched by Id. Predefined layers
        /// found in the settings without a matching view model are ignored, and nothing is added or
        /// removed here.
        /// </summary>
        private void ReloadLayers(IEnumerable<GenericSettings> modifiedPredefinedLayers, LayerKind layerKind,
            BindableCollection<LayerGridViewModel> viewModels, Action notification)
        {
            foreach (var genericSettings in modifiedPredefinedLayers)
            {
                // Settings entries without properties hold no layers and are skipped.
                if (null == genericSettings.Properties)
                {
                    continue;
                }

                foreach (var layer in genericSettings.Properties.Values.OfType<PredefinedLayer>().Where(l => l.LayerKind == layerKind))
                {
                    var vm = viewModels.FirstOrDefault(lvm => layer.IsIdentical(lvm.Id));

                    if (vm != null)
                    {
                        // The handler is detached around UpdateLayer so that refreshing the view
                        // model from the model does not raise PropertyChanged into
                        // OnLayerViewModelPropertyChanged and save the same layer straight back.
                        vm.PropertyChanged -= OnLayerViewModelPropertyChanged;
#if OTHER_DOMAIN_VERSION
                        vm.UpdateLayer(layer);
#endif
                        vm.PropertyChanged += OnLayerViewModelPropertyChanged;
                    }
                }
            }

            if (notification != null)
            {
                notification();
            }
        }

        /// <summary>
        /// Applies modified, removed and added layers of a single kind to the matching collection
        /// in that order. New view models are appended at the end, so their position reflects
        /// arrival, not any order from the provider.
        /// </summary>
        private void ReloadLayers(PersistenceCatalogEventArgs modelChangedEventArgs, LayerKind layerKind, 
            BindableCollection<LayerGridViewModel> viewModels, Action notification)
        {
            // Null entries and layers of other kinds are filtered out. The hash sets keep each
            // layer only once.
            var removedLayers = new HashSet<Layer>();
            removedLayers.AddRange(modelChangedEventArgs.RemovedEntitiesOfType<Layer>().Where(l => l != null && l.LayerKind == layerKind));

            var addedLayers = new HashSet<Layer>();
            addedLayers.AddRange(modelChangedEventArgs.NewEntitiesOfType<Layer>().Where(l => l != null && l.LayerKind == layerKind));

            foreach (var layer in modelChangedEventArgs.ModifiedEntitiesOfType<Layer>().Where(l => l.LayerKind == layerKind))
            {
                var vm = viewModels.FirstOrDefault(lvm => layer.IsIdentical(lvm.Id));

                // Every modified layer of this kind is expected to already have a view model in
                // the collection, since FirstOrDefault yields null when no Id matches.
                vm.PropertyChanged -= OnLayerViewModelPropertyChanged;
#if OTHER_DOMAIN_VERSION
                vm.UpdateLayer(layer);
#endif
                vm.PropertyChanged += OnLayerViewModelPropertyChanged;
            }

            foreach (var layer in removedLayers)
            {
                viewModels.RemoveWhere(vm => layer.IsIdentical(vm.Id));
            }

            using (var appender = new BindableCollectionAppender<LayerGridViewModel>(viewModels))
            {
                foreach (var layer in addedLayers)
                {
                    var lvm = new LayerGridViewModel(DomainItemViewModelContext.Empty, layer);
                    lvm.PropertyChanged += OnLayerViewModelPropertyChanged;

                    appender.Add(lvm);
                }
            }

            if (notification != null)
            {
                notification();
            }
        }
    }
}
