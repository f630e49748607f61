/*
 * Builds map display items from workspace entities: sites become points or polylines depending on
 * their shape, and technical points become points only when their position is WGS84 ellipsoidal.
 * Each item carries the feature or point id as label and tooltip, the entity id, and the source
 * object in Tag. CreateMapItems runs each site through the shape dispatch and drops sites whose
 * shape gives no item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    public abstract class MapItemFactory
    {
        public static IEnumerable<MapItem> CreateMapItems(IEnumerable<IEntity> entities)
        {
            if (entities == null) throw new ArgumentNullException("entities");

            var mapItems = new List<MapItem>();

            foreach (var entity in entities)
            {
                var site = entity as ISite;

                // Entities that are not ISite are skipped, and null results are not added.
                if (site != null) mapItems.AddIfNotNull(CreateMapPoint(site));
            }

            return mapItems;
        }

        public static MapPoint CreateMapPoint(ISite site, IPoint2 point, Color color, string styleKey)
        {
            if (site == null) throw new ArgumentNullException("site");
            if (point == null) throw new ArgumentNullException("point");

            var mapPoint = new MapPoint(site.FeatureId, point, color);

            mapPoint.EntityId = site.IdNoThrow();
            mapPoint.StyleKey = styleKey;
            mapPoint.ToolTip = site.FeatureId;
            mapPoint.Tag = site;

            return mapPoint;
        }

        public static MapPoint CreateMapPoint(ITechnicalPoint technicalPoint, IPosition wgs84EllipsoidalPosition, Color color, EntityRepresentationProvider representationProvider)
        {
            if (technicalPoint == null) throw new ArgumentNullException("technicalPoint");
            if (wgs84EllipsoidalPosition == null) throw new ArgumentNullException("wgs84EllipsoidalPosition");

            // Returns null rather than throwing for positions in any other reference system.
            if (!wgs84EllipsoidalPosition.IsWGS84Ellipsoidal()) return null;

            // The direct cast throws InvalidCastException if the position does not also implement
            // IPoint2.
            var mapPoint = new MapPoint(technicalPoint.PointId(), (IPoint2)wgs84EllipsoidalPosition, color);

            mapPoint.EntityId = technicalPoint.IdNoThrow();
            // The style key comes from the representation provider's image key for this point.
            mapPoint.StyleKey = representationProvider.GetRepresentation(technicalPoint).ImageKey;
            mapPoint.ToolTip = technicalPoint.PointId();
            mapPoint.Tag = technicalPoint;

            return mapPoint;
        }

        public static MapItem CreateMapPoint(ISite site)
        {
            if (site == null) throw new ArgumentNullException("site");

            // When the shape implements both interfaces, the point branch wins because it is
            // tested first.
            var point = site.Shape as IPoint2;
            var curve = site.Shape as ICurve;

            if (point != null) return CreateMapPoint(site, point, Colors.Magenta, "Controller");
            if (curve != null) return CreateMapPolyline(site, curve, Colors.Magenta);

            // Any other or null shape yields null, which CreateMapItems drops.
            return null;
        }

        public static MapPolyline CreateMapPolyline(ISite site, ICurve curve, Color color)
        {
            if (site == null) throw new ArgumentNullException("site");
            if (curve == null) throw new ArgumentNullException("curve");

            // Vertices come from the curve's GetVertices; unlike points, polylines get no
            // StyleKey.
            var mapLineString = new MapPolyline(site.FeatureId, curve.GetVertices(), color);

            mapLineString.EntityId = site.IdNoThrow();
            mapLineString.ToolTip = site.FeatureId;
            mapLineString.Tag = site;

            return mapLineString;
        }
    }
}
