/*
 * Builds an ArcGIS web map from the catalog's technical points, lines and areas and saves it to a
 * portal as a new item. ExportMap opens one catalog read unit, and inside it the three Export*
 * collectors run in order: points, then lines, then areas. Each collector turns a group of
 * features sharing a code into one FeatureCollectionTable. Each table gets fields, attributes and
 * a renderer from the inherited CodeLookupTable and geometry converted to WGS84. Tables are then
 * grouped by name into layers, and the map's initial viewpoint is taken from the union of the
 * layer extents.
 */
namespace Alrinor.Sprout.Data.Gml.Export.Esri {
    using global::Esri.ArcGISRuntime.Data;
    using global::Esri.ArcGISRuntime.Geometry;
    using global::Esri.ArcGISRuntime.Mapping;
    using global::Esri.ArcGISRuntime.Mapping.Popups;
    using global::Esri.ArcGISRuntime.Portal;
    using global::Esri.ArcGISRuntime.Symbology;
    using Alrinor.Sprout.Data.Gml.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Media.Contracts;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility.Comparer;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
        using Alrinor.Sprout.Extensions;
        using Alrinor.Sprout.Utility;
    using Feature = global::Esri.ArcGISRuntime.Data.Feature;
    using Symbol = global::Esri.ArcGISRuntime.Symbology.Symbol;
    using Polygon = global::Esri.ArcGISRuntime.Geometry.Polygon;
    using Polyline = global::Esri.ArcGISRuntime.Geometry.Polyline;
    using ShapePolygon = Alrinor.Sprout.Geometry.Shapes.Polygon;
    using ShapePolyline = Alrinor.Sprout.Geometry.Shapes.Polyline;

    public sealed class ArcGISFeatureExport : EsriDataExport {
        public ArcGISFeatureExport(DataContext dataContext) : base(dataContext) {}

        /// <summary>
        /// Returns the saved PortalItem, or null when no table came out of the catalog; in that
        /// case nothing is saved. A null user or an empty name throws before any catalog access.
        /// </summary>
        public async Task<PortalItem> ExportMap(PortalUser portalUser, string name, string description, string tags) {
            if (portalUser == null) {
             throw new ArgumentNullException(Resources.ArgumentNullException_Message);
            }

            if (string.IsNullOrEmpty(name)) {
             throw new ArgumentNullException(Resources.ArgumentNullException_Message);
            }

            Map map = new Map(Basemap.CreateTopographic());
            List<FeatureCollectionTable> featureCollectionTables = new List<FeatureCollectionTable>();

            // All three collectors share this single read unit, and every table is created and
            // loaded before the unit is disposed.
            using (ICatalogOperationUnit unit = DataContext.Catalog.BeginRead()) {
                featureCollectionTables.AddRange(await ExportTechnicalPoints(unit));
                featureCollectionTables.AddRange(await ExportLines(unit));
                featureCollectionTables.AddRange(await ExportAreas(unit));
            }

            if (featureCollectionTables.Count == 0) {
                return null;
            }

            EnvelopeBuilder fullExtent = null;
            // Tables with equal TableName are merged into one layer. Groups are ordered by a
            // natural, descending comparison of that name, so a layer "Code10" is added before
            // "Code9".
            var groupedFeatureCollectionTables = featureCollectionTables.GroupBy(t => t.TableName).OrderByDescending(t => t.Key, NaturalStringComparer.DefaultInstance);

            foreach (var geometries in groupedFeatureCollectionTables) {
                FeatureCollection featureCollection = new FeatureCollection(geometries);
                await featureCollection.LoadAsync();

                FeatureCollectionLayer featureCollectionLayer = new FeatureCollectionLayer(featureCollection);
                featureCollectionLayer.Name = geometries.Key;
                await featureCollectionLayer.LoadAsync();

                // The first layer's extent seeds the builder and each later layer is unioned in,
                // so the viewpoint covers all layers.
                if (fullExtent == null) {
                 fullExtent = new EnvelopeBuilder(featureCollectionLayer.FullExtent);
                } else {
                 fullExtent.UnionOf(featureCollectionLayer.FullExtent);
                }

                map.OperationalLayers.Add(featureCollectionLayer);
            }

            if (fullExtent != null) {
                // Expands the combined extent by a factor of 2 so the features do not touch the
                // view's edges.
                fullExtent.Expand(2d);
                map.InitialViewpoint = new Viewpoint(fullExtent.Extent);
            }

            await map.LoadAsync();
            // An empty description falls back to the name. Empty tags fall back to a single tag
            // equal to the name; otherwise tags are split on commas.
            return await map.SaveAsAsync(portalUser.Portal, null, name, string.IsNullOrEmpty(description) ? name : description, string.IsNullOrEmpty(tags) ? new string[] { name } : tags.Split(','), null, true);
        }

