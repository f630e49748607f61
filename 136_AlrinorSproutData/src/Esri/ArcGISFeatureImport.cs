/*
 * Converts features from an ArcGIS Runtime feature layer or query result into the program's own
 * points, lines and areas, each tagged with a code instance built from the feature's attribute
 * fields. Import maps the layer's field schema into a Code, fetches features through the
 * ArcGISFeatureServer within optional corner bounds, converts each feature and gathers its image
 * attachments. It then writes the entities, a code group holding one code per entity kind, and the
 * images through a single catalog read-write unit. TryCreateEntities runs the same conversion
 * without storing anything, taking its code and layer from the first feature's table. The
 * remaining static helpers map field types, geometries and renderer symbols to the program's
 * types.
 */
namespace Alrinor.Sprout.Data.Esri
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using global::Esri.ArcGISRuntime.Symbology;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.Geospatial.Esri;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using NLog;
    using Area = Alrinor.Sprout.Dom.Features.Area;
    using ArcGISFeature = global::Esri.ArcGISRuntime.Data.ArcGISFeature;
    using Attachment = global::Esri.ArcGISRuntime.Data.Attachment;
    using Feature = global::Esri.ArcGISRuntime.Data.Feature;
    using FeatureLayer = global::Esri.ArcGISRuntime.Mapping.FeatureLayer;
    using FeatureQueryResult = global::Esri.ArcGISRuntime.Data.FeatureQueryResult;
    using FeatureTable = global::Esri.ArcGISRuntime.Data.FeatureTable;
    using Field = global::Esri.ArcGISRuntime.Data.Field;
    using FieldType = global::Esri.ArcGISRuntime.Data.FieldType;
    using GeometryType = global::Esri.ArcGISRuntime.Geometry.GeometryType;
    using LoadStatus = global::Esri.ArcGISRuntime.LoadStatus;
    using MapPoint = global::Esri.ArcGISRuntime.Geometry.MapPoint;
    using Multipoint = global::Esri.ArcGISRuntime.Geometry.Multipoint;
    using Polygon = global::Esri.ArcGISRuntime.Geometry.Polygon;
    using Polyline = global::Esri.ArcGISRuntime.Geometry.Polyline;
    using ReadOnlyPart = global::Esri.ArcGISRuntime.Geometry.ReadOnlyPart;

    /// <summary>Defines the <see cref="ArcGISFeatureImport" />.</summary>
    public sealed partial class ArcGISFeatureImport
    {
        /// <summary>Defines the Logger.</summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>Defines the arcGISFeatureServer.</summary>
        private readonly ArcGISFeatureServer arcGISFeatureServer;

        /// <summary>Defines the dataContext.</summary>
        private readonly DataContext dataContext;

        /// <summary>Initializes a new instance of the <see cref="ArcGISFeatureImport" /> class.</summary>
        /// <param name="dataContext">The dataContext<see cref="DataContext" />.</param>
        /// <param name="arcGISFeatureServer">The arcGISFeatureServer<see cref="ArcGISFeatureServer" />.</param>
        public ArcGISFeatureImport(DataContext dataContext, ArcGISFeatureServer arcGISFeatureServer)
        {
            // Both dependencies are required: the catalog is written through dataContext and
            // features are fetched through arcGISFeatureServer, so a null for either fails here
            // rather than during an import.
            this.dataContext = dataContext ?? throw new ArgumentNullException(nameof(dataContext));
            this.arcGISFeatureServer = arcGISFeatureServer ?? throw new ArgumentNullException(nameof(arcGISFeatureServer));
        }

        /// <summary>The TryCreateEntities.</summary>
        /// <param name="featureQueryResult">The featureQueryResult<see cref="FeatureQueryResult" />.</param>
        /// <param name="dataSource">The dataSource<see cref="DataSource" />.</param>
        /// <param name="entities">The entities<see cref="IList{Entity}" />.</param>
        /// <param name="attributes">The attributes<see cref="IDictionary{string, object}" />.</param>
        /// <returns>The <see cref="bool" />.</returns>
        public static bool TryCreateEntities(FeatureQueryResult featureQueryResult, DataSource dataSource, out IList<Entity> entities, out IDictionary<string, object> attributes)
        {
            // Both outputs are new non-null collections even when false is returned, so callers
            // can enumerate them without null checks.
            entities = new List<Entity>();
            attributes = new Dictionary<string, object>();

            if (featureQueryResult == null)
            {
                return false;
            }

            // Code and layer are taken from the first feature's table and reused for every later
            // feature, so all features are tagged with that table's schema and layer.
            ICode code = null;
            ILayer layer = null;

            foreach (Feature feature in featureQueryResult)
            {
                // While no code could be built, for example because the table had no mappable
                // fields, this check retries with each following feature's table.
                if (code == null)
                {
                    code = CreateCode(feature.FeatureTable);
                }

                if (layer == null)
                {
                    layer = CreateLayer(feature.FeatureTable, dataSource);
                }

                // With no code, code?.Attributes is null and CreateCodeInstance returns null; the
                // feature still yields entities, only without a code instance.
                ICodeInstance codeInstance = CreateCodeInstance(layer.Name, dataSource, code?.Attributes, feature.Attributes);

                // Collects the attribute names seen across all features; TryAdd keeps the first
                // entry for each name and ignores repeats.
                if (codeInstance?.Attributes != null)
                {
                    foreach (KeyValuePair<string, object> item in codeInstance.Attributes)
                    {
                        attributes.TryAdd(item.Key, item.Key);
                    }
                }

                // A null result means the feature had no geometry or an unsupported geometry type,
                // and the feature adds nothing.
                IEnumerable<Entity> entityCollections = CreateEntities(feature, dataSource, layer, codeInstance);
                if (entityCollections != null)
                {
                    foreach (Entity entity in entityCollections.WhereNotNull())
                    {
                        entities.Add(entity);
                    }
                }
            }

            // The result is true when any entity was made, or otherwise when at least one
            // attribute name was collected; an empty query result gives false.
            if (entities.Count > 0)
            {
                return true;
            }

            return attributes.Count > 0;
        }

        /// <summary>The Import.</summary>
        /// <param name="featureLayer">The featureLayer<see cref="FeatureLayer" />.</param>
        /// <param name="maxNumberOfFeatures">The maxNumberOfFeatures<see cref="int" />.</param>
        /// <param name="southWestSelectionCorner">The southWestSelectionCorner<see cref="IPosition" />.</param>
        /// <param name="northEastSelectionCorner">The northEastSelectionCorner<see cref="IPosition" />.</param>
        /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken" />.</param>
        /// <param name="countImportedEntities">The countImportedEntities<see cref="int" />.</param>
        /// <returns>The <see cref="ImportResult" />.</returns>
        public ImportResult Import(FeatureLayer featureLayer, int maxNumberOfFeatures, IPosition southWestSelectionCorner, IPosition northEastSelectionCorner, CancellationToken cancellationToken, out int countImportedEntities)
        {
            // Set before the null check so the out value is defined on every path that returns.
            countImportedEntities = 0;

            if (featureLayer == null)
            {
                throw new ArgumentNullException(nameof(featureLayer));
            }

            string url = featureLayer.Name;
            // When the marker is found after the start of the name, the text before it and the
            // marker's first character are dropped, and the rest becomes the data source and layer
            // name; a name that starts with the marker or lacks it stays whole.
            int indexOf = url.IndexOf(ArcGisFeatureServerUrlPathNameRestPath, StringComparison.InvariantCulture);
            if (indexOf > 0)
            {
                url = url.Substring(indexOf + 1);
            }

            DataSource dataSource = new DataSource
            {
                Name = url,
                DataFormat = ArcGisFeatureServerDataFileFormatName
            };

            ImportResult resultMessage = new ImportResult { DataSource = dataSource };

            // Unlike CreateLayer, this layer's style is derived from the feature layer's renderer
            // through GetFeatureStyle.
            Layer layer = new Layer
            {
                Name = dataSource.Name,
                LayerKind = LayerKind.Feature,
                Style = GetFeatureStyle(featureLayer),
                DataSource = dataSource
            };

            try
            {
                // Result blocks until the layer is loaded and its fields are mapped; any failure
                // arrives as an AggregateException and is handled by the catch below.
                Code code = GetCode(featureLayer).Result;
                if (code == null)
                {
                    // A layer with no mappable fields yields no code, so nothing is fetched and
                    // the result carries only the data source.
                    return resultMessage;
                }

                // A corner is passed only when it has X and Y; otherwise null goes in its place. A
                // non-null corner that is not an IPoint3 makes the cast throw
                // InvalidCastException, which the catch turns into a failed result.
                IPosition southWestCorner = southWestSelectionCorner != null && southWestSelectionCorner.HasXY() ? southWestSelectionCorner : null;
                IPosition northEastCorner = northEastSelectionCorner != null && northEastSelectionCorner.HasXY() ? northEastSelectionCorner : null;

                IEnumerable<Feature> features = this.arcGISFeatureServer.GetFeatures(featureLayer, maxNumberOfFeatures, (IPoint3)southWestCorner, (IPoint3)northEastCorner, cancellationToken).Result;
                if (features == null)
                {
                    return resultMessage;
                }

                // Every catalog read and write below goes through this one unit, which is disposed
                // when the block ends, whether or not anything was written.
                using (ICatalogOperationUnit catalogOperationUnit = this.dataContext.Catalog.BeginReadWrite())
                {
                    List<Entity> entityCollections = new List<Entity>();
                    // Keyed by attachment id, so an attachment met again on another feature is
                    // downloaded once and gains more owners instead of becoming a second image.
                    Dictionary<long, (Image image, byte[] data)> imagesById = new Dictionary<long, (Image image, byte[] data)>();

                    foreach (Feature feature in features)
                    {
                        // The code instance is named after the feature layer, not the shortened
                        // data source name, and uses the schema read once before the loop.
                        ICodeInstance codeInstance = CreateCodeInstance(featureLayer.Name, dataSource, code.Attributes, feature.Attributes);
                        IEnumerable<Entity> createdEntities = CreateEntities(feature, dataSource, layer, codeInstance);
                        // Features without geometry or with an unsupported geometry are skipped,
                        // and so are their attachments.
                        if (createdEntities == null)
                        {
                            continue;
                        }

                        // Materialized once so the same entity objects go into both the shared
                        // list and the image owners; a multipoint's lazy sequence would create new
                        // point objects on each pass.
                        List<Entity> list = createdEntities.WhereNotNull().ToList();
                        entityCollections.AddRange(list);

                        // Only ArcGISFeature instances expose attachments; other features still
                        // contribute their entities.
                        ArcGISFeature arcGisFeature = feature as ArcGISFeature;
                        if (arcGisFeature == null)
                        {
                            continue;
                        }

                        // Waits synchronously for the attachment list and keeps only attachments
                        // whose trimmed content type is one of the accepted image media types.
                        foreach (Attachment attachment in arcGisFeature.GetAttachmentsAsync().Result.Where(a => IsImageMediaTypeName(a.ContentType?.Trim())))
                        {
                            if (!imagesById.TryGetValue(attachment.Id, out (Image image, byte[] data) valueTuple))
                            {
                                Image image = new Image { DataSource = dataSource, Name = attachment.Name };
                                valueTuple = (image, GetImageData(attachment));
                                imagesById.Add(attachment.Id, valueTuple);
                            }

                            // Every entity made from the current feature becomes an owner, for
                            // example all three points of a three-point multipoint.
                            valueTuple.image.Owners.AddRange(list);
                        }
                    }

                    countImportedEntities = entityCollections.Count;

                    // With nothing converted, no code table or image is written and
                    // HasDataImported is left as it was.
                    if (countImportedEntities > 0)
                    {
                        // Reuses the single lookup table already in the catalog or starts a new
                        // one; more than one stored table makes SingleOrDefault throw, which ends
                        // in the catch.
                        CodeLookupTable catalogCode = catalogOperationUnit.Get<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();
                        CodeTableBuilder codeTableBuilder = new CodeTableBuilder();
                        var codeGroup = CodeGroup.CreateDefaultCodeGroup();

                        // Each Put stores only the entities of its type and adds a copy of the
                        // code with the matching kind, so a layer with both points and polygons
                        // yields two codes with the same name and different kinds.
                        Put<TechnicalPoint>(entityCollections, codeGroup, code, catalogOperationUnit);
                        Put<Line>(entityCollections, codeGroup, code, catalogOperationUnit);
                        Put<Area>(entityCollections, codeGroup, code, catalogOperationUnit);
                        Put<Figure>(entityCollections, codeGroup, code, catalogOperationUnit);

                        codeTableBuilder.AddCodeGroup(codeGroup);
                        // The filled code group is registered under this data source, and the
                        // updated table is then written back to the catalog.
                        catalogCode.AddFieldCodeTable(dataSource, codeTableBuilder, true);
                        catalogOperationUnit.Put<CodeLookupTable>(catalogCode, true);

                        // Images whose data could not be read or was empty are not stored,
                        // although they were still given owners above.
                        foreach ((Image image, byte[] data) in imagesById.Values)
                        {
                            if (data != null)
                            {
                                Dom.Persistence.ImageExtensions.ImportImage(image, catalogOperationUnit, data, true);
                                catalogOperationUnit.Put<Image>(image, false);
                            }
                        }

                        resultMessage.HasDataImported = true;
                    }
                }
            }
            catch (Exception exceptionVariable0)
            {
                // Every failure, including exceptions wrapped by Result and failed casts, is
                // reported through the result instead of being thrown; HasDataImported is set to
                // false even if writes had already been made through the unit.
                resultMessage.HasDataImported = false;
                resultMessage.Exception = exceptionVariable0;
                Logger.Error(exceptionVariable0);
            }

            return resultMessage;
        }

        #region Methods for converting to generic types

        /// <summary>The CreateCode.</summary>
        /// <param name="featureTable">The featureTable<see cref="object" />.</param>
        /// <returns>The <see cref="Code" />.</returns>
        internal static Code CreateCode(object featureTable)
        {
            // A null table gives null fields and so a null code; a non-null object that is not a
            // FeatureTable makes the cast throw InvalidCastException.
            IReadOnlyList<Field> fields = ((FeatureTable)featureTable)?.Fields;
            if (fields == null || fields.Count == 0)
            {
                return null;
            }

            // Fields whose types have no mapping are dropped, so a table holding only unmappable
            // fields also gives null.
            List<ICodeAttribute> list = CreateCodeAttributes(fields).ToList();
            if (list.Count <= 0)
            {
                return null;
            }

            // The code is named after the table's feature layer when it has one and after the
            // table name otherwise, the same rule that CreateLayer uses.
            string codeName = ((FeatureTable)featureTable).FeatureLayer?.Name ?? ((FeatureTable)featureTable).TableName;

            Code code = new Code(codeName);
            code.Attributes.AddRange(list);
            return code;
        }

        /// <summary>The CreateArea.</summary>
        /// <param name="shape">The shape<see cref="object" />.</param>
        /// <param name="dataSource">The dataSource<see cref="object" />.</param>
        /// <param name="layer">The layer<see cref="object" />.</param>
        /// <param name="codeInstance">The codeInstance<see cref="object" />.</param>
        /// <returns>The <see cref="Area" />.</returns>
        private static Area CreateArea(object shape, object dataSource, object layer, object codeInstance)
        {
            // The WGS84 reference system matches the decimal-degree coordinates that
            // CreateEntities reads; a null code instance leaves CodeInstances null rather than an
            // empty list.
            Area area = new Area
            {
                Shape = (IShape)shape,

                CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
                DataSource = (IDataSource)dataSource,
                Layer = (ILayer)layer,
                CodeInstances = codeInstance == null ? null : new List<ICodeInstance> { (ICodeInstance)codeInstance }
            };

            return area;
        }

        /// <summary>The CreateCodeAttributes.</summary>
        /// <param name="fields">The fields<see cref="IEnumerable{Field}" />.</param>
        /// <returns>The <see cref="IEnumerable{ICodeAttribute}" />.</returns>
        private static IEnumerable<ICodeAttribute> CreateCodeAttributes(IEnumerable<Field> fields)
        {
            IList<ICodeAttribute> codeAttributeCollection = new List<ICodeAttribute>();

            foreach (Field field in fields)
            {
                // Types that ToCodeAttributeType leaves Undefined, such as any type outside its
                // mapping, never become code attributes.
                var codeAttributeType = ToCodeAttributeType(field.FieldType);

                if (codeAttributeType != CodeAttributeType.Undefined)
                {
                    CodeAttribute codeAttribute = new CodeAttribute(field.Name, codeAttributeType);

                    // A field that does not allow nulls becomes a mandatory attribute; nullable
                    // fields keep the attribute's default kind.
                    if (!field.IsNullable)
                    {
                        codeAttribute.AttributeKind = CodeAttributeKind.Mandatory;
                    }

                    // The field alias becomes the description only when it is present, so an empty
                    // alias leaves the description untouched.
                    if (!string.IsNullOrEmpty(field.Alias))
                    {
                        codeAttribute.Description = field.Alias;
                    }

                    codeAttributeCollection.Add(codeAttribute);
                }
            }

            return codeAttributeCollection;
        }

        /// <summary>The CreateCodeInstance.</summary>
        /// <param name="name">The name<see cref="object" />.</param>
        /// <param name="dataSource">The dataSource<see cref="object" />.</param>
        /// <param name="codeAttributes">The codeAttributes<see cref="ICollection{ICodeAttribute}" />.</param>
        /// <param name="attributes">The attributes<see cref="IDictionary{string, object}" />.</param>
        /// <returns>The <see cref="ICodeInstance" />.</returns>
        private static ICodeInstance CreateCodeInstance(object name, object dataSource, ICollection<ICodeAttribute> codeAttributes, IDictionary<string, object> attributes)
        {
            // Without a schema or without feature attributes there is nothing to fill, so no
            // instance is made.
            if (codeAttributes == null || codeAttributes.Count == 0 || attributes == null)
            {
                return null;
            }

            // The name and data source are cast directly, so arguments of other types throw
            // InvalidCastException.
            CodeInstance codeInstance = new CodeInstance((string)name, (IDataSource)dataSource);

            foreach (ICodeAttribute codeAttribute in codeAttributes)
            {
                // Only schema attributes that the feature holds with a non-null value are copied;
                // feature attributes missing from the schema are ignored.
                if (attributes.TryGetValue(codeAttribute.Name, out object attribute) && attribute != null)
                {
                    object value = null;
                    switch (codeAttribute.AttributeType)
                    {
                        case CodeAttributeType.Int:
                            // An int is kept, a long is kept as a long without narrowing, and
                            // anything else is parsed from its text with NumberStyles.Any, so
                            // "1,234" gives 1234; text that fails to parse leaves value null and
                            // the attribute is dropped.
                            if (attribute is int intValue)
                            {
                                value = intValue;
                            }
                            else if (attribute is long longValue)
                            {
                                value = longValue;
                            }
                            else if (int.TryParse(attribute.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out int parsedIntValue))
                            {
                                value = parsedIntValue;
                            }

                            break;
                        case CodeAttributeType.Real:
                            // A double is kept, a float is kept as a float, and anything else is
                            // parsed with the invariant culture, so "3.5" gives 3.5; text that
                            // fails to parse drops the attribute.
                            if (attribute is double doubleValue)
                            {
                                value = doubleValue;
                            }
                            else if (attribute is float floatValue)
                            {
                                value = floatValue;
                            }
                            else if (double.TryParse(attribute.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out double parsedDoubleValue))
                            {
                                value = parsedDoubleValue;
                            }

                            break;
                        default:
                            // Text, date, id and any other attribute types are stored as the
                            // value's ToString text.
                            value = attribute.ToString();
                            break;
                    }

                    if (value != null)
                    {
                        // The dictionary is created on the first converted value, so an instance
                        // with no converted values keeps null attributes.
                        if (codeInstance.Attributes == null)
                        {
                            codeInstance.Attributes = new Dictionary<string, object>();
                        }

                        // TryAdd keeps the first value if the schema lists the same name twice.
                        codeInstance.Attributes.TryAdd(codeAttribute.Name, value);
                    }
                }
            }

            return codeInstance;
        }

        /// <summary>The CreateEntities.</summary>
        /// <param name="arcGisFeature">The arcGisFeature<see cref="object" />.</param>
        /// <param name="dataSource">The dataSource<see cref="object" />.</param>
        /// <param name="layer">The layer<see cref="object" />.</param>
        /// <param name="codeInstance">The codeInstance<see cref="object" />.</param>
        /// <returns>The <see cref="IEnumerable{Entity}" />.</returns>
        private static IEnumerable<Entity> CreateEntities(object arcGisFeature, object dataSource, object layer, object codeInstance)
        {
            IDataSource entityDataSource = (IDataSource)dataSource;
            ILayer entityLayer = (ILayer)layer;
            ICodeInstance entityCodeInstance = (ICodeInstance)codeInstance;

            // A null feature or a feature without geometry gives null, which callers treat as a
            // feature with no entities.
            if (((global::Esri.ArcGISRuntime.Data.GeoElement)arcGisFeature)?.Geometry == null)
            {
                return null;
            }

            global::Esri.ArcGISRuntime.Geometry.Geometry arcGisGeometry = ((global::Esri.ArcGISRuntime.Data.GeoElement)arcGisFeature).Geometry;

            switch (arcGisGeometry.GeometryType)
            {
                case GeometryType.Point:
                    MapPoint mapPoint = arcGisGeometry as MapPoint;
                    if (mapPoint == null)
                    {
                        return null;
                    }

                    // Y is passed before X, both read as decimal degrees; a point without Z gets
                    // NaN, which marks a two-dimensional point.
                    return new[] { CreateTechnicalPoint(mapPoint.Y.ToRawAngle(AngularUnit.DecimalDegrees), mapPoint.X.ToRawAngle(AngularUnit.DecimalDegrees), mapPoint.HasZ ? mapPoint.Z : double.NaN, entityDataSource, entityLayer, entityCodeInstance) };

                case GeometryType.Multipoint:
                    var multipoint = arcGisGeometry as Multipoint;
                    if (multipoint == null)
                    {
                        return null;
                    }

                    // The points are built lazily, so each pass over the returned sequence creates
                    // new entities; callers materialize it once before sharing the objects.
                    return multipoint.Points.Select(p => CreateTechnicalPoint(
                        p.Y.ToRawAngle(AngularUnit.DecimalDegrees),
                        p.X.ToRawAngle(AngularUnit.DecimalDegrees),
                        multipoint.HasZ ? p.Z : double.NaN,
                        entityDataSource,
                        entityLayer,
                        entityCodeInstance));

                case GeometryType.Polygon:
                    var esriPolygon = arcGisGeometry as Polygon;
                    if (esriPolygon == null)
                    {
                        return null;
                    }

                    var polygon = new Alrinor.Sprout.Geometry.Shapes.Polygon(esriPolygon.HasZ ? DimensionKind.XYZ : DimensionKind.XY);

                    // Empty parts are skipped, and each remaining part becomes a polyline added
                    // with AddOuter, so a polygon with two non-empty parts becomes two outer
                    // boundaries.
                    foreach (ReadOnlyPart part in esriPolygon.Parts.Where(p => !p.IsEmpty))
                    {
                        polygon.AddOuter(new Alrinor.Sprout.Geometry.Shapes.Polyline(new LineSegmentStrip(part.Points.Select(p => CreatePoint3(p.Y.ToRawAngle(AngularUnit.DecimalDegrees), p.X.ToRawAngle(AngularUnit.DecimalDegrees), esriPolygon.HasZ ? p.Z : double.NaN)), polygon.Dimension), DimensionKind.XYZ));
                    }

                    return new[] { CreateArea(polygon, entityDataSource, entityLayer, entityCodeInstance) };

                case GeometryType.Polyline:
                    var esriPolyline = arcGisGeometry as Polyline;
                    if (esriPolyline == null)
                    {
                        return null;
                    }

                    // The shape's dimension follows the ArcGIS geometry's HasZ, and every strip is
                    // built with that same dimension.
                    var polyline = new Alrinor.Sprout.Geometry.Shapes.Polyline(esriPolyline.HasZ ? DimensionKind.XYZ : DimensionKind.XY);

                    foreach (ReadOnlyPart part in esriPolyline.Parts.Where(p => !p.IsEmpty))
                    {
                        // Each non-empty part becomes one strip of the polyline, so a two-part
                        // ArcGIS polyline yields a single Line holding two strips.
                        polyline.Add(new LineSegmentStrip(part.Points.Select(p => CreatePoint3(p.Y.ToRawAngle(AngularUnit.DecimalDegrees), p.X.ToRawAngle(AngularUnit.DecimalDegrees), esriPolyline.HasZ ? p.Z : double.NaN)), polyline.Dimension));
                    }

                    return new[] { CreateLine(polyline, entityDataSource, entityLayer, entityCodeInstance) };

                default:
                    // Any other geometry type is only logged at Info level and yields no entities.
                    Logger.Info("Geometry type {0} not supported.", ((global::Esri.ArcGISRuntime.Data.GeoElement)arcGisFeature).Geometry.GeometryType);
                    return null;
            }
        }

        /// <summary>The CreateLayer.</summary>
        /// <param name="featureTable">The featureTable<see cref="object" />.</param>
        /// <param name="dataSource">The dataSource<see cref="object" />.</param>
        /// <returns>The <see cref="ILayer" />.</returns>
        private static ILayer CreateLayer(object featureTable, object dataSource)
        {
            // A null table gives a null layer.
            if (featureTable == null)
            {
                return null;
            }

            // The name follows the same layer-name-else-table-name rule as CreateCode, and the
            // style is always the default feature style rather than one derived from a renderer.
            Layer layer = new Layer
            {
                Name = ((FeatureTable)featureTable).FeatureLayer?.Name ?? ((FeatureTable)featureTable).TableName,
                LayerKind = LayerKind.Feature,
                DataSource = (IDataSource)dataSource,
                Style = Gml.Base.Extensions.GetFeatureStyle()
            };

            return layer;
        }

        /// <summary>The CreateLine.</summary>
        /// <param name="shape">The shape<see cref="object" />.</param>
        /// <param name="dataSource">The dataSource<see cref="object" />.</param>
        /// <param name="layer">The layer<see cref="object" />.</param>
        /// <param name="codeInstance">The codeInstance<see cref="object" />.</param>
        /// <returns>The <see cref="Line" />.</returns>
        private static Line CreateLine(object shape, object dataSource, object layer, object codeInstance)
        {
            Line line = new Line
            {
                Shape = (IShape)shape,
                CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
                DataSource = (IDataSource)dataSource,
                Layer = (ILayer)layer,
                CodeInstances = codeInstance != null ? new List<ICodeInstance> { (ICodeInstance)codeInstance } : null
            };

            return line;
        }

        /// <summary>The CreatePoint3.</summary>
        /// <param name="x">The x<see cref="double" />.</param>
        /// <param name="y">The y<see cref="double" />.</param>
        /// <param name="z">The z<see cref="double" />.</param>
        /// <returns>The <see cref="Point3" />.</returns>
        private static Point3 CreatePoint3(double x, double y, double z = double.NaN)
        {
            // NaN z makes a two-dimensional point, so (52.1, 4.3, NaN) becomes XY with z left NaN,
            // while (52.1, 4.3, 12.0) becomes a point of DimensionKind.Z with z 12.0.
            DimensionKind dimension = double.IsNaN(z) ? DimensionKind.XY : DimensionKind.Z;
            return new Point3(x, y, dimension != DimensionKind.XY ? z : double.NaN, dimension);
        }

        /// <summary>The GetCode.</summary>
        /// <param name="featureLayer">The featureLayer<see cref="FeatureLayer" />.</param>
        /// <returns>The <see cref="Task{Code}" />.</returns>
        private static async Task<Code> GetCode(FeatureLayer featureLayer)
        {
            if (featureLayer == null)
            {
                throw new ArgumentNullException(nameof(featureLayer));
            }

            // Only a layer that was never loaded is loaded here; a layer in any other load state
            // is used with whatever feature table it already has.
            if (featureLayer.LoadStatus == LoadStatus.NotLoaded)
            {
                await featureLayer.LoadAsync();
            }

            return CreateCode(featureLayer.FeatureTable);
        }

        /// <summary>The GetFeatureStyle.</summary>
        /// <param name="featureLayer">The featureLayer<see cref="object" />.</param>
        /// <returns>The <see cref="FeatureStyle" />.</returns>
        private static FeatureStyle GetFeatureStyle(object featureLayer)
        {
            // The default style is the result whenever the layer has no SimpleRenderer with a
            // symbol, or the symbol is of a type not matched below.
            var featureStyle = (FeatureStyle)Gml.Base.Extensions.GetFeatureStyle();
            SimpleRenderer renderer = ((FeatureLayer)featureLayer)?.Renderer as SimpleRenderer;
            if (renderer?.Symbol == null)
            {
                return featureStyle;
            }

            var symbol = renderer.Symbol;
            var multilayerSymbol = symbol as MultilayerPolygonSymbol;

            // The symbol type checks run in a fixed order, and the first match alone shapes the
            // style.
            if (multilayerSymbol != null)
            {
                featureStyle.ShadingColor = ToColor(multilayerSymbol.Color);
                // The stroke starts as the inverse of the fill, and enabled symbol layers may then
                // replace stroke and fill values in their order.
                featureStyle.StrokeColor = featureStyle.ShadingColor.Invert();
                foreach (var symbolLayer in multilayerSymbol.SymbolLayers.Where(l => l.IsEnabled))
                {
                    UpdateFeatureStyle(symbolLayer, featureStyle);
                }

                return featureStyle;
            }

            var multilayerPolylineSymbol = symbol as MultilayerPolylineSymbol;
            if (multilayerPolylineSymbol != null)
            {
                featureStyle.StrokeColor = ToColor(multilayerPolylineSymbol.Color);
                featureStyle.ShadingColor = Color.Transparent;
                // The symbol's own width sets the starting thickness, so a stroke layer in
                // UpdateFeatureStyle replaces the color only when it is at least as thick.
                featureStyle.StrokeThickness = ToStrokeThickness(multilayerPolylineSymbol.Width);
                foreach (var symbolLayer in multilayerPolylineSymbol.SymbolLayers.Where(l => l.IsEnabled))
                {
                    UpdateFeatureStyle(symbolLayer, featureStyle);
                }

                return featureStyle;
            }

            var simpleFillSymbol = symbol as SimpleFillSymbol;
            if (simpleFillSymbol != null)
            {
                featureStyle.ShadingColor = ToColor(simpleFillSymbol.Color);
                featureStyle.ShadingPattern = ToShadingPattern(simpleFillSymbol.Style);

                // With no simple line outline, the stroke becomes the inverse of the fill color so
                // the outline differs from the fill.
                var outline = simpleFillSymbol.Outline as SimpleLineSymbol;
                if (outline == null)
                {
                    featureStyle.StrokeColor = featureStyle.ShadingColor.Invert();
                    return featureStyle;
                }

                featureStyle.StrokeColor = ToColor(outline.Color);
                featureStyle.StrokePattern = ToStrokePattern(outline.Style);
                return featureStyle;
            }

            // A line has no fill, so shading is made transparent.
            var simpleLineSymbol = symbol as SimpleLineSymbol;
            if (simpleLineSymbol != null)
            {
                featureStyle.StrokeColor = ToColor(simpleLineSymbol.Color);
                featureStyle.StrokePattern = ToStrokePattern(simpleLineSymbol.Style);
                featureStyle.ShadingColor = Color.Transparent;
                return featureStyle;
            }

            var simpleMarkerSymbol = symbol as SimpleMarkerSymbol;
            if (simpleMarkerSymbol != null)
            {
                Color markerColor = ToColor(simpleMarkerSymbol.Color);
                // A transparent marker color leaves the default stroke color in place instead of
                // hiding the point; shading is cleared either way.
                if (!markerColor.IsTransparent())
                {
                    featureStyle.StrokeColor = markerColor;
                }

                featureStyle.ShadingColor = Color.Transparent;
                return featureStyle;
            }

            var multilayerPointSymbol = symbol as MultilayerPointSymbol;
            if (multilayerPointSymbol != null)
            {
                // Handled the same way as the simple marker: only a visible color replaces the
                // default stroke.
                Color pointColor = ToColor(multilayerPointSymbol.Color);
                if (!pointColor.IsTransparent())
                {
                    featureStyle.StrokeColor = pointColor;
                }

                featureStyle.ShadingColor = Color.Transparent;
                return featureStyle;
            }

            return featureStyle;
        }

        /// <summary>The GetImageData.</summary>
        /// <param name="attachment">The attachment<see cref="object" />.</param>
        /// <returns>The <see cref="byte[]" />.</returns>
        private static byte[] GetImageData(object attachment)
        {
            try
            {
                // Result blocks until the attachment's data stream is available, and the whole
                // stream is then copied into memory.
                Stream stream = ((Attachment)attachment).GetDataAsync().Result;
                byte[] data;
                using (MemoryStream ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    data = ms.ToArray();
                }

                // Empty data gives null, which the caller treats like unreadable data and leaves
                // the image unstored.
                return data.Length != 0 ? data : null;
            }
            catch (Exception exceptionVariable0)
            {
                // Read failures are logged only at Debug level and give null, so one bad
                // attachment does not stop the import.
                Logger.Debug(exceptionVariable0);
            }

            return null;
        }

        /// <summary>The IsImageMediaTypeName.</summary>
        /// <param name="value">The value<see cref="object" />.</param>
        /// <returns>The <see cref="bool" />.</returns>
        private static bool IsImageMediaTypeName(object value)
        {
            // The comparison is exact and case-sensitive, so "image/JPEG" or "image/jpg" is not
            // accepted, and a null value returns false.
            return string.Equals((string)value, "image/jpeg")
                || string.Equals((string)value, "image/bmp")
                || string.Equals((string)value, "image/png");
        }

        /// <summary>The Put.</summary>
        /// <typeparam name="TEntity">.</typeparam>
        /// <param name="entities">The entities<see cref="IEnumerable{Entity}" />.</param>
        /// <param name="codeGroup">The codeGroup<see cref="object" />.</param>
        /// <param name="code">The code<see cref="object" />.</param>
        /// <param name="catalogOperationUnit">The catalogOperationUnit<see cref="object" />.</param>
        private static void Put<TEntity>(IEnumerable<Entity> entities, object codeGroup, object code, object catalogOperationUnit) where TEntity : class, IEntity
        {
            Code jointCode = (Code)code;
            // When no entity of this type was made, neither a code nor anything in the catalog is
            // added.
            var geoCollectionEntities = entities.OfType<TEntity>().ToList();

            if (geoCollectionEntities.Count > 0)
            {
                CodeKind codeType = ToCodeKind(typeof(TEntity));

                // A code is added only once per name and kind, so repeated calls for the same type
                // do not duplicate it in the group.
                if (!((ICodeGroup)codeGroup).Codes.Any(c => string.Equals(c.Name, jointCode.Name) && c.CodeKind == codeType))
                {
                    // A writable clone is changed instead of the shared code, so each kind gets
                    // its own copy and the original keeps its kind.
                    Code kindCode = jointCode.CreateWritableClone();
                    kindCode.CodeKind = codeType;
                    ((ICodeGroup)codeGroup).Codes.Add(kindCode);
                }

                ((ICatalogOperationUnit)catalogOperationUnit).Put<TEntity>(geoCollectionEntities, false);
            }
        }

        /// <summary>The ToCodeAttributeType.</summary>
        /// <param name="fieldType">The fieldType<see cref="FieldType" />.</param>
        /// <returns>The <see cref="CodeAttributeType" />.</returns>
        private static CodeAttributeType ToCodeAttributeType(FieldType fieldType)
        {
            switch (fieldType)
            {
                // Dates, GUIDs and object or global ids are stored as text.
                case FieldType.Guid:
                case FieldType.Date:
                case FieldType.Text:
                case FieldType.Oid:
                case FieldType.GlobalId:
                    return CodeAttributeType.Text;
                case FieldType.Int16:
                case FieldType.Int32:
                    return CodeAttributeType.Int;
                case FieldType.Float32:
                case FieldType.Float64:
                    return CodeAttributeType.Real;
                // Every other field type is Undefined and is left out of the code.
                default:
                    return CodeAttributeType.Undefined;
            }
        }

        /// <summary>The ToCodeKind.</summary>
        /// <param name="type">The type<see cref="Type" />.</param>
        /// <returns>The <see cref="CodeKind" />.</returns>
        private static CodeKind ToCodeKind(Type type)
        {
            if (type == typeof(Area))
            {
                return CodeKind.Area;
            }

            if (type == typeof(TechnicalPoint))
            {
                return CodeKind.TechnicalPoint;
            }

            // Figure entities are given the Point kind, unlike TechnicalPoint.
            if (type == typeof(Figure))
            {
                return CodeKind.Point;
            }

            if (type == typeof(Line))
            {
                return CodeKind.Line;
            }

            // Types outside these four give Undefined.
            return CodeKind.Undefined;
        }

        /// <summary>The ToColor.</summary>
        /// <param name="color">The color<see cref="System.Drawing.Color" />.</param>
        /// <returns>The <see cref="Color" />.</returns>
        private static Color ToColor(System.Drawing.Color color)
        {
            // All four channels are copied unchanged, alpha included, so transparency carries
            // over.
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>The ToShadingPattern.</summary>
        /// <param name="simpleFillSymbolStyle">The simpleFillSymbolStyle<see cref="SimpleFillSymbolStyle" />.</param>
        /// <returns>The <see cref="ShadingPattern" />.</returns>
        private static ShadingPattern ToShadingPattern(SimpleFillSymbolStyle simpleFillSymbolStyle)
        {
            // Diagonal styles are renamed by direction: BackwardDiagonal becomes LeftDiagonal and
            // ForwardDiagonal becomes RightDiagonal.
            switch (simpleFillSymbolStyle)
            {
                case SimpleFillSymbolStyle.BackwardDiagonal:
                    return ShadingPattern.LeftDiagonal;
                case SimpleFillSymbolStyle.Cross:
                    return ShadingPattern.Cross;
                case SimpleFillSymbolStyle.DiagonalCross:
                    return ShadingPattern.Diacross;
                case SimpleFillSymbolStyle.ForwardDiagonal:
                    return ShadingPattern.RightDiagonal;
                case SimpleFillSymbolStyle.Horizontal:
                    return ShadingPattern.Horizontal;
                case SimpleFillSymbolStyle.Null:
                    return ShadingPattern.None;
                case SimpleFillSymbolStyle.Solid:
                    return ShadingPattern.Solid;
                case SimpleFillSymbolStyle.Vertical:
                    return ShadingPattern.Vertical;
                // A style outside this list falls back to a solid fill.
                default:
                    return ShadingPattern.Solid;
            }
        }

        /// <summary>The ToStrokePattern.</summary>
        /// <param name="simpleLineSymbolStyle">The simpleLineSymbolStyle<see cref="SimpleLineSymbolStyle" />.</param>
        /// <returns>The <see cref="int" />.</returns>
        private static int ToStrokePattern(SimpleLineSymbolStyle simpleLineSymbolStyle)
        {
            // Only the four dashed and dotted styles get a non-zero pattern; Solid, Null and every
            // other style give 0.
            switch (simpleLineSymbolStyle)
            {
                case SimpleLineSymbolStyle.Dash:
                    return 61680;
                case SimpleLineSymbolStyle.DashDot:
                    return 62194;
                case SimpleLineSymbolStyle.DashDotDot:
                    return 64250;
                case SimpleLineSymbolStyle.Dot:
                    return 43690;
                default:
                    return 0;
            }
        }

        /// <summary>The ToStrokeThickness.</summary>
        /// <param name="width">The width<see cref="double" />.</param>
        /// <returns>The <see cref="int" />.</returns>
        private static int ToStrokeThickness(double width)
        {
            // Zero or negative widths give a thickness of 0.
            if (width <= 0)
            {
                return 0;
            }

            // The width is doubled and truncated, so 1.5 gives 3 and 1.3 gives 2.
            return (int)(width * 2);
        }

        /// <summary>The UpdateFeatureStyle.</summary>
        /// <param name="symbolLayer">The symbolLayer<see cref="object" />.</param>
        /// <param name="featureStyle">The featureStyle<see cref="object" />.</param>
        private static void UpdateFeatureStyle(object symbolLayer, object featureStyle)
        {
            // Nothing is changed when either argument is null.
            if (symbolLayer == null || featureStyle == null)
            {
                return;
            }

            // The solid stroke case is checked first so the more general StrokeSymbolLayer branch
            // below does not catch it.
            SolidStrokeSymbolLayer solidStrokeSymbolLayer = symbolLayer as SolidStrokeSymbolLayer;
            if (solidStrokeSymbolLayer != null)
            {
                int strokeThickness = ToStrokeThickness(solidStrokeSymbolLayer.Width);
                // The thickest solid stroke wins, and ties go to the later layer: with a current
                // thickness of 2, width 1.5 gives 3 and replaces color and thickness, while width
                // 0.5 gives 1 and is ignored.
                if (strokeThickness >= ((IFeatureStyle)featureStyle).StrokeThickness)
                {
                    ((IFeatureStyle)featureStyle).StrokeColor = ToColor(solidStrokeSymbolLayer.Color);
                    ((IFeatureStyle)featureStyle).StrokeThickness = strokeThickness;
                }

                return;
            }

            // Other stroke layers set only the thickness and always override it, whatever its
            // current value.
            StrokeSymbolLayer strokeSymbolLayer = symbolLayer as StrokeSymbolLayer;
            if (strokeSymbolLayer != null)
            {
                ((IFeatureStyle)featureStyle).StrokeThickness = ToStrokeThickness(strokeSymbolLayer.Width);
                return;
            }

            // A solid fill layer replaces the shading color, so with several fill layers the last
            // enabled one decides.
            SolidFillSymbolLayer solidFillSymbolLayer = symbolLayer as SolidFillSymbolLayer;
            if (solidFillSymbolLayer != null)
            {
                ((IFeatureStyle)featureStyle).ShadingColor = ToColor(solidFillSymbolLayer.Color);
            }
        }

        #endregion
    }
}
