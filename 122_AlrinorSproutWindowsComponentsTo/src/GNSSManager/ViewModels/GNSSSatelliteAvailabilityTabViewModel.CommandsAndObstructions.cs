using System;
using System.Collections.Generic;
using System.Linq;
// (namespace in no part) using Alrinor.Sprout.Caliburn;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Geospatial;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss;
using Alrinor.Sprout.Windows.Components.Gnss.Tools;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.GNSS.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Map;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// A <see cref="GNSSSatelliteAvailabilityTabViewModel"/> provides functionality of satellite obstructions.
    /// </summary>
    public partial class GNSSSatelliteAvailabilityTabViewModel : GNSSManagerBaseTabViewModel,
        IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>,
        Caliburn.Micro.IHandle<SiteCreatingEventArgs>
    {
        /// <summary>
        /// Enables center and zoom when either the selected tree node is a site with a 3D point
        /// shape or some map site is selected; the tree selection is checked first, as in CenterTo.
        /// </summary>
        private bool CanCenterTo(object arg)
        {
            if (SelectedItem is NodeViewModel<GNSSSiteViewModel> nodeViewModel)
            {
                if (nodeViewModel.Value.Site is IFeature site && site.Shape is IPoint3)
                    return true;
            }

#if OTHER_DOMAIN_VERSION
            if (SelectedMapSites.FirstOrDefault(i => i.IsSelected) != null)
                return true;
#endif

            return false;
        }

        private bool CanImportGNSSObstruction(object arg) => arg is GNSSObstructionDataItem;

        private bool CanZoomTo(object arg) => CanCenterTo(arg);

        /// <summary>
        /// The tree selection wins; the selected map site is used only when the tree node has no 3D
        /// point shape.
        /// </summary>
        private void CenterTo(object obj)
        {
            IPoint3 point3 = null;

            if (SelectedItem is NodeViewModel<GNSSSiteViewModel> nodeViewModel)
            {
                var site = nodeViewModel.Value.Site;
                point3 = (site as IFeature)?.Shape as IPoint3;
            }

            if (point3 == null)
            {
#if OTHER_DOMAIN_VERSION
                var mapSite = SelectedMapSites.FirstOrDefault(i => i.IsSelected);
#endif

#if OTHER_DOMAIN_VERSION
                if (mapSite != null)
                {
                    var location = mapSite.Location;
                    // The map location is converted to degrees so the new point matches the WGS84
                    // position built below; the height is always 0.
                    var latitude = location.Latitude.Convert(AngularUnit.Degree);
                    point3 = new Point3(latitude, location.Longitude.Convert(AngularUnit.Degree), 0);
                }
#endif
            }

            // When nothing usable is selected, CurrentLocation is left unchanged.
            if (point3 != null)
            {
                CurrentLocation = new Position(CoordinateReferenceSystem.WGS84, point3);
            }
        }

        private void CreateAndRegisterGlobalCommands()
        {
#if OTHER_DOMAIN_VERSION
            CommandProvider.RegisterCommand("GORToolsZoomTo", new DelegateCommand(ZoomTo, CanZoomTo));
#endif
#if OTHER_DOMAIN_VERSION
            CommandProvider.RegisterCommand("GORToolsCenterTo", new DelegateCommand(CenterTo, CanCenterTo));
#endif
            // Set after both registrations so the flag is true only when both commands exist.
            areGlobalCommandsRegistered = true;
        }

        private MapPoint CreateMapPoint(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
                return null;

            // The technical point is converted from WGS84 Cartesian to ellipsoidal coordinates;
            // when that fails no map point is created and null is returned.
            var extendedPosition = new Dom.Extended.ExtendedPosition(technicalPoint, GNSSManagerContext.Perspective);

#if OTHER_DOMAIN_VERSION
            if (extendedPosition.ConvertWGS84CartesianToEllipsoidal())
                return MapItemFactory.CreateMapPoint(technicalPoint, extendedPosition, defaultColor, GNSSManagerContext.Perspective.RepresentationProvider);
            else
                return null;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private void ExportGNSSObstruction(object obj)
        {
            GNSSDataManager.ExportGNSSObstruction(new IGNSSObstruction[] { obj as IGNSSObstruction }, DocumentContext.Perspective);
        }

        /// <summary>
        /// Sources are tried in order: the site of a planning command, the shape of a site command,
        /// then the first technical point in a project perspective that converts. Returns null when
        /// none applies.
        /// </summary>
        private IPosition GetInitialPosition(BaseCommandParameters baseCommandParameters)
        {
            if (baseCommandParameters is CreateGNSSPlanningParameters gnssPlanningParameters && gnssPlanningParameters.Site != null)
            {
                // The site reference is resolved through the document context; a null result or a
                // non-point shape falls through to the next source.
                var site = gnssPlanningParameters.Site.GetObject(DocumentContext as IObjectReferenceResolver);

                if (site is IFeature feature && feature.Shape is Geometry.Contracts.IPoint3 shape)
                    return new Position(CoordinateReferenceSystem.WGS84, shape);
            }

            if (baseCommandParameters is CreateGNSSSiteParameters parameters)
            {
                if (parameters.Shape is Geometry.Contracts.IPoint3 shape)
                    return new Position(CoordinateReferenceSystem.WGS84, shape);
            }

            if (GNSSManagerContext.Perspective is ProjectPerspective)
            {
                // The first technical point that has a position and converts successfully is used;
                // later points are not examined.
#if OTHER_DOMAIN_VERSION
                foreach (var technicalPoint in DocumentContext.Cache.TechnicalPoints)
                {
                    if (technicalPoint.Position != null)
                    {
                        var position = new Dom.Extended.ExtendedPosition(technicalPoint, DocumentContext.Perspective);
                        if (position.ConvertWGS84CartesianToEllipsoidal())
                            return new Position(position);
                    }
                }
#endif
            }

            return null;
        }

        private void ImportGNSSObstruction(object obj)
        {
            if (!(obj is GNSSObstructionDataItem GNSSObstructionItem)) return;

            // When the import returns no points, the existing obstruction points are kept rather
            // than cleared.
            var points = GNSSDataManager.ImportGNSSObstruction();
            if (points.Count == 0) return;

            GNSSObstructionItem.Clear();
            // Points are sorted by their second value before being added, so the obstruction list
            // is ordered by it regardless of the file order.
            GNSSObstructionItem.AddItems(points.OrderBy(o => o.Item2).Select(p => new GNSSObstructionPointDataItem(p.Item1, p.Item2)));
        }

        /// <summary>
        /// Executed when active gnss obstruction changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnActiveGNSSObstructionChanged(object sender, EventArgs e)
        {
            if (coordinator != null)
                GNSSObstruction = (IGNSSObstruction)coordinator.ActiveGNSSObstruction;
        }

        /// <summary>
        /// Updates every tree node and map item matching each modified site by UniqueID; null sites
        /// are skipped.
        /// </summary>
        private void ModifySites(IEnumerable<Alrinor.Sprout.Dom.Features.Site> sites)
        {
            // The appenders wrap the map collections so the removals and additions are applied
            // when they are disposed at the end of the block.
            using (var mapSiteAppender = new BindableCollectionAppender<MapPoint>(MapSites))
            using (var mapTrajectoryAppender = new BindableCollectionAppender<MapPolyline>(MapTrajectories))
            using (var enumerator = sites.Select(s => s).WhereNotNull().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var modifiedSite = enumerator.Current;

#if OTHER_DOMAIN_VERSION
                    foreach (var node in SitesNodeViewModel.Children.OfType<NodeViewModel<GNSSSiteViewModel>>().Where(m => m.Value.Site.UniqueID == modifiedSite.UniqueID))
                    {
                        node.Value.UpdateSite(modifiedSite, DocumentContext.Perspective.RepresentationProvider.GetRepresentation(modifiedSite));
                        // Child nodes are rebuilt from the updated site so obstructions and
                        // plannings reflect the new data.
                        node.Children.Clear();
                        CreateAndAddGNSSObstructions(node);
                        CreateAndAddGNSSPlanning(node);

                        // A point shape replaces the site's map point and a curve replaces its
                        // trajectory; a shape that is neither leaves both map collections
                        // untouched.
                        if (node.Value.Site.Shape is IPoint2 point2)
                        {
                            // Map items are matched by the UniqueID of the site instance in Tag.
                            mapSiteAppender.RemoveRange(MapSites.Where(m => m.Tag is Alrinor.Sprout.Dom.Features.Site tagSite && tagSite.UniqueID == modifiedSite.UniqueID));
                            mapSiteAppender.Add(MapItemFactory.CreateMapPoint(node.Value.Site, point2, defaultColor, "GORToolsSatelliteAvailabilitySiteMapItem"));
                        }
                        else if (node.Value.Site.Shape is ICurve curve)
                        {
                            mapTrajectoryAppender.RemoveRange(MapTrajectories.Where(m => m.Tag is Alrinor.Sprout.Dom.Features.Site tagSite && tagSite.UniqueID == modifiedSite.UniqueID));
                            mapTrajectoryAppender.Add(MapItemFactory.CreateMapPolyline(node.Value.Site, curve, defaultColor));
                        }
                    }
#endif
                }
            }
        }
    }
}