        /// <summary>
        /// Groups are keyed by a (codeId, CodeKind) pair. Groups that produce no table are skipped,
        /// and each kept table is loaded before it is returned.
        /// </summary>
        private async Task<IEnumerable<FeatureCollectionTable>> ExportAreas(ICatalogOperationUnit unit) {
            var featureCollectionTables = new List<FeatureCollectionTable>();

            foreach (var feature in GetExportableAreas(unit)) {
                FeatureCollectionTable featureCollectionTable = await Export(feature.Key.Item1, feature.Key.Item2, feature.Value);

                if (featureCollectionTable == null) {
                 continue;
                }

                await featureCollectionTable.LoadAsync();
                featureCollectionTables.Add(featureCollectionTable);
            }

            return featureCollectionTables;
        }

        /// <summary>
        /// Works like ExportAreas but for line groups, each becoming a polyline table.
        /// </summary>
        private async Task<IEnumerable<FeatureCollectionTable>> ExportLines(ICatalogOperationUnit unit) {
            var featureCollectionTables = new List<FeatureCollectionTable>();

            foreach (var feature in GetExportableLines(unit)) {
                FeatureCollectionTable featureCollectionTable = await Export(feature.Key.Item1, feature.Key.Item2, feature.Value);

                if (featureCollectionTable == null) {
                 continue;
                }

                await featureCollectionTable.LoadAsync();
                featureCollectionTables.Add(featureCollectionTable);
            }

            return featureCollectionTables;
        }

        /// <summary>
        /// Point groups are keyed only by code id, because the kind is always Point.
        /// </summary>
        private async Task<IEnumerable<FeatureCollectionTable>> ExportTechnicalPoints(ICatalogOperationUnit unit) {
            var featureCollectionTables = new List<FeatureCollectionTable>();

            foreach (var feature in GetExportableTechnicalPoints(unit)) {
                FeatureCollectionTable featureCollectionTable = await Export(feature.Key, feature.Value);

                if (featureCollectionTable == null) {
                 continue;
                }

                await featureCollectionTable.LoadAsync();
                featureCollectionTables.Add(featureCollectionTable);
            }

            return featureCollectionTables;
        }

