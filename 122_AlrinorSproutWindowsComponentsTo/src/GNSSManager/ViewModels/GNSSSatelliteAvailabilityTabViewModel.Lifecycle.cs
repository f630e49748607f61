using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
// (namespace in no part) using Alrinor.Sprout.Dom.Gnss.AlmanacMessages;
// (namespace in no part) using Alrinor.Sprout.Dom.Gnss.Satellites;
// (namespace in no part) using Alrinor.Sprout.Dom.Gnss.SpaceVehicles;
using Alrinor.Sprout.Dom.Persistence.Settings;
// (namespace in no part) using Alrinor.Sprout.Dom.Units;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
// (namespace in no part) using Alrinor.Sprout.Model.Windows.Metadata;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Geospatial.Layers;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.PropertyViewer.Metadata;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.PropertyViewer.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Windows.Math;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Represents the GNSS Obstruction tab.
    /// </summary>
    public partial class GNSSSatelliteAvailabilityTabViewModel : GNSSManagerBaseTabViewModel, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, IHandle<SiteCreatingEventArgs>
    {

        #region Methods

        /// <inheritdoc />
        public override void ToggleDetails()
        {
#if OTHER_DOMAIN_VERSION
            IsProjectDataVisible = !IsProjectDataVisible;
#endif
        }

        void IHandle<SiteCreatingEventArgs>.Handle(SiteCreatingEventArgs message)
        {
            // A site being created replaces whatever overlay was shown; entities that are not
            // points leave the overlay empty.
            OverlayMapSites.Clear();

#if OTHER_DOMAIN_VERSION
            if (message.Entity is IPoint2 point)
            {
                OverlayMapSites.Add(new MapPoint(message.Entity, point, SelectionColor, "marker-star-small"));
            }
#endif
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(object sender, ISettingsChangedEventArgs<UnitSettings> message)
        {
            // Unit settings changes raise a change for the height unit and rescale, so bound
            // values show in the new units.
            NotifyOfPropertyChange("HeightUnit");
            UpdateScaleUnit(UnitSettings);
        }

        /// <inheritdoc />
        protected override void ClearSelection()
        {
            base.ClearSelection();
            SelectedMapSites.Clear();
        }

        /// <inheritdoc />
        protected override void CreateNodes()
        {
#if OTHER_DOMAIN_VERSION
            AddSites(((QueryCache)GNSSManagerContext.Perspective).Sites.OrderBy(i => i.Name, new NaturalSortComparer()), true);
#endif
#if OTHER_DOMAIN_VERSION
            AddGNSSAlmanacs(((QueryCache)GNSSManagerContext.QueryCache).GNSSMessageGroups);
#endif
#if OTHER_DOMAIN_VERSION
            AddReports(((QueryCache)GNSSManagerContext.Perspective).ArchiveAuditLogEntries);
#endif
            ToggleProjectData();
            // The overlay holds only the site currently being created, so it is emptied each time
            // the nodes are rebuilt.
            OverlayMapSites.Clear();
        }

        /// <inheritdoc />
        protected override bool EnforceCreate(PersistenceCatalogEventArgs persistenceCatalogEventArgs)
        {
            // Rebuilding is skipped when the change touches sites or plannings; any other
            // persisted change forces the nodes to be recreated.
            return !persistenceCatalogEventArgs.AnyChangesOfType<Site>() && !persistenceCatalogEventArgs.AnyChangesOfType<GNSSPlanning>();
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            base.OnActivate();

            CreateAndRegisterGlobalCommands();

#if OTHER_DOMAIN_VERSION
            this.DockPaneManager.PaneStateChanged += OnPaneStateChanged;
#endif
        }

        /// <inheritdoc />
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            UnregisterGlobalCommands();

#if OTHER_DOMAIN_VERSION
            this.DockPaneManager.PaneStateChanged -= OnPaneStateChanged;
#endif

            // The coordinator may never have been assigned, so the handler is only detached when
            // one exists.
            if (this.coordinator != null)
            {
                this.coordinator.ActiveGNSSObstructionChanged -= this.OnActiveGNSSObstructionChanged;
            }
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            // Subscribed before base initialization, so selection changes made while the base sets
            // up still reach the map handler.
            SelectedMapSites.CollectionChanged += OnMapSiteSelectionChanged;

            base.OnInitialize();

            CanShowMapView = ServiceServer != null;

            // The default is a wide view at zoom 2; a known initial position zooms in to 15 and
            // centres there.
            this.ZoomLevel = 2;

#if OTHER_DOMAIN_VERSION
            var position = GetInitialPosition(GNSSManagerContext);
#endif
#if OTHER_DOMAIN_VERSION
            if (position != null)
            {
                this.CurrentLocation = position;
                this.ZoomLevel = 15;
            }
#endif
        }

        /// <inheritdoc />
        protected override void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(sender, e);

            var gNSSPlanningVM = this.SelectedItem as NodeViewModel<GNSSPlanningViewModel>;
            if (gNSSPlanningVM != null)
            {
                // An empty or whitespace id maps to no kernel result instead of a cache lookup.
                this.GNSSKernelResult = gNSSPlanningVM.Id.IsNullOrWhiteSpace() ?
                        null :
                        this.DocumentContext.QueryCache.GNSSPlannings.Find(gNSSPlanningVM.Id);
            }

#if OTHER_DOMAIN_VERSION
            var removedSites = e.RemovedItems.Select(n => n.UntypedObject).WhereNotNull().ToEntitySet();
#endif

            // Disable notification temporarily to avoid unnecessary redraw of all MapSites
            this.SelectedMapSites.IsNotifying = false;

            // Appends go through one appender while notifications are off; flipping IsNotifying
            // back to true after the using block lets the collection report the whole batch
            // instead of one event per point.
            using (var selectionAppender = new BindableCollectionAppender<MapPoint>(this.SelectedMapSites))
            {
#if OTHER_DOMAIN_VERSION
                foreach (var removedSite in removedSites.OfType<Site>())
                {
#if OTHER_DOMAIN_VERSION
                    foreach (var mapPoint in this.MapSites.Where(pair => pair.CollectionId.EqualsUnicode(removedSite.Id)))
                    {
                        mapPoint.MarkerStyleId = this.defaultColor;
                    }
#endif
                }
#endif

                foreach (var addedSite in e.SelectedEntities.OfType<Site>())
                {
#if OTHER_DOMAIN_VERSION
                    foreach (var mapPoint in this.MapSites.Where(pair => pair.CollectionId.EqualsUnicode(addedSite.Id)))
                    {
                        mapPoint.MarkerStyleId = this.SelectionColor;

                        // A site can own several map points with the same CollectionId, so the
                        // check skips a point once any point of that site is already in the
                        // selection, keeping one entry per site.
                        if (this.SelectedMapSites.Any(pair => pair.CollectionId.EqualsUnicode(mapPoint.CollectionId)))
                        {
                            continue;
                        }

                        selectionAppender.Add(mapPoint);
                    }
#endif
                }

                // remove points of sites that are no longer selected
#if OTHER_DOMAIN_VERSION
                selectionAppender.RemoveRange(this.SelectedMapSites.Where(mapPoint => removedSites.Any(entity => entity.Id.EqualsUnicode(mapPoint.CollectionId))));
#endif
            }

            this.SelectedMapSites.IsNotifying = true;

            var gridVM = this.SelectedItem as NodeViewModel<GNSSObstructionGridViewModel>;
            if (gridVM != null)
            {
                // The obstruction is only replaced while the property viewer pane is hidden; with
                // the pane open the current obstruction stays as it is.
                var isGNSSObstructionPaneVisible = DockPaneManagerProvider.Instance.IsVisible(DockPaneKeys.PropertyGridPaneKey);
                if (isGNSSObstructionPaneVisible == false)
                {
                    this.GNSSObstruction = gridVM.Value.DomainObject as IGNSSObstruction;
                }
            }
        }
        #endregion Methods
    }
}
