using ITabItemViewModel = Alrinor.Sprout.ComponentModel.ViewModels.ITabItemViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    [SproutExport(typeof(IDockableProvider))]
    public partial class CoordinateSystemManagerObjectInspectorViewModel : Conductor<ITabItemViewModel>.Collection.OneActive, IDockableProvider, IHandle<GlobalCatalogChangedEventArgs>
    {
        #region Fields

        private readonly CoordinateSystemManagerContext coordinateSystemManagerContext;
        private CoordinateSystemsTabViewModel coordinateSystemsTabViewModel;
        private CscsModelsTabViewModel cscsModelsTabViewModel;
        private EllipsoidsTabViewModel ellipsoidsTabViewModel;
        private GeoidModelsTabViewModel geoidModelsTabViewModel;
        private ProjectionsTabViewModel projectionsTabViewModel;
        private TransformationsTabViewModel transformationsTabViewModel;

        #endregion Fields

        #region Constructors

        internal CoordinateSystemManagerObjectInspectorViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext) : base()
        {
            this.coordinateSystemManagerContext = coordinateSystemManagerContext;
        }

        #endregion Constructors

        #region Properties

        public ITabItemViewModel CoordinateSystemsTab
        {
            get { return this.coordinateSystemsTabViewModel; }
        }

        public ITabItemViewModel CscsModelsTab
        {
            get { return cscsModelsTabViewModel; }
        }

        public ITabItemViewModel EllipsoidsTab
        {
            get { return ellipsoidsTabViewModel; }
        }

        public ITabItemViewModel GeoidModelsTab
        {
            get { return geoidModelsTabViewModel; }
        }

        public DockPosition InitialPosition { get; private set; }

        public ITabItemViewModel ProjectionsTab
        {
            get { return projectionsTabViewModel; }
        }

        public string SearchText { get; set; }

        public int SelectedTabIndex
        {
            get { return Items.IndexOf(ActiveItem); }
            set
            {
                // Throws if the value is outside 0 to Items.Count - 1, including before OnActivate
                // has filled the tabs.
                ActiveItem = Items[value];
                // The index is pushed to the shared context, so other screens follow the tab
                // chosen here.
                coordinateSystemManagerContext.SelectedTabIndex = value;
            }
        }

        public ITabItemViewModel TransformationsTab
        {
            get { return transformationsTabViewModel; }
        }

        #endregion Properties

        #region Methods

        // 0 is Coordinate System, 1 is Transformation, 2 is Ellipsoid, 3 is Projection, 4 is Geoid Model, 5 is CSCS Model
        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            // Only a full catalog reset reloads the tabs; other catalog changes are ignored here.
            if (message.GlobalCatalogId == Constants.ResetGlobalCatalogRequest)
            {
                // The reload is posted to the UI thread because the tab contents are bound to the
                // view.
                Execute.BeginOnUIThread(ReloadItems);
            }
        }

        protected override void ChangeActiveItem(ITabItemViewModel newItem, bool closePrevious)
        {
            base.ChangeActiveItem(newItem, closePrevious);

            // ActiveItem can change without going through SelectedTabIndex, so the binding is told
            // to read the index again.
            NotifyOfPropertyChange("SelectedTabIndex");
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // The subscription is renewed on every activation because OnDeactivate removes it.
            coordinateSystemManagerContext.EventAggregator.Subscribe(this);

            // The tabs are built only on the first activation; later activations keep the same tab
            // instances and their state.
            if (Items.Count is 0)
            {
                coordinateSystemsTabViewModel = new CoordinateSystemsTabViewModel(this.coordinateSystemManagerContext);
                transformationsTabViewModel = new TransformationsTabViewModel(this.coordinateSystemManagerContext);
                ellipsoidsTabViewModel = new EllipsoidsTabViewModel(this.coordinateSystemManagerContext);
                projectionsTabViewModel = new ProjectionsTabViewModel(this.coordinateSystemManagerContext);
                geoidModelsTabViewModel = new GeoidModelsTabViewModel(this.coordinateSystemManagerContext);
                cscsModelsTabViewModel = new CscsModelsTabViewModel(this.coordinateSystemManagerContext);

                // This order sets the tab indices used by SelectedTabIndex and the context: 0
                // coordinate systems, 1 transformations, 2 ellipsoids, 3 projections, 4 geoid
                // models, 5 CSCS models.
                Items.AddRange(new ITabItemViewModel[]
                {
                                    coordinateSystemsTabViewModel,
                                    transformationsTabViewModel,
                                    ellipsoidsTabViewModel,
                                    projectionsTabViewModel,
                                    geoidModelsTabViewModel,
                                    cscsModelsTabViewModel
                });

                this.coordinateSystemManagerContext.SelectedNavigationItem = coordinateSystemsTabViewModel.SelectedTreeItem;
                this.ActiveItem                            = coordinateSystemsTabViewModel;
            }

            // Attached on every activation, as OnDeactivate always detaches it.
            this.coordinateSystemManagerContext.SelectedCategoryChanged += OnCoordinateSystemManagerContextSelecteCategoryChanged;
        }

        protected override void OnDeactivate(bool close)
        {
            this.coordinateSystemManagerContext.SelectedCategoryChanged -= OnCoordinateSystemManagerContextSelecteCategoryChanged;
            this.coordinateSystemManagerContext.EventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
        }

        private void OnCoordinateSystemManagerContextSelecteCategoryChanged(object sender, EventArgs e)
        {
            // Returning early when the indices already agree stops the setter below from echoing
            // the same index back to the context.
            if (this.SelectedTabIndex == coordinateSystemManagerContext.SelectedTabIndex)
            {
                return;
            }

            this.SelectedTabIndex = coordinateSystemManagerContext.SelectedTabIndex;

            string dataType = this.coordinateSystemManagerContext.CurrentDataTemplate;

            // In these templates, switching category selects the first tree item of the new tab,
            // so the content shown matches the new tab.
#if OTHER_DOMAIN_VERSION
            if (string.Equals(dataType, ContentTemplateNavigationFeedback)
                || string.Equals(dataType, ContentTemplateSearch)
                || string.Equals(dataType, ContentTemplateEdit)
                || string.Equals(dataType, ContentTemplateUpdateCoordinateSystemFile)
                || string.Equals(dataType, ContentTemplateLoadProjectionFile)
                || string.Equals(dataType, ContentTemplateLoadModelFile))
            {
                var activeItem = ActiveItem as CoordinateSystemManagerBaseTabViewModel;

                if (activeItem != null)
                {
                    // FirstOrDefault gives null when the tab has no tree items, which leaves
                    // nothing selected.
                    activeItem.SelectedTreeItem = activeItem.NavigationTreeItems.FirstOrDefault();
                }
            }
#endif

            NotifyOfPropertyChange("SelectedTabIndex");
        }

        private void ReloadItems()
        {
            foreach (var itemViewModel in Items)
            {
                // Tabs that do not implement IReloadable are skipped and keep their current data.
                var reloadable = itemViewModel as IReloadable;

                if (reloadable != null)
                {
                    reloadable.Reload();
                }
            }
        }

        #endregion Methods
    }
}
