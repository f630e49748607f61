/*
 * Converts a GeoJSON.Net FeatureCollection into domain entities: Line, Area and technical point
 * entities, all placed on one survey layer and tagged with a WGS84 CRS. TryCreateEntities walks
 * the features. It turns each feature's properties into a CodeInstance and also gathers them into
 * one attribute dictionary for the whole collection. It then hands the geometry to
 * CreateAndAddEntity, which dispatches on the geometry type to the curve, polygon and point
 * builders. Every builder ends in CreatePoint, which reprojects through the Converter from the
 * declared CRS when there is one. Geometry that cannot be built is mostly dropped rather than
 * failing the import.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using GeoJSON.Net.CoordinateReferenceSystem;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using JetBrains.Annotations;
using Alrinor.Sprout.Data.Gml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Area = Alrinor.Sprout.Dom.Features.Area;
using Conversion = Alrinor.Sprout.Geomatics.Geospatial.Conversion;
using Feature = GeoJSON.Net.Feature.Feature;
using GeoJSONPolygon = GeoJSON.Net.Geometry.Polygon;
using IPosition = GeoJSON.Net.Geometry.IPosition;
using Point = GeoJSON.Net.Geometry.Point;
using Polygon = Alrinor.Sprout.Geometry.Shapes.Polygon;

namespace Alrinor.Sprout.Data.Gml.Import.GeoJson
{
    public abstract partial class GeoJSONImport
    {
        /// <summary>
        /// Tries to convert the <paramref name="featureCollection"/> into a list of entities with the given
        /// <paramref name="sourceName"/> and created for the given <paramref name="dataSource"/>.
        /// </summary>
        public static bool TryCreateEntities(
            [NotNull] FeatureCollection featureCollection,
            [NotNull] string sourceName,
            [CanBeNull] IDataSource dataSource,
            out IList<Entity> entities,
            out IDictionary<string, object> attributes)
        {
            // Outputs are set before the guards, so even a false result gives the caller empty,
            // non-null collections.
            entities = new List<Entity>();
            attributes = new Dictionary<string, object>();

            if (featureCollection == null)
                return false;

            if (dataSource == null)
                return false;

            if (string.IsNullOrEmpty(sourceName))
                return false;

            // One layer is built per call and shared by every entity created from this collection.
            ILayer layer = new Layer
            {
                Name = sourceName,
                LayerKind = LayerKind.Survey,
                DataSource = dataSource,
                Style = Base.Extensions.GetFeatureStyle()
            };

            // A null converter means coordinates are used as WGS84 degrees without reprojection;
            // see GetConverter.
            Converter converter = GetConverter(featureCollection.CRS);

            foreach (Feature feature in featureCollection.Features)
            {
                // A feature-level CRS replaces the collection's converter for this feature only.
                Converter featureConverter = feature.CRS != null ? GetConverter(feature.CRS) : converter;

                ICodeInstance codeInstance = null;
                // Created fresh for each feature so its CodeInstance holds only that feature's
                // properties, while the attributes output gathers values across all features.
                Dictionary<string, object> codeAttributes = new();

                // A feature with null or empty properties gets no CodeInstance, but its geometry
                // is still imported.
                if (feature.Properties is IDictionary<string, object>
                    {
                        Count: > 0
                    } properties)
                {
                    IEnumerator<KeyValuePair<string, object>> enumerator = properties.GetEnumerator();

                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<string, object> item = enumerator.Current;
                            object                       value = ToCodeAttributeValue(item.Value);
                            // TryAdd keeps the first value for a key, so across features
                            // attributes keeps the earliest one: two features with "height" values
                            // 3 and then 5 leave attributes["height"] at 3.
                            codeAttributes.TryAdd(item.Key, value);
                            attributes.TryAdd(item.Key, value);
                        }
                    }
                    finally
                    {
                        // The finally block disposes the enumerator even when ToCodeAttributeValue
                        // throws part way through.
                        enumerator?.Dispose();
                    }

                    if (codeAttributes.Count > 0)
                        codeInstance = new CodeInstance(sourceName, dataSource) { Attributes = codeAttributes };
                }

                // A null geometry adds no entity, yet the feature's properties remain in
                // attributes.
                CreateAndAddEntity(feature.Geometry, featureConverter, dataSource, layer, codeInstance, entities);
            }

            // True when at least one entity or one attribute came out, so a collection with
            // properties but no usable geometry still counts as success.
            return entities.Count > 0 || attributes.Count > 0;
        }

        /// <summary>
        /// Appends zero or more entities for one geometry; the parameters are typed object and cast
        /// later, so each must be a Converter, IDataSource, ILayer or ICodeInstance respectively,
        /// or null. A geometry type not matched by the switch adds nothing.
        /// </summary>
        private static void CreateAndAddEntity(
            [CanBeNull] object geometryObject,
            [CanBeNull] object converter,
            [CanBeNull] object dataSource,
            [CanBeNull] object layer,
            [CanBeNull] object codeInstance,
            ICollection<Entity> entities)
        {
            if (geometryObject == null)
                return;

            switch (geometryObject)
            {
                case GeometryCollection geometryCollection:
                    // Children recurse with the same converter and the same CodeInstance object,
                    // so all entities from one collection share that instance.
                    foreach (IGeometryObject childGeometryObject in geometryCollection.Geometries)
                        CreateAndAddEntity(childGeometryObject, converter, dataSource, layer, codeInstance, entities);

                    break;

                case LineString geoJSONLineString:
                    // A null curve here means fewer than two usable positions were left.
                    ICurve curve = CreateCurve(geoJSONLineString, converter);

                    if (curve != null)
                        entities.AddIfNotNull(CreateLine(
                                                  curve,
                                                  dataSource,
                                                  layer,
                                                  codeInstance));
                    
                    break;

                case MultiLineString geoJSONMultiLineString:
                    ICurve multiLineStringCurve = CreateMultiLine(geoJSONMultiLineString, converter);

                    if (multiLineStringCurve != null)
                        entities.AddIfNotNull(CreateLine(
                                                  multiLineStringCurve,
                                                  dataSource,
                                                  layer,
                                                  codeInstance));

                    break;

                case MultiPoint geoJSONMultiPoint:
                    // Each member becomes its own technical point; members with NaN coordinates or
                    // a failed conversion are skipped while the rest are still added.
                    foreach (IPoint3 point in geoJSONMultiPoint.Coordinates.Select((Func<Point, IPoint3>)(geoJSONPoint => CreatePoint(
                                                                                                              geoJSONPoint
                                                                                                                  .Coordinates,
                                                                                                              converter))))
                        if (point != null)
                            entities.AddIfNotNull(CreateTechnicalPoint(
                                                      point,
                                                      dataSource,
                                                      layer,
                                                      codeInstance));

                    break;

                case MultiPolygon geoJSONMultiPolygon:
                    // All member polygons are merged into one Polygon, so a MultiPolygon yields at
                    // most one Area.
                    Polygon multiPolygon = CreateMultiPolygon(geoJSONMultiPolygon, converter);

                    if (multiPolygon != null)
                        entities.AddIfNotNull(CreateArea(
                                                  multiPolygon,
                                                  dataSource,
                                                  layer,
                                                  codeInstance));

                    break;

                case Point geoJSONPoint:
                    IPoint3 point3 = CreatePoint(geoJSONPoint.Coordinates, converter);

                    if (point3 != null)
                        entities.AddIfNotNull(CreateTechnicalPoint(
                                                  point3,
                                                  dataSource,
                                                  layer,
                                                  codeInstance));

                    break;

                case GeoJSONPolygon geoJSONPolygon:
                    Polygon polygon = CreatePolygon(geoJSONPolygon, converter);

                    if (polygon != null)
                        entities.AddIfNotNull(
                            CreateArea(polygon, dataSource, layer, codeInstance));

                    break;
            }
        }

        /// <summary>
        /// Wraps a shape in an Area with a WGS84 CRS; CodeInstances is null rather than an empty
        /// list when there is no code instance.
        /// </summary>
        [CanBeNull]
        private static Area CreateArea([NotNull] object shape, [CanBeNull] object dataSource, [CanBeNull]
                                                                               object layer, [CanBeNull] object codeInstance)
        {
            Area area =
                new()
                {
                    Shape = (IShape)shape,
                    CRS = new Dom.CoordinateReferenceSystem(Dom.CoordinateReferenceSystem.WGS84),
                    DataSource = (IDataSource)dataSource,
                    Layer = (ILayer)layer,
                    CodeInstances = codeInstance != null
                        ? new List<ICodeInstance>
                        {
                            (ICodeInstance)codeInstance
                        }
                        : null
                };

            return area;
        }

        /// <summary>
        /// Keeps only non-null positions that CreatePoint accepts, then returns a LineSegment for
        /// exactly two points or a LineSegmentStrip for more, with the dimension of the first
        /// point. Example: three positions where one has a NaN latitude leave two points and give a
        /// LineSegment; two such bad positions leave one point and give null.
        /// </summary>
        [CanBeNull]
        private static ICurve CreateCurve([CanBeNull] IReadOnlyCollection<IPosition> geoJSONPositions, [CanBeNull] object converter)
        {
            if (geoJSONPositions == null || geoJSONPositions.Count < 2)
                return null;

            var points = new List<IPoint3>();

            foreach (IPosition geoJSONPosition in geoJSONPositions.WhereNotNull())
                points.AddIfNotNull(CreatePoint(geoJSONPosition, converter));

            return
                points.Count < 2
                    ? null
                    : points.Count == 2
                        ? new LineSegment(
                            points[0],
                            points[1],
                            points[0]
                                .GetDimension())
                        : new LineSegmentStrip(points, points[0]
                            .GetDimension());
        }

        /// <summary>
        /// Overload for a LineString passed as object; the cast throws for any other type, and the
        /// ReadOnlyCollection of positions then binds to the typed overload above.
        /// </summary>
        [CanBeNull]
        private static ICurve CreateCurve(object geoJSONLineString, object converter)
        {
            if (geoJSONLineString == null)
                return null;

            ReadOnlyCollection<IPosition>? positions = ((LineString)geoJSONLineString).Coordinates;

            if (positions == null)
                return null;

            if (positions.Count == 0)
                return null;

            ICurve curve = CreateCurve(positions, converter);

            return curve;
        }

        /// <summary>
        /// Builds one curve from all line strings, skipping any that yield no curve; returns null
        /// if none remain.
        /// </summary>
        [CanBeNull]
        private static ICurve CreateMultiLine([CanBeNull] object geoJSONMultiLineString, object converter)
        {
            if (geoJSONMultiLineString == null)
                return null;

            ReadOnlyCollection<LineString>? coordinates = ((MultiLineString)geoJSONMultiLineString).Coordinates;

            if (coordinates == null)
                return null;

            if (coordinates.Count == 0)
                return null;

            // Line strings that fail to convert are left out of the list.
            List<ICurve> curves = coordinates.Select(geoJSONLineString => CreateCurve(geoJSONLineString, converter))
                                             .Where(c => c != null)
                                             .ToList();

            int count = curves.Count;

            if (count == 0) return null;
            // A single surviving line string is returned as its own curve, not wrapped in a
            // Polyline.
            if (count == 1) return curves[0];

            // The Polyline takes the dimension of the first curve.
            return new Polyline(curves, curves[0]
                .GetDimension());
        }

        /// <summary>
        /// Same construction as CreateArea but produces a Line entity for a curve shape.
        /// </summary>
        [CanBeNull]
        private static Line CreateLine([NotNull] object shape, [CanBeNull] object dataSource,
                                       [CanBeNull] object layer, [CanBeNull] object codeInstance)
        {
            Line line =
                new()
                {
                    Shape = (IShape)shape,
                    CRS = new Dom.CoordinateReferenceSystem(Dom.CoordinateReferenceSystem.WGS84),
                    DataSource = (IDataSource)dataSource,
                    Layer = (ILayer)layer,
                    CodeInstances = codeInstance != null
                        ? new List<ICodeInstance>
                        {
                            (ICodeInstance)codeInstance
                        }
                        : null
                };

            return line;
        }

        /// <summary>
        /// Turns a GeoJSON position into a point holding latitude first and longitude second,
        /// reprojected when a converter is given; returns null for a NaN latitude or longitude or a
        /// failed conversion.
        /// </summary>
        [CanBeNull]
        private static IPoint3 CreatePoint([CanBeNull] object geoJSONPosition, [CanBeNull] object converter)
        {
            if (geoJSONPosition == null)
                return null;

            var position = (IPosition)geoJSONPosition;

            if (double.IsNaN(position.Latitude) || double.IsNaN(position.Longitude))
                return null;

            double latitude = position.Latitude;
            double longitude = position.Longitude;
            // A missing altitude becomes 0 only so the converter receives three coordinates; the
            // final constructor drops it again.
            double altitude = position.Altitude.GetValueOrDefault();

            if (converter != null)
            {
                var coordinateConverter = (Converter)converter;

                // The axis order passed in depends on the source: a geodetic source gets latitude
                // as X, while a projected source gets the position's Longitude value, its first
                // GeoJSON coordinate, as X.
                if (!coordinateConverter.TryConvert(
                        coordinateConverter.IsSourceGeodetic
                            ? new Point3(
                                latitude,
                                longitude,
                                altitude,
                                DimensionKind.XYZ)
                            : new Point3(
                                longitude,
                                latitude,
                                altitude,
                                DimensionKind.XYZ), Direction.Forward,
                        out IPoint3 point3))
                    return null;

                // Reading back, a geodetic target gives latitude from Y and longitude from X;
                // otherwise X and Y are kept in the order the converter returned them.
                latitude = coordinateConverter.IsTargetGeodetic
                    ? point3.GetY()
                            .ToLatitude(AngularUnit.DecimalDegrees)
                    : point3.GetX();

                longitude = coordinateConverter.IsTargetGeodetic
                    ? point3.GetX()
                            .ToLongitude(AngularUnit.DecimalDegrees)
                    : point3.GetY();

                // The converted Z replaces the altitude, but it is kept only when the input
                // position had an altitude.
                altitude = point3.GetZ();
            }
            else
            {
                // Without a converter the raw values are passed through ToLatitude and ToLongitude
                // in decimal degrees.
                latitude = latitude.ToLatitude(AngularUnit.DecimalDegrees);
                longitude = longitude.ToLongitude(AngularUnit.DecimalDegrees);
            }

            // Whether the input had an altitude decides the dimension: with one the point is XYZ,
            // without one Z is NaN and the point is XY.
            return new Point3(latitude, longitude, position.Altitude.HasValue ? altitude : double.NaN, position.Altitude.HasValue
                                  ? DimensionKind.XYZ
                                  : DimensionKind.XY);
        }

        /// <summary>
        /// Builds a Polygon from a GeoJSON polygon's rings, skipping rings that yield no curve;
        /// returns null when none do.
        /// </summary>
        [CanBeNull]
        private static Polygon CreatePolygon([CanBeNull] object geoJSONPolygon, object converter)
        {
            if (geoJSONPolygon == null)
                return null;

            ReadOnlyCollection<LineString>? coordinates = ((GeoJSONPolygon)geoJSONPolygon).Coordinates;

            if (coordinates == null)
                return null;

            int count = coordinates.Count;

            if (count == 0) return null;

            Polygon polygon = null;

            foreach (LineString geoJSONLineString in ((GeoJSONPolygon)geoJSONPolygon).Coordinates)
            {
                ICurve curve = CreateCurve(geoJSONLineString, converter);

                if (curve == null)
                    continue;

                // The first ring of a plain polygon is the outer boundary and later rings are
                // holes. The polygon takes the dimension of the first ring that yields a curve.
                polygon ??= new Polygon(curve.GetDimension());

                // A curve that is not already a Polyline is wrapped in one, and once the polygon
                // has an outer boundary the wrapped ring is added reversed; a curve that is
                // already a Polyline goes in unchanged.
                Polyline polyline = curve as Polyline;

                if (polyline == null)
                {
                    polyline = new Polyline(curve.GetDimension());
                    if (polygon.OuterBoundaryCount == 0) polyline.Add(curve);
                    else polyline.Add(curve.GetReversed());
                }

                if (polygon.OuterBoundaryCount == 0) polygon.AddOuter(polyline);
                else polygon.AddInner(polyline);
            }

            return polygon;
        }

        /// <summary>
        /// Merges every member polygon into one Polygon, giving one outer boundary per member plus
        /// that member's holes.
        /// </summary>
        [CanBeNull]
        private static Polygon CreateMultiPolygon([CanBeNull] object geoJSONMultiPolygon, object converter)
        {
            if (geoJSONMultiPolygon == null)
                return null;

            ReadOnlyCollection<GeoJSONPolygon> coordinates = ((MultiPolygon)geoJSONMultiPolygon).Coordinates;

            if (coordinates == null)
                return null;

            if (((MultiPolygon)geoJSONMultiPolygon).Coordinates.Count == 0)
                return null;

            Polygon polygon = null;

            foreach (GeoJSONPolygon current in ((MultiPolygon)geoJSONMultiPolygon).Coordinates)
            {
                // A null or empty member makes the whole result null, discarding members already
                // built.
                if (current == null) return null;
                if (current.Coordinates == null) return null;
                if (current.Coordinates.Count == 0) return null;

                // isFirstRing is cleared only after a ring converts, so when a member's first ring
                // is dropped its next usable ring becomes that member's outer boundary.
                bool isFirstRing = true;

                foreach (LineString geoJSONLineString in current.Coordinates)
                {
                    ICurve curve = CreateCurve(geoJSONLineString, converter);

                    if (curve == null)
                        continue;

                    // The merged polygon takes the dimension of the first usable ring across all
                    // members.
                    polygon ??= new Polygon(curve.GetDimension());

                    Polyline polyline = curve as Polyline;

                    // The first ring of each member polygon becomes an outer boundary; every later
                    // ring of that member is added as an inner boundary.
                    if (isFirstRing)
                    {
                        if (polyline == null)
                        {
                            polyline = new Polyline(curve.GetDimension());
                            polyline.Add(curve);
                        }

                        polygon.AddOuter(polyline);
                        isFirstRing = false;
                    }
                    else
                    {
                        // Inner rings that need wrapping are reversed before being added, as in
                        // CreatePolygon.
                        if (polyline == null)
                        {
                            polyline = new Polyline(curve.GetDimension());
                            polyline.Add(curve.GetReversed());
                        }

                        polygon.AddInner(polyline);
                    }
                }
            }

            return polygon;
        }

        /// <summary>
        /// Returns a converter to EPSG 4326 only for a NamedCRS whose "name" property parses as an
        /// EPSG code other than 4326; a null CRS, any other CRS kind, an unparsable name or 4326
        /// itself gives null.
        /// </summary>
        private static Converter GetConverter(object? crsObject)
        {
            if (crsObject is NamedCRS named &&
                named.Properties.TryGetValue("name", out object value) &&
                value is string name &&
                Conversion.TryParseEpsgCode(name, out int epsgCode) &&
                epsgCode != 4326)
            {
                return new Converter(epsgCode, 4326);
            }

            return null;
        }

        [CanBeNull]
        private static object ToCodeAttributeValue([CanBeNull] object value)
        {
            if (value == null)
                return null;

            if (value is int or double)
                return value;

            // Values that are not strings, such as a long or a bool, leave stringValue null, so
            // both TryParse calls fail and the value comes back as text; true, for example,
            // becomes "True".
            string? stringValue = value as string;

            int valueInt;

            if (int.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out valueInt)) return valueInt;

            double valueDouble;

            if (double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out valueDouble)) return valueDouble;

            return value.ToString();
        }
    }
}