        /// <summary>
        /// Builds one polygon table for an area group. Members may be IArea, which uses its polygon
        /// shape, or ILine, whose curves are joined into a single ring. Members of any other type,
        /// or those whose geometry cannot be built, are skipped. Returns null when none remain.
        /// </summary>
        private async Task<FeatureCollectionTable> Export(string codeId, CodeKind codeKind, ICollection<IFeature> features) {
            if (features == null || features.Count == 0) {
                return null;
            }

            IDictionary<string, Field> fields = CreateFields(codeId, codeKind);
            // Positional flags as passed here: hasZ true, hasM false. An empty codeId gives the
            // default area table name.
            FeatureCollectionTable table = new FeatureCollectionTable(fields.Values, GeometryType.Polygon, SpatialReferences.Wgs84, true, false) {
                Title = string.IsNullOrEmpty(codeId) ? Resources.ArcGIS_DefaultTableName_Areas : codeId,
                DisplayName = string.IsNullOrEmpty(codeId) ? Resources.ArcGIS_DefaultTableName_Areas : codeId,
                IsPopupEnabled = true,
                Renderer = CreateRenderer(codeId, codeKind, DataContext.PredefinedLayers?.Area, GeometryType.Polygon),
            };

            var areas = new List<Feature>();

            foreach (var feature in features) {
                Polygon polygon = null;
                IArea area = feature as IArea;

                if (area != null) {
                 // Area and line geometry is read in the local grid reference system before
                 // conversion to WGS84.
                 polygon = CreatePolygon(GetShape(area) as ShapePolygon, area.DataSource, CoordinateReferenceSystem.LocalGrid);
                } else {
                    ILine line = feature as ILine;

                    if (line != null) {
                     polygon = CreatePolygon(GetShape(line) as ICurve, line.DataSource, CoordinateReferenceSystem.LocalGrid);
                    }
                }

                if (polygon == null) {
                 continue;
                }

                // GetCodeInstance overwrites codeKind with the instance's own kind, so attribute
                // values are looked up with that kind. The fields, by contrast, were built with
                // the group's kind.
                areas.Add(table.CreateFeature(GetAttributesValues(GetCodeInstance(feature, out codeKind), codeKind, fields), polygon));
            }

            if (areas.Count == 0) {
                return null;
            }

            // All features are added in one batch after the loop rather than one at a time.
            await table.AddFeaturesAsync(areas);

            // The popup is derived from the first feature's attributes, so it lists the fields
            // that feature carries.
            if (table.PopupDefinition == null) {
                table.PopupDefinition = CreatePopupDefinition(areas[0]);
            }

            return table;
        }

        /// <summary>
        /// Polyline counterpart of the area export. Each line's curves become polyline parts, and
        /// lines with no usable part are dropped.
        /// </summary>
        private async Task<FeatureCollectionTable> Export(string codeId, CodeKind codeKind, ICollection<ILine> lines) {
            if (lines == null || lines.Count == 0) {
                return null;
            }

            IDictionary<string, Field> fields = CreateFields(codeId, codeKind);
            FeatureCollectionTable table = new FeatureCollectionTable(fields.Values, GeometryType.Polyline, SpatialReferences.Wgs84, true, false) {
                Title = string.IsNullOrEmpty(codeId) ? Resources.ArcGIS_DefaultTableName_Lines : codeId,
                DisplayName = string.IsNullOrEmpty(codeId) ? Resources.ArcGIS_DefaultTableName_Lines : codeId,
                IsPopupEnabled = true,
                Renderer = CreateRenderer(codeId, codeKind, DataContext.PredefinedLayers?.Line, GeometryType.Polyline),
            };

            var polylines = new List<Feature>();

            foreach (var line in lines) {
                Polyline polyline = CreatePolyline(GetShape(line) as ICurve, line.DataSource, CoordinateReferenceSystem.LocalGrid);

                if (polyline == null) {
                 continue;
                }

                polylines.Add(table.CreateFeature(GetAttributesValues(GetCodeInstance(line, out codeKind), codeKind, fields), polyline));
            }

            if (polylines.Count == 0) {
                return null;
            }

            await table.AddFeaturesAsync(polylines);

            if (table.PopupDefinition == null) {
                table.PopupDefinition = CreatePopupDefinition(polylines[0]);
            }

            return table;
        }

        /// <summary>
        /// Point export. Unlike lines and areas, each point is converted from its own CRS(), and
        /// its attributes come from the first code instance of its abstract point, if any.
        /// </summary>
        private async Task<FeatureCollectionTable> Export(string codeId, ICollection<ITechnicalPoint> technicalPoints) {
            if (technicalPoints == null || technicalPoints.Count == 0) {
                return null;
            }

            IDictionary<string, Field> fields = CreateFields(codeId, CodeKind.Point);
            FeatureCollectionTable table = new FeatureCollectionTable(fields.Values, GeometryType.Point, SpatialReferences.Wgs84, true, false) {
                Title = string.IsNullOrEmpty(codeId) ? Resources.ArcGIS_DefaultTableName_Points : codeId,
                DisplayName = string.IsNullOrEmpty(codeId) ? Resources.ArcGIS_DefaultTableName_Points : codeId,
                IsPopupEnabled = true,
                Renderer = CreateRenderer(codeId, CodeKind.Point, DataContext.PredefinedLayers?.Point, GeometryType.Point),
            };

            var points = new List<Feature>();

            foreach (var technicalPoint in technicalPoints) {
                MapPoint mapPoint = CreateMapPoint(technicalPoint, technicalPoint.DataSource, technicalPoint.CRS());

                if (mapPoint == null) {
                 continue;
                }

                points.Add(table.CreateFeature(GetAttributesValues(technicalPoint.AbstractPoint?.CodeInstances?.FirstOrDefault(), CodeKind.Point, fields), mapPoint));
            }

            if (points.Count == 0) {
                return null;
            }

            await table.AddFeaturesAsync(points);

            if (table.PopupDefinition == null) {
                table.PopupDefinition = CreatePopupDefinition(points[0]);
            }

            return table;
        }

