/*
 * Converts Teigha drawing entities into Sprout shapes paired with a style and a style picker.
 * ReadEntity filters out null, hidden and erased entities, then dispatches on the entity's exact
 * runtime type through a table built in the constructor; dimensions and text without a table entry
 * are caught by type tests afterwards. Composite entities are exploded, and their pieces go back
 * through ReadEntity. Points and vectors are converted through CreatePoint3 and CreateVector3D,
 * which apply the shared context's coordinate system, axis reversals and units. Exceptions raised
 * while ReadEntity runs are logged and yield null.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Label = Alrinor.Sprout.Geometry.Shapes.Label;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NLog;
using Teigha.Core;
using Teigha.TD;

namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// The only state is the read-only context and the dispatch table, so one instance can read
    /// many entities in turn. Nested reads from CreateCompositeShape reuse the same instance.
    /// </summary>
    internal sealed class EntityReader
    {
        #region Static fields

        /// <summary>
        /// Shared by all instances. It receives the warning for unsupported types, errors caught in
        /// ReadEntity and the debug output of the polyface mesh reader.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Matches a brace group whose first segment is 4 to 25 characters with no brace or
        /// backslash, followed by any number of ';'-led segments of 1 to 25 such characters and a
        /// closing brace. It is the last step of RemoveNotSupportedFormatCodes.
        /// </summary>
        private static readonly Regex RegexAutoCadFormatCodes = new Regex(@"(\{([^\{\\]{4,25})(;[^\{\\]{1,25})*\})", RegexOptions.Compiled);

        #endregion

        #region Fields

        /// <summary>
        /// Supplies the coordinate reference system, the axis reversal flags, the linear and
        /// angular units and the style reader; the conversions and style lookups in this class read
        /// from it.
        /// </summary>
        private readonly EntityReaderContext entityReaderContext;

        /// <summary>
        /// Keyed by exact runtime type. A type derived from a registered type does not inherit its
        /// entry and must reach the fallback type tests in ReadEntity instead.
        /// </summary>
        private readonly Dictionary<Type, Func<OdDbEntity, OdDbBlockReference, OdaStyledShape>> methods = new Dictionary<Type, Func<OdDbEntity, OdDbBlockReference, OdaStyledShape>>();

        #endregion

        #region Constructors

        /// <summary>
        /// Registers one reader per supported entity type. Dictionary.Add throws on a repeated key,
        /// so each type may appear only once, though several types may share one reader, as the
        /// dimension and surface types do.
        /// </summary>
        internal EntityReader(EntityReaderContext entityReaderContext)
        {
            this.entityReaderContext = entityReaderContext;
            this.methods.Add(typeof(OdDb2dPolyline), this.Read2DPolyline);
            this.methods.Add(typeof(OdDb3dPolyline), this.Read3DPolyline);
            this.methods.Add(typeof(OdDbArc), this.ReadArc);
            this.methods.Add(typeof(OdDbCircle), this.ReadCircle);
            this.methods.Add(typeof(OdDbEllipse), this.ReadEllipse);
            this.methods.Add(typeof(OdDbHelix), this.ReadHelix);
            this.methods.Add(typeof(OdDbLine), this.ReadLine);
            this.methods.Add(typeof(OdDbMline), this.ReadMline);
            this.methods.Add(typeof(OdDbPoint), this.ReadPoint);
            this.methods.Add(typeof(OdDbPolyline), this.ReadPolyline);
            this.methods.Add(typeof(OdDbPolygonMesh), this.ReadPolygonMesh);
            this.methods.Add(typeof(OdDbPolyFaceMesh), this.ReadPolyFaceMesh);
            this.methods.Add(typeof(OdDbFace), this.ReadFace);
            this.methods.Add(typeof(OdDbRay), this.ReadRay);
            this.methods.Add(typeof(OdDbSolid), this.ReadSolid);
            this.methods.Add(typeof(OdDbSpline), this.ReadSpline);
            this.methods.Add(typeof(OdDbSubDMesh), this.ReadSubDMesh);
            this.methods.Add(typeof(OdDbXline), this.ReadXline);
            // Attribute definitions use the two-argument ReadText, so an empty text string gives
            // null here.
            this.methods.Add(typeof(OdDbAttributeDefinition), this.ReadText);
            this.methods.Add(typeof(OdDbMText), this.ReadMText);
            // Only these exact dimension types are in the table; other OdDbDimension subclasses
            // reach ReadDimension through the type test in ReadEntity.
            this.methods.Add(typeof(OdDbAlignedDimension), this.ReadDimension);
            this.methods.Add(typeof(OdDbDiametricDimension), this.ReadDimension);
            this.methods.Add(typeof(OdDbLinearDimension), this.ReadDimension);
            this.methods.Add(typeof(OdDbOrdinateDimension), this.ReadDimension);
            this.methods.Add(typeof(OdDbRadialDimension), this.ReadDimension);
            this.methods.Add(typeof(OdDbRadialDimensionLarge), this.ReadDimension);
            this.methods.Add(typeof(OdDbBody), this.ReadBody);
            this.methods.Add(typeof(OdDb3dSolid), this.Read3DSolid);
            this.methods.Add(typeof(OdDbRegion), this.ReadRegion);
            this.methods.Add(typeof(OdDbSurface), this.ReadSurface);
            this.methods.Add(typeof(OdDbProceduralSurface), this.ReadSurface);
            this.methods.Add(typeof(OdDbBlockReference), this.ReadBlockReference);
            // Types mapped to IgnoreEntity give null without the unsupported-type warning that
            // unregistered types log.
            this.methods.Add(typeof(OdDbViewport), this.IgnoreEntity);
            this.methods.Add(typeof(OdDbLeader), this.IgnoreEntity);
            this.methods.Add(typeof(OdDbLight), this.IgnoreEntity);
            this.methods.Add(typeof(OdDbMpolygon), this.IgnoreEntity);
            this.methods.Add(typeof(OdDbHatch), this.IgnoreEntity);
            this.methods.Add(typeof(OdDbGeoMapImage), this.IgnoreEntity);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Strips MText inline codes in a fixed order. Color codes '\C...;' with an optional
        /// leading brace go first, then every closing brace. '\P' becomes a newline. The '\A', '\S'
        /// and '\L' markers are removed as bare two-character markers, and height '\H...;', width
        /// '\W...;' and font '\F...;' codes are removed as well. For example '{\C1;Red}\PText'
        /// becomes 'Red', a newline and 'Text'.
        /// </summary>
        public static string RemoveNotSupportedFormatCodes(string text)
        {
            string result = Regex.Replace(text, @"\{?\\C[^;]*;", string.Empty);
            result = result.Replace("}", string.Empty);
            result = result.Replace(@"\P", "\n");
            result = result.Replace(@"\A", string.Empty);
            result = Regex.Replace(result, @"\{?\\H[^;]*;", string.Empty);
            result = Regex.Replace(result, @"\{?\\W[^;]*;", string.Empty);
            result = result.Replace(@"\S", string.Empty);
            result = result.Replace(@"\L", string.Empty);
            result = Regex.Replace(result, @"\{?\\F[^;]*;", string.Empty);
            return RegexAutoCadFormatCodes.Replace(result, string.Empty);
        }

        /// <summary>
        /// Builds a BlockAttribute whose mode flags mirror the attribute's preset, verifiable,
        /// constant and invisible states. Each flag is OR-ed in on its own, so any combination can
        /// be set. The text is read with skipEmptyText false, so an attribute with an empty value
        /// still gets a label. Nothing here catches exceptions, unlike ReadEntity, so a read
        /// failure reaches the caller.
        /// </summary>
        public BlockAttribute CreateAttribute(OdDbAttribute attribute, OdDbBlockReference blockReference)
        {
            var blockAttribute = new BlockAttribute { Tag = attribute.tag() };

            if (attribute.isPreset())
            {
                blockAttribute.Mode |= BlockAttributeMode.Preset;
            }

            if (attribute.isVerifiable())
            {
                blockAttribute.Mode |= BlockAttributeMode.Verification;
            }

            if (attribute.isConstant())
            {
                blockAttribute.Mode |= BlockAttributeMode.Constant;
            }

            if (attribute.isInvisible())
            {
                blockAttribute.Mode |= BlockAttributeMode.Invisible;
            }

            // The cast requires the context's coordinate reference system object to implement
            // ICoordinateReferenceSystem; otherwise it throws InvalidCastException.
            var feature = new Feature { CRS = (ICoordinateReferenceSystem)this.entityReaderContext.CoordinateReferenceSystem };
            var styledShape = this.ReadText(attribute, blockReference, false);
            feature.Shape = styledShape.Shape;
            feature.Style = styledShape.Style;
            feature.StylePicker = styledShape.StylePicker;
            blockAttribute.Feature = feature;
            return blockAttribute;
        }

        /// <summary>
        /// Uses the same flag mapping as CreateAttribute and adds the prompt, with the definition's
        /// text string as the default value. ReadText is given a null block reference, so the style
        /// reader sees no enclosing block.
        /// </summary>
        public BlockAttributeDefinition CreateBlockAttributeDefinition(OdDbAttributeDefinition attributeDefinition)
        {
            var blockAttributeDefinition = new BlockAttributeDefinition { Tag = attributeDefinition.tag(), Prompt = attributeDefinition.prompt(), Default = attributeDefinition.textString() };

            if (attributeDefinition.isPreset())
            {
                blockAttributeDefinition.Mode |= BlockAttributeMode.Preset;
            }

            if (attributeDefinition.isVerifiable())
            {
                blockAttributeDefinition.Mode |= BlockAttributeMode.Verification;
            }

            if (attributeDefinition.isConstant())
            {
                blockAttributeDefinition.Mode |= BlockAttributeMode.Constant;
            }

            if (attributeDefinition.isInvisible())
            {
                blockAttributeDefinition.Mode |= BlockAttributeMode.Invisible;
            }

            var feature = new Feature { CRS = (ICoordinateReferenceSystem)this.entityReaderContext.CoordinateReferenceSystem };
            var styledShape = this.ReadText(attributeDefinition, null, false);
            feature.Shape = styledShape.Shape;
            feature.Style = styledShape.Style;
            feature.StylePicker = styledShape.StylePicker;
            blockAttributeDefinition.Feature = feature;
            return blockAttributeDefinition;
        }

        /// <summary>
        /// Public entry for Teigha points. It rejects null, then applies the same axis, unit and
        /// coordinate-system conversion as the private overloads.
        /// </summary>
        public Point3 CreatePoint3(OdGePoint3d p)
        {
            if (p == null)
            {
                throw new ArgumentNullException("p");
            }

            return this.CreatePoint3(p.x, p.y, p.z);
        }

        public Vector3D CreateVector3D(OdGeVector3d v)
        {
            if (v == null)
            {
                throw new ArgumentNullException("v");
            }

            return this.CreateVector3D(v.x, v.y, v.z);
        }

        /// <summary>
        /// Treats a Teigha point as a vector. Its coordinates get the vector conversion (axis swap,
        /// reversal and linear unit, with no geographic branch) rather than the point conversion.
        /// </summary>
        public Vector3D CreateVector3D(OdGePoint3d p)
        {
            if (p == null)
            {
                throw new ArgumentNullException("p");
            }

            return this.CreateVector3D(p.x, p.y, p.z);
        }

        /// <summary>
        /// Returns null without logging for a null, hidden or erased entity. The lookup order
        /// matters: the exact-type table wins, then any OdDbDimension, then any OdDbText, so a
        /// text-derived type without a table entry is still read as text. An unmatched type logs a
        /// warning. Any exception from a reader is logged as an error and also gives null, so
        /// callers see either a shape or null.
        /// </summary>
        public OdaStyledShape ReadEntity(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            try
            {
                if (entity != null && entity.visibility() == Visibility.kVisible && !entity.isErased())
                {
                    if (this.methods.TryGetValue(entity.GetType(), out var read))
                    {
                        return read(entity, blockReference);
                    }

                    if (entity is OdDbDimension)
                    {
                        return this.ReadDimension(entity, blockReference);
                    }

                    if (entity is OdDbText)
                    {
                        return this.ReadText(entity, blockReference);
                    }

                    EntityReader.Logger.Warn(string.Format(CultureInfo.InvariantCulture, "Unsupported entity type: {0}", entity.GetType()));
                }
            }
            catch (Exception ex)
            {
                EntityReader.Logger.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Reads the four stored corners. The fourth is dropped when it repeats the third or the
        /// first, so a three-sided face becomes a triangle with p3 null. A color index of 0 takes
        /// the color from the block reference instead of from the face.
        /// </summary>
        public Quad ReadFace(OdDbFace odaFace, OdDbBlockReference blockReference, IFeatureStyle style)
        {
            using (var c0 = new OdGePoint3d())
            using (var c1 = new OdGePoint3d())
            using (var c2 = new OdGePoint3d())
            using (var c3 = new OdGePoint3d())
            {
                odaFace.getVertexAt(0, c0);
                odaFace.getVertexAt(1, c1);
                odaFace.getVertexAt(2, c2);
                odaFace.getVertexAt(3, c3);
                var p0 = this.CreatePoint3(c0);
                var p1 = this.CreatePoint3(c1);
                var p2 = this.CreatePoint3(c2);
                var p3 = this.CreatePoint3(c3);

                // Example: corners A, B, C, C give the triangle A, B, C, and so do corners A, B,
                // C, A.
                if (p3.Equals(p2) || p3.Equals(p0))
                {
                    // quad is a triangle
                    p3 = null;
                }

                var faceColor = odaFace.colorIndex() == 0 ? blockReference.ToColor() : odaFace.ToColor();
                Quad quad;

                // Example: with a style whose stroke is red, a red face gives a plain Quad, a blue
                // face gives a ColoredQuad, and a face whose RGB value is 0 gives a plain Quad.
                // With no style the result is always a ColoredQuad.
                if (style == null || (faceColor.ToRgb() != 0 && !style.StrokeColor.Equals(faceColor)))
                {
                    quad = new ColoredQuad(p0, p1, p2, p3, faceColor);
                }
                else
                {
                    quad = new Quad(p0, p1, p2, p3);
                }

                quad.MakeEdgeVisible(0, odaFace.isEdgeVisibleAt(0));
                quad.MakeEdgeVisible(1, odaFace.isEdgeVisibleAt(1));
                quad.MakeEdgeVisible(2, odaFace.isEdgeVisibleAt(2));
                // The closing edge can be visible only on a real quad; for a triangle it is forced
                // off whatever the stored flag says.
                quad.MakeEdgeVisible(3, p3 != null && odaFace.isEdgeVisibleAt(3));
                // Face 1's flag copies the closing edge's visibility, so it is off for every
                // triangle.
                quad.MakeFaceVisible(1, quad.IsEdgeVisible(3));
                return quad;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The sector angle is the sweep from GetSectorAngle, negated; when exactly one axis is
        /// reversed it is negated once more. Example: start 0 and end pi/2 give -pi/2, or +pi/2
        /// when only the east axis is reversed; reversing both axes leaves -pi/2. Points, normal
        /// and radius are converted here, so callers pass raw drawing values.
        /// </summary>
        private Arc CreateArc(ref Vector3D normal, Point3 startPoint, Point3 center, Point3 endPoint, double radius, double startAngle, double endAngle)
        {
            var sectorAngle = -this.GetSectorAngle(startAngle, endAngle);

            if (this.entityReaderContext.ReverseEastAxis != this.entityReaderContext.ReverseNorthAxis)
            {
                sectorAngle = -sectorAngle;
            }

            return new Arc(this.CreateVector3D(ref normal), this.CreatePoint3(startPoint), this.CreatePoint3(center), this.CreatePoint3(endPoint), radius.ToDistance(this.entityReaderContext.LinearUnit), sectorAngle);
        }

        /// <summary>
        /// Callers pass raw drawing values. Normal and center get the full conversion, and the
        /// radius only the linear unit.
        /// </summary>
        private Circle CreateCircle(ref Vector3D normal, Point3 center, double radius)
        {
            return new Circle(this.CreateVector3D(ref normal), this.CreatePoint3(center), radius.ToDistance(this.entityReaderContext.LinearUnit));
        }

        /// <summary>
        /// Explodes the entity and reads each sub-entity through ReadEntity with the same block
        /// reference, so nested composites recurse. A failed explode, or sub-entities that all read
        /// as null, leave the composite empty, and an empty composite is returned as null. A
        /// sub-shape color whose picker names the layer as its source is replaced with
        /// Color.ByLayer, so it is stored as a by-layer marker rather than a fixed color.
        /// </summary>
        private CompositeShape CreateCompositeShape(OdDbEntity entity, OdDbBlockReference blockReference, CompositeShapeKind compositeShapeKind)
        {
            var compositeShape = new CompositeShape { CompositeShapeKind = compositeShapeKind };

            using (var subEntities = new OdRxObjectPtrArray())
            {
                if (entity.explodeGeometry(subEntities) == OdResult.eOk)
                {
                    // OfType skips any exploded object that is not an OdDbEntity.
                    foreach (var subEntity in subEntities.OfType<OdDbEntity>())
                    {
                        var styledShape = this.ReadEntity(subEntity, blockReference);

                        if (styledShape != null)
                        {
                            var stylePicker = styledShape.StylePicker;

                            if (stylePicker != null)
                            {
                                if (stylePicker.StrokeColorSource == FeatureStyleSource.Layer)
                                {
                                    styledShape.Style.StrokeColor = Color.ByLayer;
                                }

                                if (stylePicker.ShadingColorSource == FeatureStyleSource.Layer)
                                {
                                    styledShape.Style.ShadingColor = Color.ByLayer;
                                }
                            }

                            compositeShape.Add(styledShape);
                        }
                    }
                }
            }

            // Returning null lets ReadDbEntity drop the entity altogether.
            return compositeShape.StyleCount == 0 ? null : compositeShape;
        }

        /// <summary>
        /// The minor axis arrives as a plain length, so only the unit conversion applies to it,
        /// while the major axis gets the full vector conversion.
        /// </summary>
        private Ellipse CreateEllipse(ref Vector3D normal, Point3 center, ref Vector3D majorAxis, double minorAxisLength)
        {
            return new Ellipse(this.CreateVector3D(ref normal), this.CreatePoint3(center), this.CreateVector3D(ref majorAxis), minorAxisLength.ToDistance(this.entityReaderContext.LinearUnit));
        }

        private EllipticalArc CreateEllipticalArc(ref Vector3D normal, Point3 start, Point3 center, Point3 end, ref Vector3D majorAxis, double minorRadius)
        {
            return new EllipticalArc(this.CreateVector3D(ref normal), this.CreatePoint3(start), this.CreatePoint3(center), this.CreatePoint3(end), this.CreateVector3D(ref majorAxis), minorRadius.ToDistance(this.entityReaderContext.LinearUnit));
        }

        /// <summary>
        /// Size is the text height converted with the linear unit and narrowed to float. Alignment,
        /// rotation and mirroring are set by the callers.
        /// </summary>
        private Label CreateLabel(string text, ref Vector3D normal, Point3 location, double size)
        {
            var distanceSize = size.ToDistance(this.entityReaderContext.LinearUnit);

            return new Label(text, this.CreateVector3D(ref normal), this.CreatePoint3(location))
                       {
                           Size = (float)distanceSize,
                           BillboardKind = BillboardKind.ParallelToScreenX
                       };
        }

        private LineSegment CreateLineSegment(Point3 startPoint, Point3 endPoint)
        {
            return new LineSegment(this.CreatePoint3(startPoint), this.CreatePoint3(endPoint));
        }

        /// <summary>
        /// Runs the full conversion on the point's X, Y and Z, so the input must hold raw drawing
        /// coordinates; a point that was already converted would be converted twice.
        /// </summary>
        private Point3 CreatePoint3(Point3 p)
        {
            return this.CreatePoint3(p.X, p.Y, p.Z);
        }

        /// <summary>
        /// A NaN z marks a 2D point: it gets the XY dimension kind, and the NaN z is passed on
        /// unconverted. Geographic systems read y as latitude and x as longitude in the angular
        /// unit. Local systems negate y or x when the north or east axis is reversed and convert
        /// both with the linear unit. In both cases the first Point3 argument comes from y and the
        /// second from x. Example: local, east axis reversed, x = 5, y = 2 gives first 2 and second
        /// -5 before unit conversion. Any other coordinate system kind throws InvalidDataException.
        /// </summary>
        private Point3 CreatePoint3(double x, double y, double z)
        {
            var dimensionKind = !double.IsNaN(z) ? DimensionKind.XYZ : DimensionKind.XY;

            switch (this.entityReaderContext.CoordinateReferenceSystem.CoordinateSystem)
            {
                case CoordinateSystemKind.Geographic: return new Point3(y.ToLatitude(this.entityReaderContext.AngularUnit), x.ToLongitude(this.entityReaderContext.AngularUnit), dimensionKind != DimensionKind.XYZ ? z : z.ToDistance(this.entityReaderContext.LinearUnit), dimensionKind);
                case CoordinateSystemKind.Local: return new Point3(((this.entityReaderContext.ReverseNorthAxis ? -y : y)).ToDistance(this.entityReaderContext.LinearUnit), ((this.entityReaderContext.ReverseEastAxis ? -x : x)).ToDistance(this.entityReaderContext.LinearUnit), dimensionKind != DimensionKind.XYZ ? z : z.ToDistance(this.entityReaderContext.LinearUnit), dimensionKind);
                default: throw new InvalidDataException("Unknown coordinate system");
            }
        }

        private Vector3D CreateVector3D(ref Vector3D v)
        {
            return this.CreateVector3D(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// Uses the same swap and reversal as a local point and always the linear unit, even when
        /// the coordinate system is geographic. A NaN z stays NaN.
        /// </summary>
        private Vector3D CreateVector3D(double x, double y, double z)
        {
            return new Vector3D((this.entityReaderContext.ReverseNorthAxis ? -y : y).ToDistance(this.entityReaderContext.LinearUnit), (this.entityReaderContext.ReverseEastAxis ? -x : x).ToDistance(this.entityReaderContext.LinearUnit), !double.IsNaN(z) ? z.ToDistance(this.entityReaderContext.LinearUnit) : z);
        }

        /// <summary>
        /// Returns the sweep from start to end in radians. When end is not above start a full turn
        /// is added, so for angles within one turn the result lies in (0, 2pi]. Example: start
        /// 3pi/2 and end pi/2 give pi; equal angles give 2pi.
        /// </summary>
        private double GetSectorAngle(double startAngle, double endAngle)
        {
            if (startAngle >= endAngle)
            {
                endAngle += 2 * System.Math.PI;
            }

            return endAngle - startAngle;
        }

        /// <summary>
        /// Shared by the registered types that yield no shape.
        /// </summary>
        private OdaStyledShape IgnoreEntity(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return null;
        }

        /// <summary>
        /// Walks the vertices once and splits the outline into pieces. Runs of straight vertices go
        /// into a LineSegmentStrip, a vertex with a nonzero bulge opens an arc that the next
        /// straight vertex closes, and spline-fit vertices go into a Hermite Spline. Each piece is
        /// appended to the Polyline when the vertex kind changes, so the piece order follows the
        /// vertex order. Vertex positions are moved with the plane-to-world matrix of the entity
        /// normal before conversion.
        /// </summary>
        private OdaStyledShape Read2DPolyline(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDb2dPolyline)entity;
            var transform = OdGeMatrix3d.kIdentity.setToPlaneToWorld(odaEntity.normal());
            var primitive = new Polyline();
            LineSegmentStrip ls = null;
            Spline sp = null;
            // bulge and p0 carry a pending arc between iterations: p0 is the arc's start point,
            // and bulge is the value stored on that start vertex.
            var bulge = 0.0d;
            Point3 p0 = null;

            using (var vertexIterator = odaEntity.vertexIterator())
            {
                vertexIterator.start();

                while (!vertexIterator.done())
                {
                    using (var v = vertexIterator.entity())
                    {
                        var polylineVertex = v as OdDb2dVertex;

                        if (polylineVertex != null)
                        {
                            using (var pos = polylineVertex.position().transformBy(transform))
                            {
                                switch (polylineVertex.vertexType())
                                {
                                    case Vertex2dType.k2dVertex:
                                    case Vertex2dType.k2dCurveFitVertex:
                                        // A straight vertex ends any spline run, so the spline is
                                        // appended before the arc or line that follows.
                                        if (sp != null)
                                        {
                                            primitive.Add(sp);
                                            sp = null;
                                        }

                                        // A pending arc ends at this vertex. Example: vertex A
                                        // with bulge 0.5 followed by vertex B with bulge 0 gives
                                        // an Arc from A to B with bulge 0.5, and then B starts a
                                        // new strip.
                                        if (p0 != null)
                                        {
                                            var p1 = this.CreatePoint3(pos);
                                            var normal = odaEntity.normal().ToVector3D();
                                            primitive.Add(new Arc(normal, p0, p1, bulge, DimensionKind.XY));
                                            p0 = null;
                                        }

                                        bulge = polylineVertex.bulge();

                                        // A bulged vertex is also the last point of the open
                                        // strip: the strip is closed with it and appended, and the
                                        // vertex is not put into a new strip.
                                        if (!MathPrecision.AlmostZero(bulge))
                                        {
                                            p0 = this.CreatePoint3(pos);

                                            if (ls != null)
                                            {
                                                ls.Add(p0);
                                                primitive.Add(ls);
                                                ls = null;
                                            }

                                            break;
                                        }

                                        if (ls == null)
                                        {
                                            ls = new LineSegmentStrip();
                                        }

                                        ls.Add(this.CreatePoint3(pos));
                                        break;
                                    case Vertex2dType.k2dSplineFitVertex:
                                        // A spline-fit vertex discards any pending arc and appends
                                        // the open strip without adding this vertex to it.
                                        p0 = null;

                                        if (ls != null)
                                        {
                                            primitive.Add(ls);
                                            ls = null;
                                        }

                                        if (sp == null)
                                        {
                                            sp = new Spline(InterpolationKind.Hermite);
                                        }

                                        sp.Add(this.CreatePoint3(pos));
                                        break;
                                }
                            }
                        }
                    }

                    vertexIterator.step();
                }
            }

            // At most one of ls, sp and p0 is non-null here, because each branch above clears the
            // others before it starts its own piece. A closed polyline appends its start point to
            // that open piece, and a pending arc closes with the bulge of the last vertex.
            if (odaEntity.isClosed())
            {
                using (var p2 = new OdGePoint3d())
                {
                    if (odaEntity.getStartPoint(p2) == OdResult.eOk)
                    {
                        if (ls != null)
                        {
                            ls.Add(this.CreatePoint3(p2));
                        }
                        else if (sp != null)
                        {
                            sp.Add(this.CreatePoint3(p2));
                        }
                        else if (p0 != null)
                        {
                            var normal = odaEntity.normal().ToVector3D();
                            primitive.Add(new Arc(normal, p0, this.CreatePoint3(p2), bulge, DimensionKind.XY));
                        }
                    }
                }
            }

            if (sp != null)
            {
                primitive.Add(sp);
            }

            if (ls != null)
            {
                primitive.Add(ls);
            }

            // A nonzero thickness becomes a single extrusion offset: the normal scaled by the
            // thickness and converted as a vector. Example: normal (0, 0, 1) and thickness 2 give
            // (0, 0, 2) before unit conversion.
            if (!MathPrecision.AlmostZero(odaEntity.thickness()))
            {
                using (var unitNormal = odaEntity.normal())
                {
                    var vector = (unitNormal * odaEntity.thickness()).ToVector3D();
                    primitive.Offsets = new List<Vector3D> { this.CreateVector3D(ref vector) };
                }
            }

            // The style is read last from the entity and the enclosing block reference; pick
            // records the source of each style value.
            var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
            return new OdaStyledShape(primitive, style, pick);
        }

        /// <summary>
        /// Splits the vertices into pieces as Read2DPolyline does, but with no bulges and no plane
        /// transform. Simple vertices form strips and fit vertices form Hermite splines, and any
        /// other vertex type is skipped because the switch has no case for it. A closed polyline
        /// appends its start point to whichever piece is still open.
        /// </summary>
        private OdaStyledShape Read3DPolyline(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDb3dPolyline)entity;
            var primitive = new Polyline();
            LineSegmentStrip ls = null;
            Spline sp = null;

            using (var vertexIterator = odaEntity.vertexIterator())
            {
                vertexIterator.start();

                while (!vertexIterator.done())
                {
                    using (var v = vertexIterator.entity())
                    {
                        var polylineVertex = v as OdDb3dPolylineVertex;

                        if (polylineVertex != null)
                        {
                            using (var pos = polylineVertex.position())
                            {
                                switch (polylineVertex.vertexType())
                                {
                                    case Vertex3dType.k3dSimpleVertex:
                                        if (sp != null)
                                        {
                                            primitive.Add(sp);
                                            sp = null;
                                        }

                                        if (ls == null)
                                        {
                                            ls = new LineSegmentStrip();
                                        }

                                        ls.Add(this.CreatePoint3(pos));
                                        break;
                                    case Vertex3dType.k3dFitVertex:
                                        if (ls != null)
                                        {
                                            primitive.Add(ls);
                                            ls = null;
                                        }

                                        if (sp == null)
                                        {
                                            sp = new Spline(InterpolationKind.Hermite);
                                        }

                                        sp.Add(this.CreatePoint3(pos));
                                        break;
                                }
                            }
                        }
                    }

                    vertexIterator.step();
                }
            }

            if (odaEntity.isClosed())
            {
                using (var p2 = new OdGePoint3d())
                {
                    if (odaEntity.getStartPoint(p2) == OdResult.eOk)
                    {
                        if (ls != null)
                        {
                            ls.Add(this.CreatePoint3(p2));
                        }
                        else if (sp != null)
                        {
                            sp.Add(this.CreatePoint3(p2));
                        }
                    }
                }
            }

            if (sp != null)
            {
                primitive.Add(sp);
            }

            if (ls != null)
            {
                primitive.Add(ls);
            }

            var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
            return new OdaStyledShape(primitive, style, pick);
        }

        private OdaStyledShape Read3DSolid(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return this.ReadDbEntity(entity, blockReference, CompositeShapeKind.Solid);
        }

        /// <summary>
        /// Equal start and end angles are read as a full circle. Otherwise both the start point and
        /// the end point must be available, or InvalidDataException is thrown, which ReadEntity
        /// logs before returning null.
        /// </summary>
        private OdaStyledShape ReadArc(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbArc)entity;

            using (var normal0 = odaEntity.normal())
            using (var center = odaEntity.center())
            {
                var normal1 = normal0.ToVector3D();

                if (MathPrecision.AlmostEqual(odaEntity.startAngle(), odaEntity.endAngle()))
                {
                    var circle = this.CreateCircle(ref normal1, center.ToPoint3(), odaEntity.radius());
                    var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                    return new OdaStyledShape(circle, style, pick);
                }

                using (var startPoint = new OdGePoint3d())
                using (var endPoint = new OdGePoint3d())
                {
                    if (odaEntity.getStartPoint(startPoint) != OdResult.eOk)
                    {
                        throw new InvalidDataException("getStartPoint failed");
                    }

                    if (odaEntity.getEndPoint(endPoint) != OdResult.eOk)
                    {
                        throw new InvalidDataException("getEndPoint failed");
                    }

                    var arc = this.CreateArc(ref normal1, startPoint.ToPoint3(), center.ToPoint3(), endPoint.ToPoint3(), odaEntity.radius(), odaEntity.startAngle(), odaEntity.endAngle());
                    var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                    return new OdaStyledShape(arc, style, pick);
                }
            }
        }

        /// <summary>
        /// Block references are exploded like other composites. The sub-entities receive the
        /// blockReference argument given to this method, not the reference that is being exploded.
        /// </summary>
        private OdaStyledShape ReadBlockReference(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return this.ReadDbEntity(entity, blockReference, CompositeShapeKind.Group);
        }

        private OdaStyledShape ReadBody(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return this.ReadDbEntity(entity, blockReference, CompositeShapeKind.Wireframe);
        }

        private OdaStyledShape ReadCircle(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbCircle)entity;

            using (var normal0 = odaEntity.normal())
            using (var center = odaEntity.center())
            {
                var normal1 = normal0.ToVector3D();
                var circle = this.CreateCircle(ref normal1, center.ToPoint3(), odaEntity.radius());
                var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                return new OdaStyledShape(circle, style, pick);
            }
        }

        /// <summary>
        /// The style is read for the outer entity after its pieces, so the composite carries a
        /// style of its own alongside each piece's style.
        /// </summary>
        private OdaStyledShape ReadDbEntity(OdDbEntity entity, OdDbBlockReference blockReference, CompositeShapeKind compositeShapeKind)
        {
            var composite = this.CreateCompositeShape(entity, blockReference, compositeShapeKind);

            if (composite == null)
            {
                return null;
            }

            var style = this.entityReaderContext.EntityStyleReader.Read(entity, blockReference, out var pick);
            return new OdaStyledShape(composite, style, pick);
        }

        private OdaStyledShape ReadDimension(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return null;
        }

        /// <summary>
        /// A closed ellipse becomes a full Ellipse. An open one becomes an EllipticalArc between
        /// its start and end points, which must be available or InvalidDataException is thrown. In
        /// both cases the minor axis enters only as its length.
        /// </summary>
        private OdaStyledShape ReadEllipse(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbEllipse)entity;

            using (var normal0 = odaEntity.normal())
            using (var center = odaEntity.center())
            using (var majorAxis0 = odaEntity.majorAxis())
            using (var minorAxis = odaEntity.minorAxis())
            {
                var normal1 = normal0.ToVector3D();
                var majorAxis1 = majorAxis0.ToVector3D();

                if (odaEntity.isClosed())
                {
                    var ellipse = this.CreateEllipse(ref normal1, center.ToPoint3(), ref majorAxis1, minorAxis.length());
                    var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                    return new OdaStyledShape(ellipse, style, pick);
                }

                using (var startPoint = new OdGePoint3d())
                using (var endPoint = new OdGePoint3d())
                {
                    if (odaEntity.getStartPoint(startPoint) != OdResult.eOk)
                    {
                        throw new InvalidDataException("getStartPoint failed");
                    }

                    if (odaEntity.getEndPoint(endPoint) != OdResult.eOk)
                    {
                        throw new InvalidDataException("getEndPoint failed");
                    }

                    var ellipticalArc = this.CreateEllipticalArc(
                        ref normal1,
                        startPoint.ToPoint3(),
                        center.ToPoint3(),
                        endPoint.ToPoint3(),
                        ref majorAxis1,
                        minorAxis.length());
                    var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                    return new OdaStyledShape(ellipticalArc, style, pick);
                }
            }
        }

        /// <summary>
        /// Passes a null style, so the public ReadFace always builds a ColoredQuad here; the entity
        /// style is read separately afterwards.
        /// </summary>
        private OdaStyledShape ReadFace(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbFace)entity;
            var shape = this.ReadFace(odaEntity, blockReference, null);
            var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
            return new OdaStyledShape(shape, style, pick);
        }

        /// <summary>
        /// Face record indices are 1-based, 0 means no vertex, and the sign of each index sets the
        /// visibility of the edge in the same position. Leading zeros are skipped, and the
        /// following slots fill the other indices. Example: stored (0, 3, -4, 5) gives indices 3,
        /// -4, 5, 0, which makes a triangle with zero-based corners 2, 3, 4 and -1, edges 0 and 2
        /// visible and edge 1 hidden. If any of the first three picked indices is 0, the result is
        /// null and isColored is false.
        /// </summary>
        private IndexedQuad ReadFaceRecord(OdDbFaceRecord odaFaceRecord, OdDbBlockReference blockReference, IFeatureStyle style, out bool isColored)
        {
            IndexedQuad quad = null;
            var vertexIndex0 = 0;
            var vertexIndex1 = 0;
            var vertexIndex2 = 0;
            var vertexIndex3 = 0;
            var i = 0;

            while (vertexIndex0 == 0 && i < 4)
            {
                vertexIndex0 = odaFaceRecord.getVertexAt(i++);
            }

            if (i < 4)
            {
                vertexIndex1 = odaFaceRecord.getVertexAt(i++);
            }

            if (i < 4)
            {
                vertexIndex2 = odaFaceRecord.getVertexAt(i++);
            }

            if (i < 4)
            {
                vertexIndex3 = odaFaceRecord.getVertexAt(i);
            }

            var p0 = System.Math.Abs(vertexIndex0);
            var p1 = System.Math.Abs(vertexIndex1);
            var p2 = System.Math.Abs(vertexIndex2);
            var p3 = System.Math.Abs(vertexIndex3);

            if (p0 > 0 && p1 > 0 && p2 > 0)
            {
                // A fourth index that repeats any of the first three turns the quad into a
                // triangle. vertexIndex3 is cleared as well, so edge 3 and face 1 come out hidden.
                if (p3 == p0 || p3 == p1 || p3 == p2)
                {
                    // quad is a triangle
                    p3 = vertexIndex3 = 0;
                }

                var faceColor = odaFaceRecord.colorIndex() == 0 ? blockReference.ToColor() : odaFaceRecord.ToColor();
                // Applies the same coloring rule as the public ReadFace; isColored tells the
                // caller that the result is a ColoredIndexedQuad.
                isColored = style == null || (faceColor.ToRgb() != 0 && !style.StrokeColor.Equals(faceColor));

                if (isColored)
                {
                    // After the shift to zero-based indices, -1 marks the missing fourth corner of
                    // a triangle.
                    quad = new ColoredIndexedQuad(p0 - 1, p1 - 1, p2 - 1, p3 > 0 ? p3 - 1 : -1, faceColor);
                }
                else
                {
                    quad = new IndexedQuad(p0 - 1, p1 - 1, p2 - 1, p3 > 0 ? p3 - 1 : -1);
                }

                quad.MakeEdgeVisible(0, vertexIndex0 > 0);
                quad.MakeEdgeVisible(1, vertexIndex1 > 0);
                quad.MakeEdgeVisible(2, vertexIndex2 > 0);
                quad.MakeEdgeVisible(3, vertexIndex3 > 0);
                quad.MakeFaceVisible(1, vertexIndex3 != 0);
            }
            else
            {
                isColored = false;
            }

            return quad;
        }

        /// <summary>
        /// ReadSpline casts the entity to OdDbSpline, so a helix is read through its spline data.
        /// </summary>
        private OdaStyledShape ReadHelix(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return this.ReadSpline(entity, blockReference);
        }

        /// <summary>
        /// The endpoints are converted in CreateLineSegment, and a nonzero thickness becomes one
        /// extrusion offset, as in the polyline readers.
        /// </summary>
        private OdaStyledShape ReadLine(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbLine)entity;

            using (var startPoint = odaEntity.startPoint())
            using (var endPoint = odaEntity.endPoint())
            {
                var primitive = this.CreateLineSegment(startPoint.ToPoint3(), endPoint.ToPoint3());

                if (!MathPrecision.AlmostZero(odaEntity.thickness()))
                {
                    using (var unitNormal = odaEntity.normal())
                    {
                        var vector = (unitNormal * odaEntity.thickness()).ToVector3D();
                        primitive.Offsets = new List<Vector3D> { this.CreateVector3D(ref vector) };
                    }
                }

                var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                return new OdaStyledShape(primitive, style, pick);
            }
        }

        /// <summary>
        /// Builds two strips, one for each drawn side, by moving each vertex along its miter
        /// vector. For justification 1, distance is half the scale and the sides sit at +distance
        /// and -distance. For 2, distance is minus the scale, and otherwise it is the scale; in
        /// both of these cases the first strip stays on the vertices and the second is offset by
        /// -distance.
        /// </summary>
        private OdaStyledShape ReadMline(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbMline)entity;
            var ls0 = new LineSegmentStrip { Capacity = odaEntity.numVertices() };
            var ls1 = new LineSegmentStrip { Capacity = odaEntity.numVertices() };
            var justification = odaEntity.justification();
            double distance;

            switch (justification)
            {
                case 1:
                    distance = odaEntity.scale() / 2;
                    break;
                case 2:
                    distance = -odaEntity.scale();
                    break;
                default:
                    distance = odaEntity.scale();
                    break;
            }

            // With no vertices there is nothing to offset, and the method returns null.
            if (odaEntity.numVertices() > 0)
            {
                for (var index = 0; index < odaEntity.numVertices(); index++)
                {
                    using (var vert = odaEntity.vertexAt(index))
                    using (var vertexAxis = odaEntity.axisAt(index))
                    using (var vertexScale = odaEntity.miterAt(index))
                    {
                        // Dividing by the sine of the angle between the miter and the axis keeps
                        // the perpendicular offset at distance when the miter leans. Example: for
                        // a unit miter at right angles the sine is 1 and the step is exactly
                        // distance; at 30 degrees the sine is 0.5, so the step along the miter
                        // doubles. A vertex whose sine is almost zero is skipped.
                        var sin = System.Math.Sin(vertexScale.angleTo(vertexAxis));

                        if (!MathPrecision.AlmostZero(sin))
                        {
                            ls0.Add(justification != 1 ? this.CreatePoint3(vert) : this.CreatePoint3(vert.ToPoint3(vertexScale * (distance / sin))));
                            ls1.Add(this.CreatePoint3(vert.ToPoint3(vertexScale * (-distance / sin))));
                        }
                    }
                }

                // A closed mline repeats each strip's first point. An open one adds caps by
                // placing the second strip's first point before the first strip and its last point
                // after it, so the first strip outlines both ends. A suppressed cap leaves that
                // end open.
                if (odaEntity.closedMline())
                {
                    ls0.Add(ls0.Front());
                    ls1.Add(ls1.Front());
                }
                else
                {
                    if (!odaEntity.supressStartCaps())
                    {
                        ls0.Insert(0, ls1.Front());
                    }

                    if (!odaEntity.supressEndCaps())
                    {
                        ls0.Add(ls1.Back());
                    }
                }

                var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                return new OdaStyledShape(new Polyline(new[] { ls0, ls1 }), style, pick);
            }

            return null;
        }

        /// <summary>
        /// Gives null when the contents are empty or become empty after trimming and stripping
        /// format codes. The label sits at the location point with the text height as its size. The
        /// rotation is negated when exactly one axis is reversed, the same flip CreateArc applies
        /// to sweeps.
        /// </summary>
        private OdaStyledShape ReadMText(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbMText)entity;
            var text = odaEntity.contents();

            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            text = RemoveNotSupportedFormatCodes(text.Trim());

            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var verticalAlign = odaEntity.verticalMode().ToTextVerticalAlign();
            var horizontalAlign = odaEntity.horizontalMode().ToTextHorizontalAlign();
            using (var location = odaEntity.location())
            using (var normal = odaEntity.normal())
            {
                var vector = normal.ToVector3D();
                var label = this.CreateLabel(text, ref vector, location.ToPoint3(), odaEntity.textHeight());
                label.VerticalAlign = verticalAlign;
                label.HorizontalAlign = horizontalAlign;
                label.Rotation = (float)odaEntity.rotation();

                if (this.entityReaderContext.ReverseEastAxis != this.entityReaderContext.ReverseNorthAxis)
                {
                    label.Rotation = -label.Rotation;
                }

                var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                return new OdaStyledShape(label, style, pick);
            }
        }

        /// <summary>
        /// Uses the public CreatePoint3, which throws on a null position.
        /// </summary>
        private OdaStyledShape ReadPoint(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbPoint)entity;

            using (var position = odaEntity.position())
            {
                var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                return new OdaStyledShape(this.CreatePoint3(position), style, pick);
            }
        }

        /// <summary>
        /// The vertex iterator yields mesh vertices and face records mixed together. Vertices are
        /// collected in order so that face record indices can refer to them. The faces then become
        /// a QuadMesh, a TinMesh or a Solid, depending on color variation, four-sided faces, hidden
        /// edges and how consistently the surface faces one way.
        /// </summary>
        private OdaStyledShape ReadPolyFaceMesh(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbPolyFaceMesh)entity;
            var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
            // The shading color is marked as layer-sourced after the style is read;
            // CreateCompositeShape checks this source when the mesh is a piece of an exploded
            // entity.
            pick.ShadingColorSource = FeatureStyleSource.Layer;
            var vertices = new List<IPoint3>();
            var s0 = odaEntity.numVertices();

            if (s0 > 0)
            {
                vertices.Capacity = s0;
            }

            var faces = new List<IndexedQuad>();
            var s1 = odaEntity.numFaces();

            if (s1 > 0)
            {
                faces.Capacity = s1;
            }

            // Transparent stands for "no colored face seen yet". After the first colored face, the
            // variable holds that face's color, not the latest one.
            var lastFaceColor = Color.Transparent;

            using (var vertexIterator = odaEntity.vertexIterator())
            {
                // hasTriangles becomes true as soon as any face is not a triangle, because it ORs
                // in !quad.IsTriangle.
                var hasTriangles = false;
                var colorVariation = false;
                var hasInvisibleEdges = false;
                vertexIterator.start();

                while (!vertexIterator.done())
                {
                    using (var v = vertexIterator.entity())
                    {
                        if (v is OdDbPolyFaceMeshVertex vertex)
                        {
                            using (var position = vertex.position())
                            {
                                vertices.Add(this.CreatePoint3(position));
                            }
                        }
                        else if (v is OdDbFaceRecord faceRecord)
                        {
                            var quad = this.ReadFaceRecord(faceRecord, blockReference, style, out var isColored);

                            if (quad != null)
                            {
                                faces.Add(quad);
                                hasTriangles = hasTriangles || !quad.IsTriangle;

                                if (isColored)
                                {
                                    if (lastFaceColor.IsTransparent())
                                    {
                                        lastFaceColor = ((ColoredIndexedQuad)quad).Color;
                                    }
                                    else if (!colorVariation)
                                    {
                                        // colorVariation stays true from the first colored face
                                        // whose color differs from the first colored face's color.
                                        colorVariation = !((ColoredIndexedQuad)quad).Color.Equals(lastFaceColor);
                                    }
                                }

                                hasInvisibleEdges = hasInvisibleEdges || quad.HasInvisibleEdges;
                            }
                        }
                        else
                        {
                            // Anything other than a mesh vertex or a face record aborts the read;
                            // ReadEntity logs the exception and returns null.
                            throw new Exception();
                        }
                    }

                    vertexIterator.step();
                }

                // A mesh needs both vertices and faces. Faces rejected by ReadFaceRecord were
                // never added, so a mesh whose faces were all rejected also returns null.
                if (vertices.Count > 0 && faces.Count > 0)
                {
                    IShape shape;

                    // With varying face colors the result is a QuadMesh when some face has four
                    // corners or hidden edges. Otherwise it is a TinMesh of the triangulated
                    // faces, with duplicates removed.
                    if (colorVariation)
                    {
                        if (hasTriangles | hasInvisibleEdges)
                        {
                            var quadMesh = new QuadMesh();
                            quadMesh.Add(vertices, faces);
                            quadMesh.CalculateNormals(MeshNormalCalculationMethod.Automatic);
                            shape = quadMesh;
                        }
                        else
                        {
                            var tinMesh = new TinMesh();
                            tinMesh.Add(vertices, faces.SelectMany(f => f.GetFaces()));
                            tinMesh.RemoveDuplicatedFaces();
                            tinMesh.CalculateNormals(MeshNormalCalculationMethod.Automatic);
                            shape = tinMesh;
                        }
                    }
                    else
                    {
                        // With uniform color the faces go into a Solid with smoothed vertex
                        // normals. Each nondegenerate triangle adds its unit normal to its three
                        // corners, so a vertex shared by two faces gets the sum of both. A
                        // triangle whose squared normal length is not above double.Epsilon is left
                        // out of both the solid and the normal sums. Each face's wireframe edges
                        // are added as well.
                        var normals = new Vector3D[vertices.Count];
                        var solid = new Solid();

                        faces.ForEach(
                            f =>
                                {
                                    foreach (var face in f.GetFaces())
                                    {
                                        var normal = Triangle.FromIndexedTriangle(face, vertices).Normal;

                                        if (normal.LengthSquared() > double.Epsilon)
                                        {
                                            solid.Add(face);
                                            normal.Normalize();
                                            normals[face.A] += normal;
                                            normals[face.B] += normal;
                                            normals[face.C] += normal;
                                        }
                                    }

                                    f.GetWireframe().ForEach(s => solid.Add(s));
                                });

                        var averagedNormal = Vector3D.Zero;
                        var totalNormals = 0;

                        // Each summed normal is normalized and attached to its vertex; only
                        // normals with no NaN parts count toward the average used below.
                        for (var i = 0; i < vertices.Count; i++)
                        {
                            normals[i].Normalize();

                            if (!normals[i].IsPartialNaN)
                            {
                                averagedNormal += normals[i];
                                totalNormals++;
                            }

                            solid.Add(new Point3N(vertices[i], normals[i]));
                        }

                        solid.IsSurfaceClosed = Solid.CheckIsSurfaceClosed(solid, MathPrecision.DefaultEpsilon);
                        shape = solid;

                        // An open surface whose normals mostly agree is turned into a mesh. An
                        // average of unit normals has a length near 1 when they agree and near 0
                        // when they cancel. Example: two faces with opposite normals average to
                        // length 0, so the shape stays a Solid; a flat sheet averages to length 1
                        // and becomes a mesh.
                        if (solid.IsSurfaceClosed == false && totalNormals > 0)
                        {
                            averagedNormal /= totalNormals;

                            Logger.Debug(() => string.Format("averagedNormal: {0}", averagedNormal.Length()));

                            if (averagedNormal.Length() > 0.3)
                            {
                                // hasTriangles again means that some face has four corners, which
                                // selects a QuadMesh over a TinMesh built from the solid's faces.
                                if (hasTriangles)
                                {
                                    var quadMesh = new QuadMesh();
                                    quadMesh.Add(solid.Vertices, faces);
                                    shape = quadMesh;
                                }
                                else
                                {
                                    var tinMesh = new TinMesh();
                                    tinMesh.Add(solid.Vertices.Select(p => new Point3(p)), solid.Faces);
                                    tinMesh.RemoveDuplicatedFaces();
                                    tinMesh.CalculateNormals(MeshNormalCalculationMethod.Automatic);
                                    shape = tinMesh;
                                }
                            }
                        }

                        // Only a shape that is still a Solid takes a shading color: the first
                        // colored face's color, or else the stroke color when the shading is
                        // transparent.
                        if (shape is Solid)
                        {
                            if (!lastFaceColor.IsTransparent())
                            {
                                style.ShadingColor = lastFaceColor;
                            }
                            else if (style.ShadingColor.IsTransparent())
                            {
                                style.ShadingColor = style.StrokeColor;
                            }
                        }
                    }

                    return new OdaStyledShape(shape, style, pick);
                }
            }

            return null;
        }

        /// <summary>
        /// Collects all vertices in iterator order, and fewer than three give null. When both mSize
        /// and nSize are above 1, the vertex count must equal mSize times nSize to form a GridMesh,
        /// closed in each direction as the entity says; otherwise the result is null. For example,
        /// a 3 by 4 mesh needs 12 vertices. With a size of 1 in either direction, the vertices are
        /// drawn as one line strip.
        /// </summary>
        private OdaStyledShape ReadPolygonMesh(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbPolygonMesh)entity;
            var vertices = new List<IPoint3>(odaEntity.mSize() * odaEntity.nSize());

            using (var vertexIterator = odaEntity.vertexIterator())
            {
                vertexIterator.start();

                while (!vertexIterator.done())
                {
                    using (var v = vertexIterator.entity())
                    using (var position = ((OdDbPolygonMeshVertex)v).position())
                    {
                        vertices.Add(this.CreatePoint3(position));
                    }

                    vertexIterator.step();
                }
            }

            if (vertices.Count > 2)
            {
                var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                pick.ShadingColorSource = FeatureStyleSource.Layer;

                if (odaEntity.mSize() > 1 && odaEntity.nSize() > 1)
                {
                    if (vertices.Count == odaEntity.mSize() * odaEntity.nSize())
                    {
                        var gridMesh = new GridMesh(odaEntity.mSize(), odaEntity.nSize(), vertices) { IsXClosed = odaEntity.isMClosed(), IsYClosed = odaEntity.isNClosed() };
                        gridMesh.CalculateNormals(MeshNormalCalculationMethod.Automatic);
                        return new OdaStyledShape(gridMesh, style, pick);
                    }

                    return null;
                }

                return new OdaStyledShape(new LineSegmentStrip(vertices), style, pick);
            }

            return null;
        }

        /// <summary>
        /// segType(i) describes the segment that starts at vertex i. Line segments add their start
        /// vertices to a strip, and arc segments are added as Arcs through CreateArc. A strip gets
        /// its final vertex only when a later vertex starts a segment that is not a line, or from
        /// the closing step.
        /// </summary>
        private OdaStyledShape ReadPolyline(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbPolyline)entity;
            var primitive = new Polyline { Capacity = (int)odaEntity.numVerts() };
            LineSegmentStrip ls = null;
            var segType = OdDbPolyline.SegType.kEmpty;

            using (var point = new OdGePoint3d())
            using (var arc = new OdGeCircArc3d())
            {
                for (uint i = 0; i < odaEntity.numVerts(); i++)
                {
                    segType = odaEntity.segType(i);

                    // Example: vertices 0 and 1 start lines and vertex 2 starts an arc. The strip
                    // gets points 0, 1 and 2 and is appended, and then the arc starting at vertex
                    // 2 is added.
                    if (segType != OdDbPolyline.SegType.kLine && ls != null)
                    {
                        odaEntity.getPointAt(i, point);
                        ls.Add(this.CreatePoint3(point));
                        primitive.Add(ls);
                        ls = null;
                    }

                    switch (segType)
                    {
                        case OdDbPolyline.SegType.kArc:
                            odaEntity.getArcSegAt(i, arc);

                            using (var normal = arc.normal())
                            using (var startPoint = arc.startPoint())
                            using (var center = arc.center())
                            using (var endPoint = arc.endPoint())
                            {
                                var vector = normal.ToVector3D();
                                primitive.Add(this.CreateArc(ref vector, startPoint.ToPoint3(), center.ToPoint3(), endPoint.ToPoint3(), arc.radius(), arc.startAng(), arc.endAng()));
                                continue;
                            }
                        case OdDbPolyline.SegType.kLine:
                            if (ls == null)
                            {
                                ls = new LineSegmentStrip();
                            }

                            odaEntity.getPointAt(i, point);
                            ls.Add(this.CreatePoint3(point));
                            continue;
                    }
                }

                // When a closed polyline's last segment is a line, that line runs back to vertex
                // 0, so vertex 0 ends the strip.
                if (odaEntity.isClosed() && segType == OdDbPolyline.SegType.kLine)
                {
                    if (ls == null)
                    {
                        ls = new LineSegmentStrip();
                    }

                    odaEntity.getPointAt(0, point);
                    ls.Add(this.CreatePoint3(point));
                }
            }

            if (ls != null)
            {
                primitive.Add(ls);
            }

            if (!MathPrecision.AlmostZero(odaEntity.thickness()))
            {
                using (var unitNormal = odaEntity.normal())
                {
                    var vector = (unitNormal * odaEntity.thickness()).ToVector3D();
                    primitive.Offsets = new List<Vector3D> { this.CreateVector3D(ref vector) };
                }
            }

            var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
            return new OdaStyledShape(primitive, style, pick);
        }

        private OdaStyledShape ReadRay(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return null;
        }

        private OdaStyledShape ReadRegion(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return this.ReadDbEntity(entity, blockReference, CompositeShapeKind.Region);
        }

        /// <summary>
        /// Corners are read in the order 0, 1, 3, 2. When the corners from indices 2 and 3 are
        /// equal, the solid is a triangle and the repeated point is skipped. The strip is closed
        /// back to the first corner and wrapped in a Polygon, with the shading color marked as
        /// layer-sourced.
        /// </summary>
        private OdaStyledShape ReadSolid(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbSolid)entity;
            var ls = new LineSegmentStrip();

            using (var p0 = new OdGePoint3d())
            using (var p1 = new OdGePoint3d())
            using (var p2 = new OdGePoint3d())
            using (var p3 = new OdGePoint3d())
            {
                odaEntity.getPointAt(0, p0);
                odaEntity.getPointAt(1, p1);
                odaEntity.getPointAt(3, p2);
                odaEntity.getPointAt(2, p3);
                var v0 = this.CreatePoint3(p0);
                var v1 = this.CreatePoint3(p1);
                var v2 = this.CreatePoint3(p2);
                var v3 = this.CreatePoint3(p3);
                ls.Add(v0);
                ls.Add(v1);
                ls.Add(v2);

                if (!v3.Equals(v2))
                {
                    ls.Add(v3);
                }

                ls.Add(v0);
            }

            var primitive = new Polyline();

            if (!MathPrecision.AlmostZero(odaEntity.thickness()))
            {
                using (var unitNormal = odaEntity.normal())
                {
                    var vector = (unitNormal * odaEntity.thickness()).ToVector3D();
                    primitive.Offsets = new List<Vector3D> { this.CreateVector3D(ref vector) };
                }
            }

            primitive.Add(ls);
            var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
            pick.ShadingColorSource = FeatureStyleSource.Layer;
            return new OdaStyledShape(new Polygon(primitive), style, pick);
        }

        /// <summary>
        /// Prefers a NURBSpline built from the NURBS data, with the fit points kept alongside. The
        /// weights must be empty or one per control point, and the knots must be empty or number
        /// control points plus degree plus 1; for example, degree 3 with 5 control points needs 9
        /// knots. If these checks fail, a Hermite spline is built from the fit points, or else from
        /// the control points; with neither, the result is null.
        /// </summary>
        private OdaStyledShape ReadSpline(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbSpline)entity;
            Spline spline = null;
            var n0 = odaEntity.numFitPoints();
            List<IPoint3> fitPoints = null;

            if (n0 > 0)
            {
                using (var fitPoint = new OdGePoint3d())
                {
                    fitPoints = new List<IPoint3>(n0);

                    for (var i = 0; i < n0; i++)
                    {
                        odaEntity.getFitPointAt(i, fitPoint);
                        fitPoints.Add(this.CreatePoint3(fitPoint));
                    }
                }
            }

            var n1 = odaEntity.numControlPoints();

            if (n1 > 0)
            {
                using (var cvs = new OdGePoint3dArray(n1))
                using (var knots = new OdGeDoubleArray(n1 + odaEntity.degree() + 1))
                using (var weights = new OdGeDoubleArray(n1))
                {
                    odaEntity.getNurbsData(out var degree, out _, out var closed, out var periodic, cvs, knots, weights, out _, out _);

                    if (degree > 0 && n1 > 0)
                    {
                        if (weights.Count == 0 || weights.Count == n1)
                        {
                            if (knots.Count == 0 || knots.Count == n1 + degree + 1)
                            {
                                var controlPoints = new List<IPoint3>(n1);
                                controlPoints.AddRange(cvs.Select(v => this.CreatePoint3(v)));
                                // Empty weight or knot arrays are passed as null rather than as
                                // empty arrays.
                                spline = new NURBSpline(fitPoints, controlPoints, weights.Count > 0 ? weights.ToArray() : null, knots.Count > 0 ? knots.ToArray() : null, degree, closed, periodic);
                            }
                        }
                    }
                }
            }

            if (spline == null)
            {
                if (n0 > 0)
                {
                    // fitPoints is filled whenever n0 is above 0, so it is not null here.
                    spline = new Spline(InterpolationKind.Hermite, fitPoints);
                }
                else if (n1 > 0)
                {
                    spline = new Spline(InterpolationKind.Hermite);

                    using (var cv = new OdGePoint3d())
                    {
                        for (var i = 0; i < odaEntity.numControlPoints(); i++)
                        {
                            odaEntity.getControlPointAt(i, cv);
                            spline.Add(this.CreatePoint3(cv));
                        }
                    }
                }
                else
                {
                    return null;
                }
            }

            // deriv is reused for both calls. Each tangent is copied into a new Vector3D by
            // CreateVector3D before the second call overwrites deriv. A tangent is set only when
            // Teigha reports success for both parameters and for its derivative.
            if (odaEntity.getStartParam(out var startParam) == OdResult.eOk && odaEntity.getEndParam(out var endParam) == OdResult.eOk)
            {
                using (var deriv = new OdGeVector3d())
                {
                    if (odaEntity.getFirstDeriv(startParam, deriv) == OdResult.eOk)
                    {
                        spline.TangentIn = this.CreateVector3D(deriv);
                    }

                    if (odaEntity.getFirstDeriv(endParam, deriv) == OdResult.eOk)
                    {
                        spline.TangentOut = this.CreateVector3D(deriv);
                    }
                }
            }

            var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
            return new OdaStyledShape(spline, style, pick);
        }

        /// <summary>
        /// Needs at least one vertex and one face, and successful vertex and face fetches;
        /// otherwise the result is null. The face array is a flat list in which each face is its
        /// corner count followed by that many vertex indices. Example: [3, 0, 1, 2, 4, 2, 3, 4, 5]
        /// gives a triangle 0-1-2 and a quad 2-3-4-5. Faces with other counts are skipped.
        /// </summary>
        private OdaStyledShape ReadSubDMesh(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            var odaEntity = (OdDbSubDMesh)entity;

            if (odaEntity.numOfVertices(out var v) == OdResult.eOk && v > 0 && odaEntity.numOfFaces(out var f) == OdResult.eOk && f > 0)
            {
                using (var vertices = new OdGePoint3dArray(v))
                using (var faces = new OdInt32Array())
                {
                    if (odaEntity.getVertices(vertices) == OdResult.eOk && odaEntity.getFaceArray(faces) == OdResult.eOk)
                    {
                        var normals = new Vector3D[vertices.Count];
                        var mVertices = vertices.Select(p => this.CreatePoint3(p)).Cast<IPoint3>().ToList();
                        var mesh = new QuadMesh { VertexCapacity = mVertices.Count, FaceCapacity = faces.Count / 3 };
                        var quadFacesCount = 0;

                        for (var i = 0; i < faces.Count;)
                        {
                            IndexedQuad quad;
                            var count = faces[i++];

                            switch (count)
                            {
                                case 3:
                                    mesh.Add(quad = new IndexedQuad(faces[i++], faces[i++], faces[i++]));
                                    break;
                                case 4:
                                    mesh.Add(quad = new IndexedQuad(faces[i++], faces[i++], faces[i++], faces[i++]));
                                    quadFacesCount++;
                                    break;
                                default:
                                    // i already points past the count, so adding count jumps to
                                    // the next face's count.
                                    i += count;
                                    continue;
                            }

                            // Vertex normals are summed over the face's nondegenerate triangles as
                            // in ReadPolyFaceMesh, then normalized per vertex below.
                            foreach (var triangle in quad.GetFaces())
                            {
                                var normal = Triangle.FromIndexedTriangle(triangle, mVertices).Normal;

                                if (normal.LengthSquared() > double.Epsilon)
                                {
                                    normal.Normalize();
                                    normals[triangle.A] += normal;
                                    normals[triangle.B] += normal;
                                    normals[triangle.C] += normal;
                                }
                            }
                        }

                        for (var i = 0; i < vertices.Count; i++)
                        {
                            normals[i].Normalize();
                            mesh.Add(new Point3N(mVertices[i], normals[i]));
                        }

                        var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                        pick.ShadingColorSource = FeatureStyleSource.Layer;
                        // When there is no quad, the triangles go to a TinMesh instead; the
                        // QuadMesh with its vertex normals is kept only when a four-sided face
                        // exists.
                        IMesh shape = quadFacesCount > 0 ? mesh : (IMesh)new TinMesh(mesh.GetTriangles());
                        return new OdaStyledShape(shape, style, pick);
                    }
                }
            }

            return null;
        }

        private OdaStyledShape ReadSurface(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return this.ReadDbEntity(entity, blockReference, CompositeShapeKind.Surface);
        }

        /// <summary>
        /// Entry point for the dispatch table and ReadEntity; empty text gives null here.
        /// </summary>
        private OdaStyledShape ReadText(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return this.ReadText(entity, blockReference, true);
        }

        /// <summary>
        /// With skipEmptyText false, a null or empty text string still gives a label. Non-empty
        /// text is trimmed and stripped of format codes, which can leave it empty. The label goes
        /// at the position when the alignment is the default, and at the alignment point otherwise.
        /// The rotation is negated when exactly one axis is reversed, mirroring in Y sets
        /// UpsideDown and mirroring in X sets Backward.
        /// </summary>
        private OdaStyledShape ReadText(OdDbEntity entity, OdDbBlockReference blockReference, bool skipEmptyText)
        {
            // The cast requires an OdDbText or a type derived from it. Attribute definitions
            // arrive here from the table, and attributes from CreateAttribute.
            var odaEntity = (OdDbText)entity;
            var text = odaEntity.textString();

            if (string.IsNullOrEmpty(text))
            {
                if (skipEmptyText)
                {
                    return null;
                }
            }
            else
            {
                text = RemoveNotSupportedFormatCodes(text.Trim());

                if (skipEmptyText && string.IsNullOrEmpty(text))
                {
                    return null;
                }
            }

            var verticalAlign = odaEntity.verticalMode().ToTextVerticalAlign();
            var horizontalAlign = odaEntity.horizontalMode().ToTextHorizontalAlign();
            using (var position = odaEntity.position())
            using (var alignment = odaEntity.alignmentPoint())
            using (var normal = odaEntity.normal())
            {
                var normal1 = normal.ToVector3D();
                var label = this.CreateLabel(text, ref normal1, odaEntity.isDefaultAlignment() ? position.ToPoint3() : alignment.ToPoint3(), odaEntity.height());
                label.VerticalAlign = verticalAlign;
                label.HorizontalAlign = horizontalAlign;
                label.Rotation = (float)odaEntity.rotation();

                if (this.entityReaderContext.ReverseEastAxis != this.entityReaderContext.ReverseNorthAxis)
                {
                    label.Rotation = -label.Rotation;
                }

                label.UpsideDown = odaEntity.isMirroredInY();
                label.Backward = odaEntity.isMirroredInX();
                label.WidthFactor = (float)odaEntity.widthFactor();
                var style = this.entityReaderContext.EntityStyleReader.Read(odaEntity, blockReference, out var pick);
                return new OdaStyledShape(label, style, pick);
            }
        }

        private OdaStyledShape ReadXline(OdDbEntity entity, OdDbBlockReference blockReference)
        {
            return null;
        }

        #endregion
    }
}
