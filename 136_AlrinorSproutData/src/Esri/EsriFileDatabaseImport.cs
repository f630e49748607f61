/*
 * Reads an Esri file geodatabase folder and turns its tables into model entities and code
 * definitions. Import opens the database and walks each dataset under "main" depth-first through
 * ImportDataset. For each table, ImportDataset deserializes the XML definition, builds a layer and
 * a code from the field schema, and converts each row's geometry and attribute values into points,
 * lines, areas or solid figures. The collected entities and a code lookup table are then written
 * to the catalog of the DataContext given to the constructor. ImportCodes does the same walk
 * through ImportDatasetCode but only gathers codes. Failures in a field, table or dataset are
 * logged and skipped, so results can be partial.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Gml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using NLog;
using Converter = Alrinor.Sprout.Geomatics.Geospatial.Converter;
using Point = Esri.FileGDB.Point;
using Solid = Alrinor.Sprout.Geometry.Shapes.Solid;
using Polygon = Alrinor.Sprout.Geometry.Shapes.Polygon;
using Polyline = Alrinor.Sprout.Geometry.Shapes.Polyline;
using EsriFileGDB;
using System.Xml.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Esri.FileGDB;

namespace Alrinor.Sprout.Data.Esri
{
    internal partial class EsriFileDatabaseImport
    {
        #region Private Members

        /// <summary>
        /// Shared logger. Caught exceptions in this class are written here at debug level only; the
        /// one exception is the outer failure of Import, which is stored on the result instead.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds the DataContext passed to the constructor, typed as object; Import casts it back
        /// to DataContext to reach its catalog.
        /// </summary>
        private readonly object dataContext;

        #endregion

        #region Constructor

        /// <summary>
        /// Requires a non-null DataContext, so a missing context fails here with
        /// ArgumentNullException instead of later inside Import.
        /// </summary>
        public EsriFileDatabaseImport(DataContext dataContext)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            this.dataContext = dataContext;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tessellates one ring with optional holes into the shared mesh lists and adds a wireframe
        /// outline. Nothing is added when the outer ring is null or empty, when any output list is
        /// null, or when tessellation fails.
        /// </summary>
        private static void CreateAndAddSolidComponents(IList<IPoint3> outerPoints, IList<IList<IPoint3>> innerPoints, ICollection<IPoint3> vertices, ICollection<IndexedTriangle> triangles, ICollection<IndexedLineSegment> wireframe)
        {
            if (outerPoints == null || outerPoints.Count == 0 || vertices == null || triangles == null || wireframe == null)
            {
                return;
            }

            IList<IPoint3> points;
            IList<IndexedTriangle> indexedTriangles;
            // TryTessellate returns its own point list and triangles indexed from zero into that
            // list; only those points are appended, not the raw ring.
            if (Polygon.TryTessellate(outerPoints, innerPoints, DimensionKind.XYZ, out points, out indexedTriangles))
            {
                // The new points go after the vertices already in the mesh, so each local triangle
                // index must be offset by the vertex count taken before appending.
                var startIndex = vertices.Count;
                foreach (var point in points)
                {
                    vertices.Add(point);
                }

                foreach (var indexedTriangle in indexedTriangles)
                {
                    // The triangles returned by tessellation are shifted in place before being
                    // stored. For example, with 12 vertices already present, local triangle
                    // (0,1,2) becomes (12,13,14).
                    indexedTriangle.A += startIndex;
                    indexedTriangle.B += startIndex;
                    indexedTriangle.C += startIndex;
                    triangles.Add(indexedTriangle);
                }

                // Links consecutive appended vertices, giving outerPoints.Count - 1 segments and
                // no closing segment. For example, 4 outer points at startIndex 10 give 10-11,
                // 11-12 and 12-13. The indices point into the tessellated points, not into
                // outerPoints itself.
                var previousIndex = startIndex;
                for (var i = startIndex + 1; i < startIndex + outerPoints.Count; i++)
                {
                    wireframe.Add(new IndexedLineSegment(previousIndex, i));
                    previousIndex = i;
                }
            }
        }

        /// <summary>
        /// Appends points as a triangle strip, where each new point forms a triangle with the two
        /// before it. Fewer than three points add nothing, and vertices is assumed non-null.
        /// </summary>
        private static void CreateAndAddTriangleStrip(ICollection<IPoint3> points, ICollection<IPoint3> vertices, ICollection<IndexedTriangle> triangles, ICollection<IndexedLineSegment> wireframe)
        {
            if (points == null || points.Count < 3)
            {
                return;
            }

            var startIndex = vertices.Count;
            foreach (var point in points)
            {
                vertices.Add(point);
            }

            // Example with 4 points at startIndex 0: the triangles are (0,1,2) and (1,2,3), and
            // the wireframe is 0-1, 1-2, 2-0, 2-3, 3-1.
            for (var i = 2; i < points.Count; i++)
            {
                var a = i - 2 + startIndex;
                var b = i - 1 + startIndex;
                var c = i + startIndex;
                triangles.Add(new IndexedTriangle(a, b, c));
                // Only the first triangle contributes its a-b edge; later triangles share that
                // edge with the previous triangle's b-c edge, so it is not added twice.
                if (i == 2)
                {
                    wireframe.Add(new IndexedLineSegment(a, b));
                }

                wireframe.Add(new IndexedLineSegment(b, c));
                wireframe.Add(new IndexedLineSegment(c, a));
            }
        }

        /// <summary>
        /// Wraps an already built shape into an Area feature. Each object argument is cast to its
        /// interface, so a wrong type throws InvalidCastException. A null code instance leaves
        /// CodeInstances null instead of holding an empty list.
        /// </summary>
        private static Alrinor.Sprout.Dom.Features.Area CreateArea(object shape, object dataSource, object layer, object codeInstance, object crs)
        {
            return new Alrinor.Sprout.Dom.Features.Area
            {
                Shape = (IShape)shape,
                CRS = (ICoordinateReferenceSystem)crs,
                DataSource = (IDataSource)dataSource,
                Layer = (Alrinor.Sprout.Dom.Features.ILayer)layer,
                CodeInstances = codeInstance == null ? null : new List<Alrinor.Sprout.Dom.Coding.ICodeInstance> { (Alrinor.Sprout.Dom.Coding.ICodeInstance)codeInstance }
            };
        }

        /// <summary>
        /// Builds an Area from a polygon shape buffer. It returns null when no part yields a usable
        /// point, and the caller drops that null.
        /// </summary>
        private static Alrinor.Sprout.Model.Entity CreateArea(global::Esri.FileGDB.MultiPartShapeBuffer multiPartShapeBuffer, object dataSource, object layer, object codeInstance, Converter converter, bool isGeodetic)
        {
            var curves = CreateCurves(multiPartShapeBuffer, converter, isGeodetic).ToList();
            if (curves.Count == 0)
            {
                return null;
            }

            // The polygon takes the dimension of the first curve; CreateCurves gives every curve
            // of one buffer the same dimension.
            var polygon = new Polygon(curves[0].Dimension);
            foreach (var curve in curves)
            {
                // Every part of the buffer is added through AddOuter, including parts that are
                // holes in the source polygon.
                polygon.AddOuter(new Polyline((IEnumerable<IPoint3>)curve, curve.Dimension));
            }

            // The CRS is labelled WGS84 whenever a converter exists or the source counts as
            // geodetic, and LocalGrid otherwise. CreateFigure and CreateLine apply the same rule.
            return CreateArea(polygon, dataSource, layer, codeInstance, new Alrinor.Sprout.Dom.CoordinateReferenceSystem((converter != null || isGeodetic) ? Alrinor.Sprout.Dom.CoordinateReferenceSystem.WGS84 : Alrinor.Sprout.Dom.CoordinateReferenceSystem.LocalGrid));
        }

        /// <summary>
        /// Builds code attributes from a table's field schema. The optional XML definition supplies
        /// aliases, defaults and value domains.
        /// </summary>
        private static IList<Alrinor.Sprout.Dom.Coding.ICodeAttribute> CreateCodeAttributes(global::Esri.FileGDB.FieldInfo fieldInfo, EsriFileGDB.DEFeatureClass featureClass)
        {
            var codeAttributes = new List<Alrinor.Sprout.Dom.Coding.ICodeAttribute>();
            for (var i = 0; i < fieldInfo.Count; i++)
            {
                var name = fieldInfo.GetFieldName(i);
                var codeAttributeType = ToCodeAttributeType(fieldInfo.GetFieldType(i));
                // Only integer, real and text-like fields become attributes. Other field types,
                // such as geometry or object id, are skipped.
                if (codeAttributeType == Alrinor.Sprout.Dom.Coding.CodeAttributeType.Undefined)
                {
                    continue;
                }

                var codeAttribute = new Alrinor.Sprout.Dom.Coding.CodeAttribute(name, codeAttributeType);
                // A non-nullable field makes the attribute Mandatory; nullable fields keep the
                // default kind.
                if (!fieldInfo.GetFieldIsNullable(i))
                {
                    codeAttribute.AttributeKind = Alrinor.Sprout.Dom.Coding.CodeAttributeKind.Mandatory;
                }

                // Field metadata is matched by exact, case-sensitive name.
                var field = featureClass?.Fields?.FieldArray?.FirstOrDefault(f => string.Equals(f.Name, name));
                // When the definition has a field list but this field is not in it, the attribute
                // is dropped entirely. When there is no definition at all, the attribute is kept
                // without description, default or domain.
                if (featureClass?.Fields?.FieldArray != null && field == null)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(field?.AliasName))
                {
                    codeAttribute.Description = field.AliasName;
                }

                if (field?.DefaultValue != null)
                {
                    codeAttribute.DefaultValue = field.DefaultValue;
                }

                // Coded-value domains become a choice list and range domains become a numeric
                // range. Any other domain, or no domain, leaves the value region unchanged.
                switch (field?.Domain)
                {
                    case EsriFileGDB.CodedValueDomain codedValueDomain:
                        {
                            if (codedValueDomain.CodedValues != null)
                            {
                                codeAttribute.ValueRegion = Alrinor.Sprout.Dom.Coding.CodeAttributeRegion.Choicelist;
                                // Only the codes are kept; the descriptive names of the coded
                                // values are not carried over.
                                codeAttribute.Choicelist = codedValueDomain.CodedValues.Select(cv => cv.Code).ToList();
                            }

                            break;
                        }

                    case EsriFileGDB.RangeDomain rangeDomain:
                        {
                            // A range is applied only when both bounds are present; a half-open
                            // range is ignored.
                            if (rangeDomain.MaxValue != null && rangeDomain.MinValue != null)
                            {
                                codeAttribute.ValueRegion = Alrinor.Sprout.Dom.Coding.CodeAttributeRegion.Range;
                                codeAttribute.RangeFrom = rangeDomain.MinValue;
                                codeAttribute.RangeTo = rangeDomain.MaxValue;
                            }

                            break;
                        }
                }

                codeAttributes.Add(codeAttribute);
            }

            return codeAttributes;
        }

        /// <summary>
        /// Builds the attribute values of one row for a code. It returns null when the code has no
        /// attributes or the row has no field information; otherwise it returns an instance even
        /// when no value was found.
        /// </summary>
        private static Alrinor.Sprout.Dom.Coding.ICodeInstance CreateCodeInstance(object name, object dataSource, ICollection<Alrinor.Sprout.Dom.Coding.ICodeAttribute> codeAttributes, global::Esri.FileGDB.Row row)
        {
            if (codeAttributes == null || codeAttributes.Count == 0 || row?.FieldInformation == null)
            {
                return null;
            }

            var codeInstance = new Alrinor.Sprout.Dom.Coding.CodeInstance((string)name, (IDataSource)dataSource);
            for (var i = 0; i < row.FieldInformation.Count; i++)
            {
                try
                {
                    // Null field values are skipped, so the instance holds only the fields that
                    // have values.
                    if (row.IsNull(i))
                    {
                        continue;
                    }

                    var fieldName = row.FieldInformation.GetFieldName(i);
                    // Row fields are matched to code attributes by exact name, so fields that
                    // CreateCodeAttributes skipped are also skipped here.
                    var codeAttribute = codeAttributes.FirstOrDefault(a => string.Equals(a.Name, fieldName));
                    if (codeAttribute == null)
                    {
                        continue;
                    }

                    object property = null;
                    // Values are normalized to the attribute types: short becomes int, float
                    // becomes double, and dates become invariant-culture strings to match the Text
                    // type given to dates. Unlisted field types give null and are skipped.
                    switch (row.FieldInformation.GetFieldType(i))
                    {
                        case global::Esri.FileGDB.FieldType.SmallInteger:
                            property = (int)row.GetShort(i);
                            break;
                        case global::Esri.FileGDB.FieldType.Integer:
                            property = row.GetInteger(i);
                            break;
                        case global::Esri.FileGDB.FieldType.Single:
                            property = (double)row.GetFloat(i);
                            break;
                        case global::Esri.FileGDB.FieldType.Double:
                            property = row.GetDouble(i);
                            break;
                        case global::Esri.FileGDB.FieldType.String:
                            property = row.GetString(i);
                            break;
                        case global::Esri.FileGDB.FieldType.Date:
                            property = row.GetDate(i).ToString(CultureInfo.InvariantCulture);
                            break;
                        case global::Esri.FileGDB.FieldType.OID:
                            // The object id and global id are read from the row as a whole, not by
                            // field index.
                            property = row.GetOID().ToString(CultureInfo.InvariantCulture);
                            break;
                        case global::Esri.FileGDB.FieldType.GUID:
                            property = row.GetGUID(i).ToString();
                            break;
                        case global::Esri.FileGDB.FieldType.GlobalID:
                            property = row.GetGlobalID().ToString();
                            break;
                    }

                    if (property == null)
                    {
                        continue;
                    }

                    // The dictionary is created on first use, so an instance without any stored
                    // value keeps Attributes null.
                    if (codeInstance.Attributes == null)
                    {
                        codeInstance.Attributes = new Dictionary<string, object>();
                    }

                    // TryAdd keeps the first value when two fields map to the same attribute name.
                    codeInstance.Attributes.TryAdd(codeAttribute.Name, property);
                }
                catch (Exception ex)
                {
                    // A failure reading one field is logged and only that field is lost; the loop
                    // continues with the next field.
                    Logger.Debug(ex);
                }
            }

            return codeInstance;
        }

        /// <summary>
        /// Splits a multipart buffer into one point strip per part. Parts holds the index of the
        /// first point of each part; for example, Parts [0,3] with 5 points gives strips of points
        /// 0-2 and 3-4.
        /// </summary>
        private static IEnumerable<LineSegmentStrip> CreateCurves(global::Esri.FileGDB.MultiPartShapeBuffer multiPartShapeBuffer, Converter converter, bool isGeodetic)
        {
            if (multiPartShapeBuffer?.Parts == null || multiPartShapeBuffer.Points == null)
            {
                return Enumerable.Empty<LineSegmentStrip>();
            }

            var i = 0;
            // Z values are used only when the shape type carries Zs and there is exactly one Z per
            // point; otherwise all strips are 2D.
            var is3D = global::Esri.FileGDB.ShapeBuffer.HasZs(multiPartShapeBuffer.shapeType) && multiPartShapeBuffer.Zs != null && multiPartShapeBuffer.Zs.Length == multiPartShapeBuffer.NumPoints;
            var allLineSegmentSets = new List<LineSegmentStrip>();

            LineSegmentStrip lineSegmentStrip = null;
            for (var j = 0; j < multiPartShapeBuffer.NumPoints; j++)
            {
                // A new strip starts whenever j reaches the next part's start index. Points before
                // the first part start have no strip and are discarded.
                if (i < multiPartShapeBuffer.NumParts && j == multiPartShapeBuffer.Parts[i])
                {
                    lineSegmentStrip = new LineSegmentStrip(is3D ? DimensionKind.XYZ : DimensionKind.XY);
                    allLineSegmentSets.Add(lineSegmentStrip);
                    i++;
                }

                // Points that CreatePoint rejects (null or NaN x/y, or a failed conversion) are
                // left out, which can leave a strip empty.
                var p = CreatePoint(multiPartShapeBuffer.Points[j], is3D ? multiPartShapeBuffer.Zs[j] : double.NaN, converter, isGeodetic);
                if (lineSegmentStrip != null && p != null)
                {
                    lineSegmentStrip.Add(p);
                }
            }

            // Empty strips are filtered out, so a buffer with only invalid points yields no
            // curves.
            return allLineSegmentSets.Where(c => c.Count > 0);
        }

        /// <summary>
        /// Dispatches on the geometry type of the table definition, not of the row buffer. Each
        /// case treats the shared buffer as the matching buffer subtype. Single-entity results can
        /// contain null, which the caller removes.
        /// </summary>
        private static IEnumerable<Alrinor.Sprout.Model.Entity> CreateEntities(global::Esri.FileGDB.ShapeBuffer shapeBuffer, EsriFileGDB.GeometryDef geometryDefinition, object dataSource, object layer, object codeInstance, Converter converter, bool isGeodetic)
        {
            switch (geometryDefinition.GeometryType)
            {
                case esriGeometryType.esriGeometryPoint:
                    {
                        // A point geometry gives one entity from CreateTechnicalPoint; multipoints
                        // can give several from CreateTechnicalPoints.
                        global::Esri.FileGDB.PointShapeBuffer pointShapeBuffer = shapeBuffer;
                        return new Alrinor.Sprout.Model.Entity[] { CreateTechnicalPoint(pointShapeBuffer, dataSource, layer, codeInstance, converter, isGeodetic) };
                    }

                case esriGeometryType.esriGeometryMultipoint:
                    {
                        global::Esri.FileGDB.MultiPointShapeBuffer multiPointShapeBuffer = shapeBuffer;
                        return CreateTechnicalPoints(multiPointShapeBuffer, dataSource, layer, codeInstance, converter, isGeodetic);
                    }

                case esriGeometryType.esriGeometryPolyline:
                    {
                        global::Esri.FileGDB.MultiPartShapeBuffer multiPartShapeBuffer = shapeBuffer;
                        return new[] { CreateLine(multiPartShapeBuffer, dataSource, layer, codeInstance, converter, isGeodetic) };
                    }

                case esriGeometryType.esriGeometryPolygon:
                    {
                        global::Esri.FileGDB.MultiPartShapeBuffer multiPartShapeBuffer = shapeBuffer;
                        return new[] { CreateArea(multiPartShapeBuffer, dataSource, layer, codeInstance, converter, isGeodetic) };
                    }

                case esriGeometryType.esriGeometryMultiPatch:
                    {
                        global::Esri.FileGDB.MultiPatchShapeBuffer multiPatchShapeBuffer = shapeBuffer;
                        return new[] { CreateFigure(multiPatchShapeBuffer, dataSource, layer, codeInstance, converter, isGeodetic) };
                    }

                // Unsupported geometry types produce no entities, but the row's code instance is
                // still built by the caller.
                default:
                    return Enumerable.Empty<Alrinor.Sprout.Model.Entity>();
            }
        }

        /// <summary>
        /// Builds a Figure from a multipatch buffer. It returns null when CreateSolid produced no
        /// triangles or rejected the buffer.
        /// </summary>
        private static Alrinor.Sprout.Model.Entity CreateFigure(global::Esri.FileGDB.MultiPatchShapeBuffer multiPatchShapeBuffer, object dataSource, object layer, object codeInstance, Converter converter, bool isGeodetic)
        {
            Shape shape = CreateSolid(multiPatchShapeBuffer, converter, isGeodetic);
            if (shape != null)
            {
                return CreateFigure(shape, dataSource, layer, codeInstance, new Alrinor.Sprout.Dom.CoordinateReferenceSystem((converter != null || isGeodetic) ? Alrinor.Sprout.Dom.CoordinateReferenceSystem.WGS84 : Alrinor.Sprout.Dom.CoordinateReferenceSystem.LocalGrid));
            }

            return null;
        }

        /// <summary>
        /// Same wrapping as the Area overload, but produces a Figure feature.
        /// </summary>
        private static Alrinor.Sprout.Dom.Features.Figure CreateFigure(object shape, object dataSource, object layer, object codeInstance, object crs)
        {
            return new Alrinor.Sprout.Dom.Features.Figure
            {
                Shape = (IShape)shape,
                CRS = (ICoordinateReferenceSystem)crs,
                DataSource = (IDataSource)dataSource,
                Layer = (Alrinor.Sprout.Dom.Features.ILayer)layer,
                CodeInstances = codeInstance == null ? null : new List<Alrinor.Sprout.Dom.Coding.ICodeInstance> { (Alrinor.Sprout.Dom.Coding.ICodeInstance)codeInstance }
            };
        }

        /// <summary>
        /// Builds a single Line entity whose polyline holds every non-empty part as a separate
        /// curve. It returns null when no part has points.
        /// </summary>
        private static Alrinor.Sprout.Model.Entity CreateLine(global::Esri.FileGDB.MultiPartShapeBuffer multiPartShapeBuffer, object dataSource, object layer, object codeInstance, Converter converter, bool isGeodetic)
        {
            var curves = CreateCurves(multiPartShapeBuffer, converter, isGeodetic).ToList();
            if (curves.Count == 0)
            {
                return null;
            }

            var polyline = new Polyline(curves, curves[0].Dimension);
            return CreateLine(polyline, dataSource, layer, codeInstance, new Alrinor.Sprout.Dom.CoordinateReferenceSystem((converter != null || isGeodetic) ? Alrinor.Sprout.Dom.CoordinateReferenceSystem.WGS84 : Alrinor.Sprout.Dom.CoordinateReferenceSystem.LocalGrid));
        }

        /// <summary>
        /// Same wrapping as the Area overload, but produces a Line feature.
        /// </summary>
        private static Alrinor.Sprout.Dom.Features.Line CreateLine(object shape, object dataSource, object layer, object codeInstance, object crs)
        {
            return new Alrinor.Sprout.Dom.Features.Line
            {
                Shape = (IShape)shape,
                CRS = (ICoordinateReferenceSystem)crs,
                DataSource = (IDataSource)dataSource,
                Layer = (Alrinor.Sprout.Dom.Features.ILayer)layer,
                CodeInstances = codeInstance == null ? null : new List<Alrinor.Sprout.Dom.Coding.ICodeInstance> { (Alrinor.Sprout.Dom.Coding.ICodeInstance)codeInstance }
            };
        }

        /// <summary>
        /// Converts one source point to the model's coordinate order, or returns null when it
        /// cannot. A NaN sourceZ means the result is a 2D point.
        /// </summary>
        private static IPoint3 CreatePoint(Point esriPoint, double sourceZ, Converter converter, bool isGeodetic)
        {
            // A point missing either planar coordinate is rejected, and callers drop or skip the
            // null.
            if (esriPoint == null || double.IsNaN(esriPoint.x) || double.IsNaN(esriPoint.y))
            {
                return null;
            }

            double x = esriPoint.x;
            double y = esriPoint.y;
            // A missing Z is replaced by 0 only so a 3D point can be passed to the converter; the
            // NaN is restored in the returned point.
            double z = double.IsNaN(sourceZ) ? 0 : sourceZ;
            if (converter == null)
            {
                // Without a converter, geodetic input keeps source x as the first coordinate,
                // interpreted as latitude, and source y as the second, interpreted as longitude.
                if (isGeodetic)
                {
                    x = x.ToLatitude(AngularUnit.DecimalDegrees);
                    y = y.ToLongitude(AngularUnit.DecimalDegrees);
                }
                else
                {
                    // Non-geodetic input without a converter is swapped, so the first coordinate
                    // is source y and the second is source x.
                    x = esriPoint.y;
                    y = esriPoint.x;
                }
            }
            else if (!converter.TryConvert(new Point3(x, y, z, DimensionKind.XYZ), Direction.Forward, out var target))
            {
                // A point the converter cannot transform is dropped instead of being kept in
                // unconverted coordinates.
                return null;
            }
            else if (converter.IsTargetGeodetic)
            {
                // expected WGS84 dd
                x = ((IPoint2)target).GetY().ToLatitude(AngularUnit.DecimalDegrees);
                // The converted X/Y order is swapped, so the first stored coordinate is the
                // latitude and the second is the longitude.
                y = ((IPoint2)target).GetX().ToLongitude(AngularUnit.DecimalDegrees);
                z = target.GetZ();
            }
            else
            {
                // A projected target keeps the converter's X/Y order unchanged.
                x = ((IPoint2)target).GetX();
                y = ((IPoint2)target).GetY();
                z = target.GetZ();
            }

            // The dimension follows the source: a missing input Z gives an XY point with NaN Z,
            // even when the converter returned a Z.
            return new Point3(x, y, double.IsNaN(sourceZ) ? double.NaN : z, double.IsNaN(sourceZ) ? DimensionKind.XY : DimensionKind.XYZ);
        }

        /// <summary>
        /// Creates an empty buffer of the subtype for a geometry type. Polylines and polygons share
        /// the multipart buffer type.
        /// </summary>
        private static global::Esri.FileGDB.ShapeBuffer CreateShapeBuffer(esriGeometryType esriGeometryType)
        {
            switch (esriGeometryType)
            {
                case esriGeometryType.esriGeometryPoint:
                    return new global::Esri.FileGDB.PointShapeBuffer();
                case esriGeometryType.esriGeometryMultipoint:
                    return new global::Esri.FileGDB.MultiPointShapeBuffer();
                case esriGeometryType.esriGeometryPolyline:
                    return new global::Esri.FileGDB.MultiPartShapeBuffer();
                case esriGeometryType.esriGeometryPolygon:
                    return new global::Esri.FileGDB.MultiPartShapeBuffer();
                case esriGeometryType.esriGeometryMultiPatch:
                    return new global::Esri.FileGDB.MultiPatchShapeBuffer();
                default:
                    // An unsupported geometry type throws; in ImportDataset this is caught, so
                    // that table's rows are skipped while its child datasets are still visited.
                    throw new ArgumentOutOfRangeException("esriGeometryType", esriGeometryType, null);
            }
        }

        /// <summary>
        /// Converts a multipatch into a single solid mesh. Each part is tessellated as a triangle
        /// strip or as a ring with holes, depending on its descriptor.
        /// </summary>
        private static Shape CreateSolid(global::Esri.FileGDB.MultiPatchShapeBuffer multiPatchShapeBuffer, Converter converter, bool isGeodetic)
        {
            // Rejects buffers without parts, points or descriptors, or whose descriptor count
            // differs from the part count, because each part's descriptor is read by index.
            if (multiPatchShapeBuffer?.Parts == null || multiPatchShapeBuffer.Points == null || multiPatchShapeBuffer.PartDescriptors == null || multiPatchShapeBuffer.PartDescriptors.Length != multiPatchShapeBuffer.NumParts)
            {
                return null;
            }

            var triangles = new List<IndexedTriangle>();
            var vertices = new List<IPoint3>();
            var wireframe = new List<IndexedLineSegment>();

            // A pending outer ring and its hole rings are collected across parts. They are
            // tessellated only when a later part starts a new group, or after the loop ends.
            IList<IPoint3> outerPoints = null;
            IList<IList<IPoint3>> innerPoints = null;
            for (var partIndex = 0; partIndex < multiPatchShapeBuffer.NumParts; partIndex++)
            {
                var points = GetPoints(multiPatchShapeBuffer, partIndex, converter, isGeodetic);
                if (points.Count == 0)
                {
                    continue;
                }

                // Takes the lower two bytes of the descriptor, which are the low 16 bits on a
                // little-endian platform, as the part type, so higher descriptor bits are ignored
                // here. The comparisons with 4 further down use the raw descriptor.
                var partType = BitConverter.ToInt16(BitConverter.GetBytes(multiPatchShapeBuffer.PartDescriptors[partIndex]), 0);
                switch (partType)
                {
                    // Type 0 is read as a triangle strip. Any pending outer ring is flushed
                    // without its holes, the pending state is cleared, and the strip goes straight
                    // into the mesh.
                    case 0:
                        if (outerPoints != null)
                        {
                            CreateAndAddSolidComponents(outerPoints, null, vertices, triangles, wireframe);
                        }

                        outerPoints = null;
                        innerPoints = null;
                        CreateAndAddTriangleStrip(points, vertices, triangles, wireframe);
                        break;
                    // Type 1 flushes the pending ring without holes and starts a new pending ring
                    // with no holes.
                    case 1:
                        if (outerPoints != null)
                        {
                            CreateAndAddSolidComponents(outerPoints, null, vertices, triangles, wireframe);
                        }

                        outerPoints = points;
                        innerPoints = null;
                        break;
                    // Type 2 flushes the pending ring with its holes, then starts a new pending
                    // ring and resets the hole list.
                    case 2:
                        if (outerPoints != null)
                        {
                            CreateAndAddSolidComponents(outerPoints, innerPoints, vertices, triangles, wireframe);
                        }

                        outerPoints = points;
                        innerPoints = null;
                        break;
                    // Type 3 adds a hole to the pending ring, creating the list if needed.
                    case 3:
                        if (innerPoints == null)
                        {
                            innerPoints = new List<IList<IPoint3>>();
                        }

                        innerPoints.Add(points);
                        break;
                    // Type 4 flushes the pending ring with its holes and then replaces the hole
                    // list with this part alone. The pending outer ring variable is not reset
                    // here.
                    case 4:
                        if (outerPoints != null)
                        {
                            CreateAndAddSolidComponents(outerPoints, innerPoints, vertices, triangles, wireframe);
                        }
                        else if (innerPoints != null && innerPoints.Count == 1 && partIndex > 0 && multiPatchShapeBuffer.PartDescriptors[partIndex - 1] == 4)
                        {
                            // Without a pending outer ring, a single collected ring from a
                            // directly preceding type-4 part is tessellated on its own as a
                            // polygon without holes.
                            CreateAndAddSolidComponents(innerPoints[0], null, vertices, triangles, wireframe);
                        }

                        innerPoints = new List<IList<IPoint3>> { points };
                        break;
                    // Type 5 flushes the pending ring with its holes and makes this part the new
                    // outer ring; the existing hole list is kept for it.
                    case 5:
                        if (outerPoints != null)
                        {
                            CreateAndAddSolidComponents(outerPoints, innerPoints, vertices, triangles, wireframe);
                        }

                        outerPoints = points;
                        break;
                }
            }

            // Flushes whatever group is still pending after the last part.
            if (outerPoints != null)
            {
                CreateAndAddSolidComponents(outerPoints, innerPoints, vertices, triangles, wireframe);
            }
            else if (innerPoints != null && innerPoints.Count == 1 && multiPatchShapeBuffer.PartDescriptors[multiPatchShapeBuffer.NumParts - 1] == 4)
            {
                // Same single-ring case as type 4, applied when the final part's raw descriptor
                // equals 4.
                CreateAndAddSolidComponents(innerPoints[0], null, vertices, triangles, wireframe);
            }

            // A multipatch that yields no triangles gives no shape, so CreateFigure returns null.
            if (triangles.Count == 0)
            {
                return null;
            }

            // All vertices and triangles go in as one mesh at index 0, with every outline segment
            // attached to that same index.
            var shape = new Solid();
            shape.Add(vertices, triangles, 0);
            foreach (var segment in wireframe)
            {
                shape.Add(segment, 0);
            }

            // Per-triangle normals are computed after all geometry is added, so they cover every
            // part.
            shape.CalculateNormals(MeshNormalCalculationMethod.PerTriangle);

            return shape;
        }

        /// <summary>
        /// Builds a converter from the table's spatial reference to geographic WGS84 (EPSG 4326).
        /// It returns null when there is no WKT or when it cannot be parsed, and callers then fall
        /// back to the unconverted coordinate rules.
        /// </summary>
        private static Converter GetConverter(EsriFileGDB.GeometryDef geometryDef)
        {
            Converter converter = null;
            if (!string.IsNullOrEmpty(geometryDef?.SpatialReference?.WKT))
            {
                try
                {
                    var geoSystem = DotSpatial.Projections.ProjectionInfo.FromEsriString(geometryDef.SpatialReference.WKT);
                    // The source WKT is read with the Esri-string parser of
                    // DotSpatial.Projections.
                    converter = new Converter(geoSystem, DotSpatial.Projections.ProjectionInfo.FromEpsgCode(4326));
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                    converter = null;
                }
            }

            return converter;
        }

        /// <summary>
        /// Finds the geometry definition in the deserialized table definition; any missing level
        /// returns null.
        /// </summary>
        private static EsriFileGDB.GeometryDef GetGeometryDefinition(EsriFileGDB.DEFeatureClass featureClass)
        {
            if (featureClass == null)
            {
                return null;
            }

            var fields = featureClass.Fields;
            if (fields == null)
            {
                return null;
            }

            // The first field of geometry type is used, so a table with several geometry fields is
            // read through the first one only.
            var field = fields.FieldArray.FirstOrDefault(f => f.Type == EsriFileGDB.esriFieldType.esriFieldTypeGeometry);
            if (field == null)
            {
                return null;
            }

            return field.GeometryDef;
        }

        /// <summary>
        /// Returns the points of one multipatch part, from that part's start index up to the next
        /// part's start, or up to the end for the last part. Rejected points are kept as null
        /// entries, so the list can contain nulls.
        /// </summary>
        private static List<IPoint3> GetPoints(global::Esri.FileGDB.MultiPatchShapeBuffer multiPatchShapeBuffer, int partIndex, Converter converter, bool isGeodetic)
        {
            var startIndex = multiPatchShapeBuffer.Parts[partIndex];
            var stopIndex = partIndex + 1 < multiPatchShapeBuffer.NumParts ? multiPatchShapeBuffer.Parts[partIndex + 1] : multiPatchShapeBuffer.NumPoints;

            // The capacity is only a size hint and does not limit the list.
            var points = new List<IPoint3> { Capacity = stopIndex - startIndex + 1 };
            var is3D = global::Esri.FileGDB.ShapeBuffer.HasZs(multiPatchShapeBuffer.shapeType) && multiPatchShapeBuffer.Zs != null && multiPatchShapeBuffer.Zs.Length == multiPatchShapeBuffer.NumPoints;
            for (var i = startIndex; i < stopIndex; i++)
            {
                points.Add(CreatePoint(multiPatchShapeBuffer.Points[i], is3D ? multiPatchShapeBuffer.Zs[i] : double.NaN, converter, isGeodetic));
            }

            return points;
        }

        /// <summary>
        /// Deserializes a table's XML definition into DEFeatureClass, or returns null when it is
        /// empty or any step fails.
        /// </summary>
        private static EsriFileGDB.DEFeatureClass GetTableDefinition(global::Esri.FileGDB.Table table, XmlSerializer serializer)
        {
            if (!string.IsNullOrEmpty(table.Definition))
            {
                try
                {
                    var xml = (string)table.Definition;
                    var tag = "<DEFeatureClass ";
                    // The rewrite applies only when the tag is found after position 0; a
                    // definition that starts with the tag is parsed as is.
                    var start = xml.IndexOf(tag, StringComparison.InvariantCultureIgnoreCase);
                    if (start > 0)
                    {
                        var stop = xml.IndexOf("</EnabledExtensionGuids>", start + tag.Length, StringComparison.InvariantCultureIgnoreCase);
                        if (stop > 0)
                        {
                            // Cuts stop - start + 1 characters starting at the tag, then inserts
                            // an XML declaration at that position, before the text is parsed.
                            xml = xml.Remove(start, stop - start + 1);
                            xml = xml.Insert(start, "<?xml version=\"1.0\" encoding=\"utf-16\"?>");
                        }
                    }

                    // Index sets lacking a FieldNames attribute get an empty one before
                    // deserialization, both for spatial and for regular index definitions.
                    var root = System.Xml.Linq.XElement.Load(new StringReader(xml));
                    foreach (var element in root.Descendants("IndexSet"))
                    {
                        var attribute = element.Attribute("FieldNames");
                        if (element.Descendants("SpatialIndexDefinition").Any())
                        {
                            if (attribute == null)
                            {
                                element.SetAttributeValue("FieldNames", string.Empty);
                            }
                        }
                        else if (element.Descendants("IndexDefinition").Any() && attribute == null)
                        {
                            element.SetAttributeValue("FieldNames", string.Empty);
                        }
                    }

                    // A result that is not a DEFeatureClass gives null through the as-cast, as
                    // does any exception, which is logged.
                    using (var reader = root.CreateReader())
                    {
                        return serializer.Deserialize(reader) as EsriFileGDB.DEFeatureClass;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Maps field types to attribute types; Undefined marks a field that CreateCodeAttributes
        /// skips.
        /// </summary>
        private static Alrinor.Sprout.Dom.Coding.CodeAttributeType ToCodeAttributeType(global::Esri.FileGDB.FieldType fieldType)
        {
            switch (fieldType)
            {
                case global::Esri.FileGDB.FieldType.SmallInteger:
                case global::Esri.FileGDB.FieldType.Integer:
                    return Alrinor.Sprout.Dom.Coding.CodeAttributeType.Int;
                case global::Esri.FileGDB.FieldType.Single:
                case global::Esri.FileGDB.FieldType.Double:
                    return Alrinor.Sprout.Dom.Coding.CodeAttributeType.Real;
                case global::Esri.FileGDB.FieldType.String:
                case global::Esri.FileGDB.FieldType.Date:
                    // Dates are typed Text because CreateCodeInstance stores them as
                    // invariant-culture strings.
                    return Alrinor.Sprout.Dom.Coding.CodeAttributeType.Text;
                default:
                    return Alrinor.Sprout.Dom.Coding.CodeAttributeType.Undefined;
            }
        }

        /// <summary>
        /// Maps the table's declared shape type to a code kind, with Undefined for a missing
        /// definition or an unlisted type. Multipoint tables count as point codes.
        /// </summary>
        private static Alrinor.Sprout.Dom.Coding.CodeKind ToCodeKind(EsriFileGDB.DEFeatureClass featureClass)
        {
            if (featureClass == null)
            {
                return Alrinor.Sprout.Dom.Coding.CodeKind.Undefined;
            }

            switch (featureClass.ShapeType)
            {
                case esriGeometryType.esriGeometryPoint:
                case esriGeometryType.esriGeometryMultipoint:
                    return Alrinor.Sprout.Dom.Coding.CodeKind.Point;
                case esriGeometryType.esriGeometryPolyline:
                    return Alrinor.Sprout.Dom.Coding.CodeKind.Line;
                case esriGeometryType.esriGeometryPolygon:
                    return Alrinor.Sprout.Dom.Coding.CodeKind.Area;
                case esriGeometryType.esriGeometryMultiPatch:
                    return Alrinor.Sprout.Dom.Coding.CodeKind.Figure;
                default:
                    return Alrinor.Sprout.Dom.Coding.CodeKind.Undefined;
            }
        }

        /// <summary>
        /// Builds a code named after the table from its field schema. It returns null when there
        /// are no fields or none of a supported type, so the table then contributes no code and its
        /// rows get no code instances.
        /// </summary>
        private Alrinor.Sprout.Dom.Coding.Code CreateCode(string name, global::Esri.FileGDB.FieldInfo fieldInfo, EsriFileGDB.DEFeatureClass featureClass)
        {
            if (fieldInfo == null || fieldInfo.Count == 0)
            {
                return null;
            }

            var codeAttributes = CreateCodeAttributes(fieldInfo, featureClass);
            if (codeAttributes.Count <= 0)
            {
                return null;
            }

            var code = new Alrinor.Sprout.Dom.Coding.Code(name);
            code.Attributes.AddRange(codeAttributes);
            // The kind comes from the XML definition, so a table whose definition failed to parse
            // gets Undefined.
            code.CodeKind = ToCodeKind(featureClass);
            return code;
        }

        /// <summary>
        /// Imports one table and then, recursively, its child datasets. Entities and codes
        /// accumulate in the shared entities list and code group.
        /// </summary>
        private void ImportDataset(global::Esri.FileGDB.Geodatabase geodatabase, string dataset, XmlSerializer serializer, IDataSource dataSource, Alrinor.Sprout.Dom.Coding.ICodeGroup codeGroup, ImportResult importResult, List<Alrinor.Sprout.Model.Entity> entities)
        {
            global::Esri.FileGDB.Table table = null;
            try
            {
                table = geodatabase.OpenTable(dataset);
                // The table is opened in load-only mode, and the finally block closes and disposes
                // it on every path.
                table.LoadOnlyMode(isLoadOnly: true);

                var tableDefinition = GetTableDefinition(table, serializer);
                // When the definition cannot be read, the layer is named after the dataset path
                // with "main." removed.
                var name = tableDefinition != null ? tableDefinition.Name : dataset.Replace("main.", string.Empty);
                var layer = new Alrinor.Sprout.Dom.Features.Layer
                {
                    Name = name,
                    LayerKind = Alrinor.Sprout.Dom.Features.LayerKind.Geometry,
                    Style = Data.Gml.Base.Extensions.GetFeatureStyle(),
                    DataSource = dataSource
                };

                // A null code is not added, since AddIfNotNull only adds non-null codes.
                Alrinor.Sprout.Dom.Coding.Code code = CreateCode(name, table.FieldInformation, tableDefinition);
                ((ICollection<Alrinor.Sprout.Dom.Coding.ICode>)codeGroup.Codes).AddIfNotNull((Alrinor.Sprout.Dom.Coding.ICode)code);

                var geometryDef = GetGeometryDefinition(tableDefinition);
                // Rows are read only when the definition carries a spatial reference. Tables
                // without one, including those with no readable definition, add a code but no
                // entities.
                if (geometryDef?.SpatialReference != null)
                {
                    // An empty WKT still lets the rows import, but records a warning audit entry
                    // naming the layer.
                    if (string.IsNullOrEmpty(geometryDef.SpatialReference.WKT))
                    {
                        if (importResult.DataAuditInfos == null)
                        {
                            importResult.DataAuditInfos = new List<DataAuditInfo>();
                        }

                        importResult.DataAuditInfos.Add(new DataAuditInfo(string.Format(Resources.DataAuditInfo_MissingSpatialReference, name), DataAuditInfoLevel.Warning));
                    }

                    var converter = GetConverter(geometryDef);
                    // When a converter exists, its source decides whether coordinates are
                    // geodetic. Otherwise the input counts as geodetic only when the WKT is
                    // non-empty and does not start with "PROJECT" (any case).
                    var isGeodetic = converter?.IsSourceGeodetic ?? !string.IsNullOrEmpty(geometryDef.SpatialReference.WKT) && !geometryDef.SpatialReference.WKT.StartsWith("PROJECT", StringComparison.InvariantCultureIgnoreCase);
                    global::Esri.FileGDB.ShapeBuffer shapeBuffer = CreateShapeBuffer(geometryDef.GeometryType);
                    // Rows are requested in recycle mode, so each row's geometry and values are
                    // read within the same iteration.
                    foreach (global::Esri.FileGDB.Row row in table.Search("shape", string.Empty, RowInstance.Recycle))
                    {
                        Alrinor.Sprout.Dom.Coding.ICodeInstance codeInstance = null;
                        if (code != null && row.FieldInformation != null)
                        {
                            // The instance is built from the code's own name and attributes, so
                            // each row's values follow the table's schema.
                            codeInstance = CreateCodeInstance(code.Name, dataSource, code.Attributes, row);
                        }

                        shapeBuffer = row.GetGeometry();
                        // Null entities from geometries that gave no usable points are removed
                        // before being added.
                        entities.AddRange(CreateEntities(shapeBuffer, geometryDef, dataSource, layer, codeInstance, converter, isGeodetic).WhereNotNull());
                    }

                    // Disposes whichever buffer the variable holds after the loop: the last row's
                    // geometry, or the initially created buffer when no row was returned.
                    shapeBuffer?.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any failure in this table is logged, and entities already added from its rows
                // stay in the shared list.
                Logger.Debug(ex);
            }
            finally
            {
                if (table != null)
                {
                    table.Close();
                    table.Dispose();
                }
            }

            // Child datasets are visited even when this table failed to open or read.
            foreach (var childDataset in geodatabase.GetChildDatasets(dataset, string.Empty))
            {
                ImportDataset(geodatabase, childDataset, serializer, dataSource, codeGroup, importResult, entities);
            }
        }

        /// <summary>
        /// Same table walk as ImportDataset, but only builds and collects codes; no geometry or row
        /// values are read.
        /// </summary>
        private void ImportDatasetCode(global::Esri.FileGDB.Geodatabase geodatabase, string dataset, XmlSerializer serializer, List<Alrinor.Sprout.Dom.Coding.ICode> codes)
        {
            global::Esri.FileGDB.Table table = null;
            try
            {
                table = geodatabase.OpenTable(dataset);
                table.LoadOnlyMode(isLoadOnly: true);

                EsriFileGDB.DEFeatureClass tableDefinition = GetTableDefinition(table, serializer);
                var name = tableDefinition != null ? tableDefinition.Name : dataset.Replace("main.", string.Empty);

                Alrinor.Sprout.Dom.Coding.Code code = CreateCode(name, table.FieldInformation, tableDefinition);
                ((ICollection<Alrinor.Sprout.Dom.Coding.ICode>)codes).AddIfNotNull((Alrinor.Sprout.Dom.Coding.ICode)code);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
            }
            finally
            {
                if (table != null)
                {
                    table.Close();
                    table.Dispose();
                }
            }

            foreach (var childDataset in geodatabase.GetChildDatasets(dataset, string.Empty))
            {
                ImportDatasetCode(geodatabase, childDataset, serializer, codes);
            }
        }

        /// <summary>
        /// Imports every dataset of the geodatabase folder and stores the entities with a code
        /// lookup table in the catalog. It returns the result instead of throwing; failures are
        /// reported through its Exception property.
        /// </summary>
        internal ImportResult Import(string folderName)
        {
            var directory = new System.IO.DirectoryInfo(folderName);
            // DataFormat holds the resource's name through nameof, not the resource's text.
            var importResult = new ImportResult
            {
                DataSource = new Alrinor.Sprout.Dom.DataSource
                {
                    Name = directory.Name,
                    OriginalFilename = directory.FullName,
                    DataFormat = nameof(Gml.Properties.Resources.EsriFileGeodatabase)
                }
            };

            global::Esri.FileGDB.Geodatabase gdb = null;
            try
            {
                gdb = global::Esri.FileGDB.Geodatabase.Open(directory.FullName);

                Alrinor.Sprout.Dom.Coding.ICodeGroup codeGroup = Alrinor.Sprout.Dom.Coding.CodeGroup.CreateDefaultCodeGroup();
                XmlSerializer serializer = new XmlSerializer(typeof(EsriFileGDB.DEFeatureClass));
                List<Alrinor.Sprout.Model.Entity> entities = new List<Alrinor.Sprout.Model.Entity>();

                // Datasets are listed from the "main" root, and ImportDataset recurses into their
                // children.
                var datasets = gdb.GetChildDatasets("main", string.Empty);
                foreach (var dataset in datasets)
                {
                    try
                    {
                        // A failing dataset is logged and skipped so the remaining datasets are
                        // still imported.
                        ImportDataset(gdb, dataset, serializer, importResult.DataSource, codeGroup, importResult, entities);
                    }
                    catch (Exception ex)
                    {
                        Logger.Debug(ex);
                    }
                }

                // The catalog unit is opened even when nothing was read, but writes happen only
                // when at least one entity was created.
                using (var catalog = (Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit)((DataContext)dataContext).Catalog.BeginReadWrite())
                {
                    if (entities.Count > 0)
                    {
                        // An existing lookup table is reused so codes from earlier imports are
                        // kept; otherwise a new one is created.
                        var codeLookupTable = catalog.Get<Alrinor.Sprout.Dom.Coding.CodeLookupTable>().SingleOrDefault() ?? new Alrinor.Sprout.Dom.Coding.CodeLookupTable();
                        var codeTableBuilder = new Alrinor.Sprout.Dom.Coding.CodeTableBuilder();
                        catalog.Put(entities, false);
                        codeTableBuilder.AddCodeGroup(codeGroup);
                        // All codes gathered into the code group are registered for this data
                        // source in the lookup table before it is stored.
                        codeLookupTable.AddFieldCodeTable(importResult.DataSource, codeTableBuilder, true);
                        catalog.Put(codeLookupTable, true);
                        // The flag is set only after the entities and the lookup table have been
                        // put into the catalog.
                        importResult.HasDataImported = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures opening the database or writing to the catalog end the import and are
                // returned to the caller, not logged.
                importResult.Exception = ex;
            }
            finally
            {
                // The geodatabase is closed on every path, including after a failed open, when gdb
                // is still null.
                gdb?.Close();
            }

            return importResult;
        }

        /// <summary>
        /// Collects the codes of every dataset in the folder without importing geometry. Every
        /// failure is logged, so the result can be partial or empty but is never null.
        /// </summary>
        internal IEnumerable<Alrinor.Sprout.Dom.Coding.ICode> ImportCodes(string folderName)
        {
            var directory = new System.IO.DirectoryInfo(folderName);

            List<Alrinor.Sprout.Dom.Coding.ICode> codes = new List<Alrinor.Sprout.Dom.Coding.ICode>();

            global::Esri.FileGDB.Geodatabase gdb = null;
            try
            {
                gdb = global::Esri.FileGDB.Geodatabase.Open(directory.FullName);

                XmlSerializer serializer = new XmlSerializer(typeof(EsriFileGDB.DEFeatureClass));
                var datasets = gdb.GetChildDatasets("main", string.Empty);
                foreach (var dataset in datasets)
                {
                    try
                    {
                        // Each top-level dataset is handled separately, so one failure does not
                        // stop the others.
                        ImportDatasetCode(gdb, dataset, serializer, codes);
                    }
                    catch (Exception ex)
                    {
                        Logger.Debug(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
            }
            finally
            {
                gdb?.Close();
            }

            // Codes from datasets read before a failure are still returned.
            return codes;
        }

        #endregion
    }
}