        /// <summary>
        /// Starts from the predefined layer's style. A style registered for the code replaces it,
        /// except for points whose code style has a transparent stroke color, because the point
        /// marker is drawn only in the stroke color. With no usable style the result is null.
        /// </summary>
        private Renderer CreateRenderer(string codeId, CodeKind codeKind, ILayer layer, GeometryType geometryType) {
            IShapeStyle style = layer?.Style;
            CodeInfo codeInfo;

            if (!string.IsNullOrEmpty(codeId) && CodeLookupTable != null && CodeLookupTable.TryGet(codeId, codeKind, out codeInfo)) {
                if (codeInfo?.Style != null) {
                    if (geometryType != GeometryType.Point || !codeInfo.Style.StrokeColor.IsTransparent()) {
                        style = codeInfo.Style;
                    }
                }
            }

            return CreateRenderer(style, geometryType);
        }

        /// <summary>
        /// Points become 5-unit circles in the stroke color. Polylines use the stroke pattern,
        /// color and thickness. Polygons are filled with the shading pattern and color and outlined
        /// with the stroke settings. Other geometry types give null.
        /// </summary>
        private static Renderer CreateRenderer(object style, GeometryType geometryType) {
            if (style == null) {
                return null;
            }

            Symbol symbol;

            switch (geometryType) {
            case GeometryType.Point:
                symbol = new SimpleMarkerSymbol(SimpleMarkerSymbolStyle.Circle, ToColor(((IShapeStyle)style).StrokeColor), 5);

                return new SimpleRenderer(symbol);
            case GeometryType.Polyline:
                symbol = new SimpleLineSymbol(ToStrokePattern(((IShapeStyle)style).StrokePattern), ToColor(((IShapeStyle)style).StrokeColor), ToStrokeThickness(((IShapeStyle)style).StrokeThickness));

                return new SimpleRenderer(symbol);
            case GeometryType.Polygon:
                symbol = new SimpleFillSymbol(ToSimpleFillSymbolStyle(((IShapeStyle)style).ShadingPattern), ToColor(((IShapeStyle)style).ShadingColor), new SimpleLineSymbol(ToStrokePattern(((IShapeStyle)style).StrokePattern), ToColor(((IShapeStyle)style).StrokeColor), ToStrokeThickness(((IShapeStyle)style).StrokeThickness)));

                return new SimpleRenderer(symbol);
            }

            return null;
        }

        /// <summary>
        /// The field name falls back to the attribute name when none is given, and the alias falls
        /// back to the name when the description is empty. The fields are passed as length 48, no
        /// domain and nullable. They are editable unless the attribute is derived from geometry.
        /// </summary>
        private static Field CreateField(object codeAttribute, object name) {
            if (codeAttribute == null) {
             return null;
            }

            FieldType fieldType = ToFieldType(((ICodeAttribute)codeAttribute).AttributeType);
            object fieldName = string.IsNullOrEmpty((string)name) ? ((ICodeAttribute)codeAttribute).Name : name;
            object description = string.IsNullOrEmpty(((ICodeAttribute)codeAttribute).Description) ? ((ICodeAttribute)codeAttribute).Name : ((ICodeAttribute)codeAttribute).Description;
            return new Field(fieldType, (string)fieldName, (string)description, 48, null, true, ((ICodeAttribute)codeAttribute).AttributeKind != CodeAttributeKind.DerivedFromGeometry);
        }

