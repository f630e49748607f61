using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls.Map;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    using System.Linq;
    // (namespace in no part) using Sprout.Windows.Components.Geospatial;
    // (namespace in no part) using Sprout.Windows.Components.Geospatial.ViewModels;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Utility.Events;

    public partial class GNSSSatelliteAvailabilityTabViewModel
        : GNSSManagerBaseTabViewModel, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, IHandle<SiteCreatingEventArgs>
    {
        #region Methods

        /// <summary>
        /// Centers the map on the selected tree site if it has a point shape, otherwise on the
        /// first selected map point; does nothing if neither gives a point.
        /// </summary>
        private void ZoomTo(object obj)
        {
            IShape? feature = null;
            if (SelectedItem is NodeViewModel<GNSSSiteViewModel> site)
            {
                feature = site.Value.Site?.Shape;
            }

            // A site whose shape is not a point (or has no shape) falls through to the map-point
            // selection.
            IPoint3? point3 = feature as IPoint3;
            if (point3 is null)
            {
#if OTHER_DOMAIN_VERSION
                MapPoint? selectedMapPoint = SelectedMapSites.FirstOrDefault(x => x.IsSelected);
#endif
#if OTHER_DOMAIN_VERSION
                if (selectedMapPoint is not null)
                {
                    var location = selectedMapPoint.Location;
                    // Latitude goes first and longitude second into the point, both in degrees,
                    // with zero height as a 2D point.
                    double lat = location.Latitude.ToLatitude(AngularUnit.Degree);
                    location = selectedMapPoint.Location;
                    double lon = location.Longitude.ToLongitude(AngularUnit.Degree);
                    point3 = new Point3(lat, lon, 0, DimensionKind.TwoD);
                }
#endif
            }

            if (point3 is not null)
            {
                this.CurrentLocation = new Position(CoordinateReferenceSystem.WGS84, point3);

                // Fixed close zoom level, set after the location so the map zooms in on the new
                // center.
                this.ZoomLevel = 17;
            }
        }

        /// <summary>
        /// Only operations that finished without saving are handled; every other state is ignored.
        /// </summary>
        private void OnOperationProcessed(IOperation o)
        {
            // The cast throws if the operation passed in is not an Operation.
            var operation = (Operation)o;
            if (operation.State != OperationState.DoneNoSave)
            {
                return;
            }

            // An operation with no entity still refreshes; one whose entity is not a GNSS planning
            // returns without selecting or refreshing.
            if (operation.Context?.Entity is not null)
            {
                if (operation.Context.Entity is not GNSSPlanning planning)
                {
                    return;
                }

                this.DocumentContext.SelectionManager.Select(this, new SelectedItem(ObjectReference.Create(planning)));
            }

            this.Refresh();
        }

        /// <summary>
        /// Returns the cached site with the same id, so a null site looks up a null id.
        /// </summary>
        private Site? ToQuerySite(Site? s)
        {
            return this.DocumentContext.QueryCache.Sites.Find(s?.Id);
        }

        #endregion
    }
}