        /// <summary>
        /// Returns fields keyed by the original attribute name, so GetAttributesValues can find
        /// them. Reserved Esri names are dropped, and an empty codeId or an unknown code gives an
        /// empty dictionary.
        /// </summary>
        private IDictionary<string, Field> CreateFields(string codeId, CodeKind codeKind) {
            var attributeFields = new Dictionary<string, Field>();

            CodeInfo codeInfo;
            if (!string.IsNullOrEmpty(codeId) && CodeLookupTable != null && CodeLookupTable.TryGet(codeId, codeKind, out codeInfo)) {
                if (codeInfo?.Code?.Attributes != null) {
                    HashSet<string> fieldNames = new HashSet<string>(FieldNameComparer);

                    foreach (var attribute in codeInfo.Code.Attributes.Where(ca => !ReservedEsriFieldNames.Names.Contains(ca.Name))) {
                        var codeAttributeName = attribute.Name;

                        if (fieldNames.Contains(codeAttributeName)) {
                            // A repeated name is first given a sequential numbered suffix after
                            // "_", built against the names already taken.
                            codeAttributeName = NumberedNameBuilder.GetSequentialNameWithPrefix(codeAttributeName + "_", fieldNames);
                        }

                        // The name is then cut to 10 characters while staying unique under
                        // FieldNameComparer. The accepted name is recorded before the regex
                        // replacement below.
                        codeAttributeName = codeAttributeName.GetUniqueTruncatedString(10, fieldNames, FieldNameComparer, "_");
                        fieldNames.Add(codeAttributeName);

                        var field = CreateField(attribute, FieldNameRegex.Replace(codeAttributeName, "_"));
                        if (field != null) {
                            // TryAdd keeps the first field when two attributes share a name.
                            attributeFields.TryAdd(attribute.Name, field);
                        }
                    }
                }
            }

            return attributeFields;
        }

        /// <summary>
        /// Emits pairs keyed by the table's field name, which may be truncated or rewritten, not by
        /// the attribute name. A value is emitted only if the code has a matching field and the
        /// value's runtime type maps to that field's type. For example, an int value for a Real
        /// (Float64) attribute is dropped.
        /// </summary>
        private IEnumerable<KeyValuePair<string, object>> GetAttributesValues(ICodeInstance codeInstance, CodeKind codeKind, IDictionary<string, Field> fields) {
            var values = new List<KeyValuePair<string, object>>();

            CodeInfo codeInfo;
            object attributeValue = null;
            if (codeInstance != null && CodeLookupTable != null && CodeLookupTable.TryGet(codeInstance, codeKind, out codeInfo)) {
                if (codeInfo.Code?.Attributes != null) {
                    var attributesValues = codeInstance.Attributes;

                    foreach (var attribute in codeInfo.Code.Attributes) {
                        if (attributesValues == null) {
                         continue;
                        }

                        if (!CodeLookupTable.TryGetAttributeValue(codeInstance, codeKind, attribute.Name, out attributeValue) || attributeValue == null) {
                         continue;
                        }

                        Field field;
                        if (fields.TryGetValue(attribute.Name, out field)) {
                            if (field.FieldType == ToFieldType(attributeValue)) {
                                values.Add(new KeyValuePair<string, object>(field.Name, attributeValue));
                            }
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Returns null when the point lacks XY or cannot be placed in WGS84 geodetic coordinates.
        /// Z is kept only when the geodetic position has one.
        /// </summary>
        private MapPoint CreateMapPoint(IPoint3 point, IDataSource dataSource, ICoordinateReferenceSystem crs) {
            if (point == null) {
                return null;
            }

            if (!point.HasXY()) {
                return null;
            }

            IPoint3 geodeticPosition = GetWgs84GeodeticPosition(point, dataSource, crs);

            if (geodeticPosition == null) {
                return null;
            }

            // X and Y are angles converted to decimal degrees. The Y value is then passed as the
            // MapPoint x argument and X as y.
            double x = geodeticPosition.GetX().ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            double y = geodeticPosition.GetY().ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            double z = geodeticPosition.GetZ();

            return geodeticPosition.HasZ()
                       ? new MapPoint(y, x, z, SpatialReferences.Wgs84)
                       : new MapPoint(y, x, SpatialReferences.Wgs84);
        }

        /// <summary>
        /// Converts every vertex of the curve with the same data source and CRS. Returns null only
        /// for a null curve.
        /// </summary>
        private IList<MapPoint> CreateMapPoints(IContainsVertices curve, IDataSource dataSource, ICoordinateReferenceSystem crs) {
            if (curve == null) {
             return null;
            }

            List<MapPoint> mapPoints = new List<MapPoint>();

            foreach (IPoint3 point3 in curve.GetVertices()) {
                mapPoints.AddIfNotNull(CreateMapPoint(point3, dataSource, crs));
            }

            return mapPoints;
        }

        /// <summary>
        /// Each outer boundary becomes one part made by concatenating the points of its curves.
        /// Curves yielding fewer than 2 points are left out of the path.
        /// </summary>
        private Polygon CreatePolygon(ShapePolygon polygon, IDataSource dataSource, ICoordinateReferenceSystem crs) {
            if (polygon == null) {
             return null;
            }

            if (polygon.OuterBoundaryCount == 0) {
             return null;
            }

            PolygonBuilder polygonBuilder = new PolygonBuilder(SpatialReferences.Wgs84);

            foreach (ShapePolyline polyline1 in polygon.OuterBoundaries) {
                List<MapPoint> pathPoints = new List<MapPoint>();

                foreach (ICurve curve in polyline1.Curves) {
                    IList<MapPoint> partPoints = CreateMapPoints(curve, dataSource, crs);

                    if (partPoints == null) {
                     continue;
                    }

                    if (partPoints.Count < 2) {
                     continue;
                    }

                    pathPoints.AddRange(partPoints);
                }

                polygonBuilder.AddPart(pathPoints);
            }

            foreach (ShapePolyline polyline2 in polygon.InnerBoundaries) {
                List<MapPoint> pathPoints = new List<MapPoint>();

                // Inner boundaries are walked with the curve order reversed and each curve itself
                // reversed. Their rings therefore run in the opposite direction to the boundary as
                // stored.
                foreach (ICurve curve in polyline2.Curves.Cast<ICurve>().Reverse()) {
                    IList<MapPoint> partPoints = CreateMapPoints(curve.GetReversed(), dataSource, crs);

                    if (partPoints == null) {
                     continue;
                    }

                    if (partPoints.Count < 2) {
                     continue;
                    }

                    pathPoints.AddRange(partPoints);
                }

                polygonBuilder.AddPart(pathPoints);
            }

            if (polygonBuilder.Parts.Count == 0) {
             return null;
            }

            return polygonBuilder.ToGeometry();
        }

        /// <summary>
        /// Unlike the polygon builders, each curve from GetCurves becomes its own polyline part. A
        /// part needs at least 2 points, and null is returned when no part qualifies.
        /// </summary>
        private Polyline CreatePolyline(ICurve curve, IDataSource dataSource, ICoordinateReferenceSystem crs) {
            PolylineBuilder polylineBuilder = new PolylineBuilder(SpatialReferences.Wgs84);

            foreach (var c in GetCurves(curve)) {
                IList<MapPoint> pathPoints = CreateMapPoints(c, dataSource, crs);

                if (pathPoints == null) {
                 continue;
                }

                if (pathPoints.Count < 2) {
                 continue;
                }

                polylineBuilder.AddPart(pathPoints);
            }

            if (polylineBuilder.Parts.Count == 0) {
             return null;
            }

            return polylineBuilder.ToGeometry();
        }

        /// <summary>
        /// Used for line features exported as areas: the points of all curves are joined in order
        /// into a single ring. Returns null when no curve yields at least 2 points.
        /// </summary>
        private Polygon CreatePolygon(ICurve curve, IDataSource dataSource, ICoordinateReferenceSystem crs) {
            PolygonBuilder polygonBuilder = new PolygonBuilder(SpatialReferences.Wgs84);
            List<MapPoint> pathPoints = new List<MapPoint>();

            foreach (var c in GetCurves(curve)) {
                IList<MapPoint> partPoints = CreateMapPoints(c, dataSource, crs);

                if (partPoints == null) {
                 continue;
                }

                if (partPoints.Count < 2) {
                 continue;
                }

                pathPoints.AddRange(partPoints);
            }

            if (pathPoints.Count == 0) {
             return null;
            }

            polygonBuilder.AddPart(pathPoints);

            if (polygonBuilder.Parts.Count == 0) {
             return null;
            }

            return polygonBuilder.ToGeometry();
        }

        /// <summary>
        /// The definition is derived from the given feature, with editing and deleting enabled.
        /// </summary>
        private static PopupDefinition CreatePopupDefinition(object feature) {
            if (feature == null) {
                return null;
            }

            var popupDefinition = PopupDefinition.FromGeoElement((GeoElement)feature) as PopupDefinition;
            popupDefinition.AllowEdit = true;
            popupDefinition.AllowDelete = true;

            return popupDefinition as PopupDefinition;
        }

        /// <summary>
        /// Maps declared attribute types; any other type maps to Unknown.
        /// </summary>
        private static FieldType ToFieldType(CodeAttributeType codeAttributeType) {
            switch (codeAttributeType) {
            case CodeAttributeType.String:
                return FieldType.Text;
            case CodeAttributeType.Int:
                return FieldType.Int32;
            case CodeAttributeType.Real:
                return FieldType.Float64;
            }

            return FieldType.Unknown;
        }

        /// <summary>
        /// Maps a value's runtime type the same way: int to Int32, double to Float64, string to
        /// Text. Other types, such as long or float, map to Unknown.
        /// </summary>
        private static FieldType ToFieldType(object codeAttributeValue) {
            if (codeAttributeValue is int) {
             return FieldType.Int32;
            } else if (codeAttributeValue is double) {
             return FieldType.Float64;
            } else if (codeAttributeValue is string) {
             return FieldType.Text;
            }

            return FieldType.Unknown;
        }

        /// <summary>
        /// Copies alpha, red, green and blue channel by channel.
        /// </summary>
        private static System.Drawing.Color ToColor(Alrinor.Sprout.Media.Color color) {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// LeftDiagonal maps to BackwardDiagonal, RightDiagonal to ForwardDiagonal and Stipple to
        /// Cross. Unlisted patterns fall back to Solid.
        /// </summary>
        private static SimpleFillSymbolStyle ToSimpleFillSymbolStyle(ShadingPattern shadingPattern) {
            switch (shadingPattern) {
            case ShadingPattern.Solid:
                return SimpleFillSymbolStyle.Solid;
            case ShadingPattern.Horizontal:
                return SimpleFillSymbolStyle.Horizontal;
            case ShadingPattern.Vertical:
                return SimpleFillSymbolStyle.Vertical;
            case ShadingPattern.LeftDiagonal:
                return SimpleFillSymbolStyle.BackwardDiagonal;
            case ShadingPattern.RightDiagonal:
                return SimpleFillSymbolStyle.ForwardDiagonal;
            case ShadingPattern.Stipple:
                return SimpleFillSymbolStyle.Cross;
            case ShadingPattern.Diacross:
                return SimpleFillSymbolStyle.DiagonalCross;
            }

            return SimpleFillSymbolStyle.Solid;
        }

        /// <summary>
        /// Four specific pattern codes map to dotted or dashed styles. Every other value, including
        /// 0, draws a solid line.
        /// </summary>
        private static SimpleLineSymbolStyle ToStrokePattern(int strokePattern) {
            switch (strokePattern) {
            case 43690:
                return SimpleLineSymbolStyle.Dot;
            case 61680:
                return SimpleLineSymbolStyle.Dash;
            case 62194:
                return SimpleLineSymbolStyle.DashDot;
            case 64250:
                return SimpleLineSymbolStyle.DashDotDot;
            }

            return SimpleLineSymbolStyle.Solid;
        }

        /// <summary>
        /// Widths of 1 or less, including zero and negatives, give 1. Larger widths are halved, so
        /// 2 gives 1, 3 gives 1.5 and 6 gives 3.
        /// </summary>
        private static double ToStrokeThickness(int width) {
            if (width <= 1) {
             return 1;
            }

            return width / 2d;
        }
    }
}
