/*
 * Turns model entities and their shapes into Teigha drawing-database entities and appends them to
 * a block table record. WriteEntity picks a writer delegate by the entity's runtime type. Each
 * writer unwraps the entity's shape and passes it to AddShape, which recurses through composite
 * shapes and sends each leaf to a builder for arcs, circles, ellipses, splines, polylines, meshes,
 * faces, points or text. Every builder converts coordinates and reads its database through the one
 * shared EntityWriterContext: distance unit, dimension kind, axis reversal flags, text style and
 * line type ids. Each builder takes color, line weight and line type from the style and falls back
 * to by-layer values. Separate attribute helpers build attribute entities on block references.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Label = Alrinor.Sprout.Geometry.Shapes.Label;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using NLog;
using Teigha.Core;
using Teigha.TD;
using static Alrinor.Sprout.Extensions.EnumerableExtensions;

namespace Alrinor.Sprout.Data.Oda
{
    internal sealed class EntityWriter
    {
        /// <summary>
        /// Used only by WriteEntity, to warn when no registered writer matches an entity's type.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared by every builder. Each point or vector conversion reads DistanceUnit,
        /// DimensionKind, ReverseNorthAxis and ReverseEastAxis from here, and each new entity takes
        /// its database defaults from context.Database, so all output of one writer uses one unit
        /// and one axis convention.
        /// </summary>
        private readonly EntityWriterContext context;

        /// <summary>
        /// Writers are looked up by the exact runtime type of the entity, then by the first
        /// registered type that the entity derives from or implements. A type that matches none is
        /// logged and skipped.
        /// </summary>
        private readonly Dictionary<Type, Func<OdDbBlockTableRecord, OdDbObjectId, IMetadataProvider,
            IShapeStyle?, OdDbObjectId>> methods;

        internal EntityWriter(EntityWriterContext context)
        {
            methods = new Dictionary<Type, Func<OdDbBlockTableRecord, OdDbObjectId, IMetadataProvider,
                IShapeStyle?, OdDbObjectId>>();

            this.context = context;


            // Nine registrations map to eight writer methods, because ILine and IArea both go to
            // WriteFeature, which tests the feature again to choose its explode flag.
            // Dictionary.Add throws if the same type is registered twice.
            methods.Add(typeof(ITechnicalPoint), WriteTechnicalPoint);
            methods.Add(typeof(ILine), WriteFeature);
            methods.Add(typeof(IArea), WriteFeature);
            methods.Add(typeof(Contour), WriteContour);
            methods.Add(typeof(IBlock), WriteBlock);
            methods.Add(typeof(ILabel), WriteLabel);
            methods.Add(typeof(IBlockAttributeDefinition), WriteAttributeDefinition);
            methods.Add(typeof(IIfcObject), WriteIfcObject);
            methods.Add(typeof(IMeasurement), WriteMeasurement);
        }

        #region properties

        /// <summary>
        /// Returns the same context instance the writer itself uses, so a caller reading or
        /// changing its settings affects later writes.
        /// </summary>
        internal EntityWriterContext EntityWriterContext => context;

        #endregion

        #region public methods

        /// <summary>
        /// Builds one attribute entity, sets its layer and tag, and appends it to the block
        /// reference. When both a source point and a code factory are given, the text comes from
        /// BlockAttributeProvider, and styling and visibility come from the matching attribute
        /// definition of the code's block. Otherwise styling comes from the attribute's own
        /// feature.
        /// </summary>
        internal void WriteAttribute(OdDbBlockReference blockReference, OdDbObjectId layerId, IBlockAttribute attribute,
            ITechnicalPoint? sourcePoint, CodeInfoFactory? codeInfoFactory)
        {
            using (var attributeReference = OdDbAttribute.createObject())
            {
                attributeReference.setDatabaseDefaults(context.Database);
                attributeReference.setLayer(layerId);
                attributeReference.setTag(attribute.Tag);

                // If either argument is null, the resolved-content path is skipped entirely and
                // the attribute's own feature, if any, supplies the text properties instead.
                if (sourcePoint != null && codeInfoFactory != null)
                {
                    var value = BlockAttributeProvider.GetAttributeContent(context.DataContext, attribute, sourcePoint,
                        codeInfoFactory, context.UnitSettings);

                    // A null content leaves the attribute with only database defaults, layer and
                    // tag. It is still appended below.
                    if (value != null)
                    {
                        // First() needs the abstract point to have at least one code instance;
                        // with none it throws InvalidOperationException. Only that first code's
                        // block reference is searched for a definition.
                        var code = sourcePoint.AbstractPoint.CodeInstances.First().CodeId;
                        var blockReferenceCode = codeInfoFactory.GetCodeInfo(sourcePoint.AbstractPoint, code).Code
                            .BlockReferences.FirstOrDefault();

                        // The static string.Equals overload compares ordinally and
                        // case-sensitively, so tags differing only in case do not match. When none
                        // match, the attribute keeps default text properties and visibility but
                        // still gets the resolved value.
                        IBlockAttributeDefinition? attributeDefinition =
                            blockReferenceCode?.Block.AttributeDefinitions?.FirstOrDefault(a =>
                                string.Equals(a.Tag, attribute.Tag));

                        if (attributeDefinition != null)
                        {
                            if (attributeDefinition.Feature?.Shape is Label label)
                                AssignTextProperties(label, attributeReference, attributeDefinition.Feature?.Style,
                                    attributeDefinition.Feature?.StylePicker);
                            attributeReference.setInvisible(attributeDefinition.Mode
                                .HasFlag(BlockAttributeMode.Invisible));
                        }

                        // setTextString runs after AssignTextProperties, so the resolved value
                        // replaces the label text that AssignTextProperties wrote.
                        attributeReference.setTextString(value);
                        // The definition's label gives a position in block-definition coordinates.
                        // Transforming by the reference's block transform moves the finished text
                        // into the reference's placement, scale and rotation.
                        attributeReference.transformBy(blockReference.blockTransform());
                    }
                }
                else if (attribute.Feature != null)
                {
                    // Here the attribute's own mode decides visibility, and no block transform is
                    // applied to the label position.
                    attributeReference.setInvisible(attribute.Mode.HasFlag(BlockAttributeMode.Invisible));
                    // A direct cast: the feature's shape must be a Label, or this throws
                    // InvalidCastException.
                    var label = (Label)attribute.Feature.Shape;
                    AssignTextProperties(label, attributeReference, attribute.Feature?.Style,
                        attribute.Feature?.StylePicker);
                }

                // Appended in every branch, so each call adds exactly one attribute to the
                // reference, whether or not text or styling were found.
                blockReference.appendAttribute(attributeReference);
            }
        }

        /// <summary>
        /// Variant without content resolution. When the attribute has a feature, its label styles
        /// the text and the attribute entity is also appended to the given block table record. The
        /// block reference receives the attribute in both cases.
        /// </summary>
        internal void WriteAttribute(OdDbBlockReference blockReference, OdDbBlockTableRecord blockTableRecord,
            OdDbObjectId layerId, IBlockAttribute attribute)
        {
            using (var attributeReference = OdDbAttribute.createObject())
            {
                attributeReference.setDatabaseDefaults(context.Database);
                attributeReference.setLayer(layerId);
                attributeReference.setTag(attribute.Tag);

                if (attribute.Feature != null)
                {
                    attributeReference.setInvisible(attribute.Mode.HasFlag(BlockAttributeMode.Invisible));
                    // As in the other overload, the feature's shape must be a Label for this cast
                    // to succeed.
                    var label = (Label)attribute.Feature.Shape;
                    AssignTextProperties(label, attributeReference, attribute.Feature.Style,
                        attribute.Feature.StylePicker);
                    blockTableRecord.appendOdDbEntity(attributeReference);
                }

                blockReference.appendAttribute(attributeReference);
            }
        }

        /// <summary>
        /// Entry point for model entities. Returns the id from the chosen writer, or kNull for a
        /// null entity, an unmatched type, or a writer that produces several entities or none.
        /// </summary>
        internal OdDbObjectId WriteEntity(OdDbBlockTableRecord blockTableRecord,
            OdDbObjectId layerId, IMetadataProvider? entity, IShapeStyle? style)
        {
            if (entity != null)
            {
                // The exact-type lookup is tried first because it is a single hash lookup. Only on
                // a miss are all registrations scanned with IsInstanceOfType, which matches base
                // classes and implemented interfaces. An entity implementing both ILabel and
                // IFeature-based ILine, for example, resolves to whichever matching key the scan
                // reaches first.
                var method = methods.TryGetValue(entity.GetType(), out var exactMethod)
                    ? exactMethod
                    : methods.FirstOrDefault(m => m.Key.IsInstanceOfType(entity)).Value;
                if (method != null)
                    return method(blockTableRecord, layerId, entity, style);
                // Unknown types are not an error: the entity is logged with its runtime type and
                // the method returns kNull.
                Logger.Warn(
                    CultureInfo.InvariantCulture,
                    Strings.ODA_NO_WRITE_METHOD_IMPLEMENTED_FOR_ENTITY_TYPE,
                    entity.GetType());
            }

            return OdDbObjectId.kNull;
        }

        /// <summary>
        /// Writes a single-line text entity at a point. An empty or null string or a null position
        /// writes nothing and returns kNull.
        /// </summary>
        internal OdDbObjectId WriteText(OdDbBlockTableRecord blockTableRecord,
            OdDbObjectId layerId, string text, IPoint3 position, double size, IOverlayStyle? style)
        {
            if (!string.IsNullOrEmpty(text) && position != null)
                using (var odText = OdDbText.createObject())
                {
                    odText.setDatabaseDefaults(context.Database);
                    odText.setLayer(layerId);
                    odText.setTextStyle(context.TextStyleId);
                    odText.setTextString(text);
                    // The size is converted like any distance, so a height given in model units is
                    // scaled into the context's distance unit.
                    odText.setHeight(size.ToDistanceInUnit(context.UnitSettings.DistanceUnit));
                    odText.setPosition(position.ToOdGePoint3d(
                        context.UnitSettings.DistanceUnit,
                        context.DimensionKind,
                        context.ReverseNorthAxis,
                        context.ReverseEastAxis));
                    // The alignment point is set to the same converted point as the position. Text
                    // with non-default justification is placed by its alignment point, so both
                    // must agree.
                    odText.setAlignmentPoint(position.ToOdGePoint3d(
                        context.UnitSettings.DistanceUnit,
                        context.DimensionKind,
                        context.ReverseNorthAxis,
                        context.ReverseEastAxis));
                    // Color index 256 is the ByLayer color, used when no overlay style is given.
                    // Line weight is always by layer for this text.
                    odText.setColorIndex(style?.ToColorIndex() ?? 256);
                    odText.setLineWeight(LineWeight.kLnWtByLayer);
                    return blockTableRecord.appendOdDbEntity(odText);
                }
            return OdDbObjectId.kNull;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Writes a triangle as a four-vertex face record in a polyface mesh. When visibleEdges is
        /// given, an edge is drawn only if that set contains it, and every drawn edge is recorded
        /// in visibleEdgesAdded so the caller can find set members that no face showed.
        /// </summary>
        private static void AddFace(OdDbPolyFaceMesh mesh, OdDbObjectId layerId, IndexedTriangle triangle,
            ISet<IndexedLineSegment>? visibleEdges = null, ISet<IndexedLineSegment>? visibleEdgesAdded = null)
        {
            using (var faceRecord = OdDbFaceRecord.createObject())
            {
                faceRecord.setDatabaseDefaults(mesh.database());
                faceRecord.setLayer(layerId);
                // Face records number mesh vertices from one while IndexedTriangle is zero-based,
                // hence the +1: a triangle (0, 1, 2) is stored as vertices 1, 2, 3. The short cast
                // keeps only indices below 32767, which AddShape ensures by size checks.
                faceRecord.setVertexAt(0, (short) (triangle.A + 1));

                var lineSegment = new IndexedLineSegment(triangle.A, triangle.B);
                // A null set means no edge filtering, so all three edges become visible, as for
                // TinMesh faces.
                if (visibleEdges == null || visibleEdges.Contains(lineSegment))
                {
                    faceRecord.makeEdgeVisibleAt(0);
                    visibleEdgesAdded?.Add(lineSegment);
                }
                else
                {
                    faceRecord.makeEdgeInvisibleAt(0);
                }

                faceRecord.setVertexAt(1, (short) (triangle.B + 1));

                lineSegment = new IndexedLineSegment(triangle.B, triangle.C);
                if (visibleEdges == null || visibleEdges.Contains(lineSegment))
                {
                    faceRecord.makeEdgeVisibleAt(1);
                    visibleEdgesAdded?.Add(lineSegment);
                }
                else
                {
                    faceRecord.makeEdgeInvisibleAt(1);
                }

                // Vertex slot 3 repeats C, so the quad-shaped record collapses into a triangle:
                // (0, 1, 2) becomes 1, 2, 3, 3, and the edge from slot 2 to slot 3 has zero
                // length.
                faceRecord.setVertexAt(2, (short) (triangle.C + 1));
                faceRecord.setVertexAt(3, (short) (triangle.C + 1));

                lineSegment = new IndexedLineSegment(triangle.C, triangle.A);
                // The closing edge C to A is the one from slot 3 back to slot 0. Slot 2's
                // zero-length edge gets the same visibility so the pair stays consistent.
                if (visibleEdges == null || visibleEdges.Contains(lineSegment))
                {
                    faceRecord.makeEdgeVisibleAt(2);
                    faceRecord.makeEdgeVisibleAt(3);
                    visibleEdgesAdded?.Add(lineSegment);
                }
                else
                {
                    faceRecord.makeEdgeInvisibleAt(2);
                    faceRecord.makeEdgeInvisibleAt(3);
                }

                // A colored triangle overrides the mesh color for this face only. Other faces
                // inherit the color set on the mesh.
                if (triangle is IColored colored)
                    faceRecord.setColorIndex(colored.GetColor().ToColorIndex());

                mesh.appendFaceRecord(faceRecord);
            }
        }

        /// <summary>
        /// Writes an indexed quad as a face record, taking each edge's visibility from the quad
        /// itself. A negative D marks a triangle stored as a quad.
        /// </summary>
        private static void AddFace(OdDbPolyFaceMesh mesh, OdDbObjectId layerId, IndexedQuad quad)
        {
            using (var faceRecord = OdDbFaceRecord.createObject())
            {
                faceRecord.setDatabaseDefaults(mesh.database());
                faceRecord.setLayer(layerId);
                // One-based vertex numbers again: quad (4, 5, 6, 7) becomes 5, 6, 7, 8.
                faceRecord.setVertexAt(0, (short) (quad.A + 1));
                if (quad.IsEdgeVisible(0))
                    faceRecord.makeEdgeVisibleAt(0);
                else
                    faceRecord.makeEdgeInvisibleAt(0);

                faceRecord.setVertexAt(1, (short) (quad.B + 1));
                if (quad.IsEdgeVisible(1))
                    faceRecord.makeEdgeVisibleAt(1);
                else
                    faceRecord.makeEdgeInvisibleAt(1);

                faceRecord.setVertexAt(2, (short) (quad.C + 1));
                if (quad.IsEdgeVisible(2))
                    faceRecord.makeEdgeVisibleAt(2);
                else
                    faceRecord.makeEdgeInvisibleAt(2);

                if (quad.D >= 0)
                {
                    faceRecord.setVertexAt(3, (short) (quad.D + 1));
                    if (quad.IsEdgeVisible(3))
                        faceRecord.makeEdgeVisibleAt(3);
                    else
                        faceRecord.makeEdgeInvisibleAt(3);
                }
                else
                {
                    // With no D, slot 3 repeats C, so the edge from slot 3 back to A is the
                    // closing edge C to A. It takes the visibility the quad reports for edge 2,
                    // the same as the zero-length edge from slot 2 to slot 3.
                    faceRecord.setVertexAt(3, (short) (quad.C + 1));
                    if (quad.IsEdgeVisible(2))
                        faceRecord.makeEdgeVisibleAt(3);
                    else
                        faceRecord.makeEdgeInvisibleAt(3);
                }

                if (quad is IColored colored)
                    faceRecord.setColorIndex(colored.GetColor().ToColorIndex());

                mesh.appendFaceRecord(faceRecord);
            }
        }

        /// <summary>
        /// Returns the angle, measured around normal, from the X axis of a plane with that normal
        /// to the vector from center to point. AddArc uses it to express the arc's start point as
        /// an angle in the frame that the arc's own normal defines.
        /// </summary>
        private static double ToAngle(OdGeVector3d normal, OdGePoint3d center, OdGePoint3d point)
        {
            using (var plane = new OdGePlane(OdGePoint3d.kOrigin, normal))
            {
                using (var worldToPlane = OdGeMatrix3d.planeToWorld(plane))
                {
                    using (var firstVector = worldToPlane.getCsXAxis())
                    {
                        using (var centerVector = center.asVector())
                        {
                            using (var pointVector = point.asVector())
                            {
                                // The difference of the two position vectors is the radius
                                // direction. angleTo with a reference normal gives a signed sweep
                                // about that normal rather than an unsigned angle.
                                return firstVector.angleTo(pointVector - centerVector, normal);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a circular arc from center, radius, start point and signed sector angle. The
        /// normal and center are converted first, because the start angle is measured against the
        /// entity's own normal and center as stored.
        /// </summary>
        private OdDbObjectId AddArc(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, ArcBase arc,
            IShapeStyle? style)
        {
            using (var curveElement = OdDbArc.createObject())
            {
                curveElement.setDatabaseDefaults(context.Database);
                curveElement.setLayer(layerId);
                curveElement.setNormal(
                    GetNormalByDimensionKind(arc.Normal)
                        .ToOdGeVector3d(
                            context.UnitSettings.DistanceUnit,
                            context.ReverseNorthAxis,
                            context.ReverseEastAxis));

                curveElement.setCenter(
                    arc.Center.ToOdGePoint3d(
                        context.UnitSettings.DistanceUnit,
                        context.DimensionKind,
                        context.ReverseNorthAxis,
                        context.ReverseEastAxis));

                curveElement.setRadius(arc.Radius.ToDistanceInUnit(context.UnitSettings.DistanceUnit));

                // The start point goes through the same unit and axis conversion as the center, so
                // the angle is taken between points in one coordinate system.
                var startAngle = ToAngle(curveElement.normal(), curveElement.center(),
                    arc.Start.ToOdGePoint3d(
                        context.UnitSettings.DistanceUnit,
                        context.DimensionKind,
                        context.ReverseNorthAxis,
                        context.ReverseEastAxis));

                // Reversing exactly one of the north and east axes mirrors the drawing, which
                // flips the sweep direction, so the sector angle changes sign. Reversing both is a
                // rotation and keeps the sign.
                var sectorAngle = context.ReverseEastAxis != context.ReverseNorthAxis
                    ? -arc.SectorAngle
                    : arc.SectorAngle;

                // Worked case: start 0.5 and sector 1.0 give end -0.5, stored as start -0.5 and
                // end 0.5. Start 0.5 and sector -1.0 give end 1.5, stored as start 0.5 and end
                // 1.5. In both cases the smaller-to-larger order spans the same sweep.
                var endAngle = startAngle - sectorAngle;
                curveElement.setStartAngle(sectorAngle < 0.0 ? startAngle : endAngle);
                curveElement.setEndAngle(sectorAngle < 0.0 ? endAngle : startAngle);
                // Each style part falls back separately: no style means ByLayer color 256 and
                // by-layer line weight. The line type comes from the style's ToLineType with the
                // context.
                curveElement.setColorIndex(style?.ToColorIndex() ?? 256);
                curveElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                curveElement.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(curveElement);
            }
        }

        /// <summary>
        /// Writes a full circle from normal, center and radius, converted the same way as AddArc.
        /// </summary>
        private OdDbObjectId AddCircle(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, Circle circle,
            IShapeStyle style)
        {
            using (var shapeElement = OdDbCircle.createObject())
            {
                shapeElement.setDatabaseDefaults(context.Database);
                shapeElement.setLayer(layerId);
                shapeElement.setNormal(
                    GetNormalByDimensionKind(circle.Normal)
                        .ToOdGeVector3d(
                            context.UnitSettings.DistanceUnit,
                            context.ReverseNorthAxis,
                            context.ReverseEastAxis));

                shapeElement.setCenter(
                    circle.Center.ToOdGePoint3d(
                        context.UnitSettings.DistanceUnit,
                        context.DimensionKind,
                        context.ReverseNorthAxis,
                        context.ReverseEastAxis));

                shapeElement.setRadius(circle.Radius.ToDistanceInUnit(context.UnitSettings.DistanceUnit));
                shapeElement.setColorIndex(style?.ToColorIndex() ?? 256);
                shapeElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                shapeElement.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(shapeElement);
            }
        }

        /// <summary>
        /// Writes a full ellipse from center, normal, major axis vector and radius ratio.
        /// </summary>
        private OdDbObjectId AddEllipse(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, Ellipse ellipse,
            IShapeStyle style)
        {
            using (var ellipseElement = OdDbEllipse.createObject())
            {
                ellipseElement.setDatabaseDefaults(context.Database);
                ellipseElement.setLayer(layerId);
                // In XY mode the major axis loses its Z part so it lies in the drawing plane. The
                // last argument is the minor-to-major radius ratio: radii 2 and 4 give 0.5.
                ellipseElement.set(
                    ellipse.Center.ToOdGePoint3d(
                        context.UnitSettings.DistanceUnit,
                        context.DimensionKind,
                        context.ReverseNorthAxis,
                        context.ReverseEastAxis),
                    GetNormalByDimensionKind(ellipse.Normal)
                        .ToOdGeVector3d(
                            context.UnitSettings.DistanceUnit,
                            context.ReverseNorthAxis,
                            context.ReverseEastAxis),
                    (context.DimensionKind == DimensionKind.XY
                            ? new Vector3D(ellipse.MajorAxis.X, ellipse.MajorAxis.Y, 0)
                            : ellipse.MajorAxis)
                        .ToOdGeVector3d(
                            context.UnitSettings.DistanceUnit,
                            context.ReverseNorthAxis,
                            context.ReverseEastAxis),
                    (double) ellipse.MinorRadius / ellipse.MajorRadius
                );
                ellipseElement.setColorIndex(style?.ToColorIndex() ?? 256);
                ellipseElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                ellipseElement.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(ellipseElement);
            }
        }

        /// <summary>
        /// Writes an elliptical arc as an ellipse with start and end angles. The ellipse is fully
        /// defined first so its stored major axis can serve as the zero direction for the start
        /// angle.
        /// </summary>
        private OdDbObjectId AddEllipticalArc(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            EllipticalArc ellipticalArc, IShapeStyle style)
        {
            using (var ellipseElement = OdDbEllipse.createObject())
            {
                ellipseElement.setDatabaseDefaults(context.Database);
                ellipseElement.setLayer(layerId);
                ellipseElement.set(
                    ellipticalArc.Center.ToOdGePoint3d(
                        context.UnitSettings.DistanceUnit,
                        context.DimensionKind,
                        context.ReverseNorthAxis,
                        context.ReverseEastAxis),
                    GetNormalByDimensionKind(ellipticalArc.Normal)
                        .ToOdGeVector3d(
                            context.UnitSettings.DistanceUnit,
                            context.ReverseNorthAxis,
                            context.ReverseEastAxis),
                    (context.DimensionKind == DimensionKind.XY
                            ? new Vector3D(ellipticalArc.MajorAxis.X, ellipticalArc.MajorAxis.Y, 0)
                            : ellipticalArc.MajorAxis)
                        .ToOdGeVector3d(
                            context.UnitSettings.DistanceUnit,
                            context.ReverseNorthAxis,
                            context.ReverseEastAxis),
                    (double) ellipticalArc.MinorRadius / ellipticalArc.MajorRadius
                );

                // The start point relative to the center, both converted with the same unit,
                // dimension kind and axis flags.
                var firstVector =
                    ellipticalArc.Start.ToOdGeVector3d(context.UnitSettings.DistanceUnit, context.DimensionKind,
                        context.ReverseNorthAxis, context.ReverseEastAxis) -
                    ellipticalArc.Center.ToOdGeVector3d(context.UnitSettings.DistanceUnit, context.DimensionKind,
                        context.ReverseNorthAxis, context.ReverseEastAxis);

                // The angle is measured from the major axis as stored in the entity, that is,
                // after unit and axis conversion, so it matches the frame the end angles are read
                // in.
                var startAngle = ellipseElement.majorAxis().angleTo(firstVector);

                // As for circular arcs, the sector angle changes sign when exactly one axis is
                // flipped, and the stored angles are swapped for a positive sector.
                var sectorAngle = context.ReverseEastAxis != context.ReverseNorthAxis
                    ? -ellipticalArc.SectorAngle
                    : ellipticalArc.SectorAngle;
                var endAngle = startAngle - sectorAngle;
                ellipseElement.setStartAngle(sectorAngle < 0.0 ? startAngle : endAngle);
                ellipseElement.setEndAngle(sectorAngle < 0.0 ? endAngle : startAngle);
                ellipseElement.setColorIndex(style?.ToColorIndex() ?? 256);
                ellipseElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                ellipseElement.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(ellipseElement);
            }
        }

        /// <summary>
        /// Writes each segment as its own line entity and returns nothing, so callers that write
        /// several lines have no single id to pass on.
        /// </summary>
        private void AddLineSegments(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            IEnumerable<LineSegment> lineSegments,
            IShapeStyle? style)
        {
            // The style values are worked out once before the loop and shared by every segment
            // that has no color of its own.
            var styleColorIndex = style?.ToColorIndex() ?? 256;
            var styleLineWeight = style?.ToLineWeight() ?? LineWeight.kLnWtByLayer;
            var styleLineType = style.ToLineType(context);

            foreach (var lineSegment in lineSegments)
            {
                // A segment that carries its own color overrides only the color. Line weight and
                // line type still come from the style.
                var colorIndex = lineSegment is IColored segmentWithColor
                    ? segmentWithColor.GetColor().ToColorIndex()
                    : styleColorIndex;
                using (var lineElement = OdDbLine.createObject())
                {
                    lineElement.setDatabaseDefaults(context.Database);
                    lineElement.setLayer(layerId);
                    var start = lineSegment.Start;
                    lineElement.setStartPoint(
                        start.ToOdGePoint3d(
                            context.UnitSettings.DistanceUnit, context.DimensionKind, context.ReverseNorthAxis,
                            context.ReverseEastAxis));
                    var end = lineSegment.End;
                    lineElement.setEndPoint(
                        end.ToOdGePoint3d(
                            context.UnitSettings.DistanceUnit, context.DimensionKind, context.ReverseNorthAxis,
                            context.ReverseEastAxis));
                    lineElement.setColorIndex(colorIndex);
                    lineElement.setLineWeight(styleLineWeight);
                    lineElement.setLinetype(styleLineType);
                    blockTableRecord.appendOdDbEntity(lineElement);
                }
            }
        }

        /// <summary>
        /// Point overload for 2D positions. The conversion takes no dimension kind, so the
        /// context's DimensionKind plays no part here.
        /// </summary>
        private OdDbObjectId AddPoint(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IPoint2 point2,
            IShapeStyle? style)
        {
            using (var pointElement = OdDbPoint.createObject())
            {
                pointElement.setDatabaseDefaults(context.Database);
                pointElement.setLayer(layerId);
                pointElement.setPosition(
                    point2.ToOdGePoint3d(context.UnitSettings.DistanceUnit, context.ReverseNorthAxis,
                        context.ReverseEastAxis));
                pointElement.setColorIndex(style?.ToColorIndex() ?? 256);
                pointElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                pointElement.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(pointElement);
            }
        }

        /// <summary>
        /// Point overload for 3D positions, converted with the context's dimension kind like other
        /// geometry.
        /// </summary>
        private OdDbObjectId AddPoint(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IPoint3 point3,
            IShapeStyle style)
        {
            using (var pointElement = OdDbPoint.createObject())
            {
                pointElement.setDatabaseDefaults(context.Database);
                pointElement.setLayer(layerId);
                pointElement.setPosition(
                    point3.ToOdGePoint3d(context.UnitSettings.DistanceUnit, context.DimensionKind,
                        context.ReverseNorthAxis, context.ReverseEastAxis));
                pointElement.setColorIndex(style?.ToColorIndex() ?? 256);
                pointElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                pointElement.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(pointElement);
            }
        }

        /// <summary>
        /// Writes a triangulated mesh as a polyface mesh: all vertices first, then faces, because
        /// face records refer to vertices by their one-based position in append order.
        /// </summary>
        private OdDbObjectId AddPolyFaceMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            TinMesh tinMesh, IShapeStyle? style)
        {
            using (var mesh = OdDbPolyFaceMesh.createObject())
            {
                mesh.setDatabaseDefaults(context.Database);
                mesh.setLayer(layerId);
                foreach (var vertex in tinMesh.Vertices)
                    AddVertex(mesh, layerId, vertex);
                foreach (var face in tinMesh.Faces)
                    AddFace(mesh, layerId, face, null);
                mesh.setColorIndex(style?.ToColorIndex() ?? 256);
                mesh.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                mesh.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(mesh);
            }
        }

        /// <summary>
        /// Quad mesh variant. Edge visibility comes from each quad, and triangles stored as quads
        /// are handled by AddFace.
        /// </summary>
        private OdDbObjectId AddPolyFaceMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            QuadMesh quadMesh, IShapeStyle? style)
        {
            using (var mesh = OdDbPolyFaceMesh.createObject())
            {
                mesh.setDatabaseDefaults(context.Database);
                mesh.setLayer(layerId);
                foreach (var vertex in quadMesh.Vertices)
                    AddVertex(mesh, layerId, vertex);
                foreach (var face in quadMesh.Faces)
                    AddFace(mesh, layerId, face);
                mesh.setColorIndex(style?.ToColorIndex() ?? 256);
                mesh.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                mesh.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(mesh);
            }
        }

        /// <summary>
        /// Writes a solid as a polyface mesh plus loose lines. Edges the solid lists are shown
        /// where a face has them. Listed edges that no face contains are written as separate line
        /// entities, so none of them is lost.
        /// </summary>
        private OdDbObjectId AddPolyFaceMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, Solid solid,
            IShapeStyle? style)
        {
            using (var mesh = OdDbPolyFaceMesh.createObject())
            {
                mesh.setDatabaseDefaults(context.Database);
                mesh.setLayer(layerId);
                foreach (var vertex in solid.Vertices)
                    AddVertex(mesh, layerId, vertex);
                // The wanted edges, held in a set with IndexedLineSegment.SymmetricComparer so
                // that face edges are looked up with that comparer.
                var lineSegments = new HashSet<IndexedLineSegment>(solid.LineSegments,
                    new IndexedLineSegment.SymmetricComparer());
                // Collects each listed edge that some face actually drew as visible.
                var visibleEdgesAdded = new HashSet<IndexedLineSegment>(new IndexedLineSegment.SymmetricComparer());
                foreach (var face in solid.Faces)
                    AddFace(mesh, layerId, face, lineSegments, visibleEdgesAdded);
                // What remains are listed edges that no face drew. With edges {01, 12, 23} and a
                // single face 0-1-2, only 23 is left over.
                lineSegments.ExceptWith(visibleEdgesAdded);
                // The leftover lines are appended to the block table record before the mesh
                // itself, using the solid's vertices for their positions.
                AddLineSegments(blockTableRecord, layerId,
                    lineSegments.Select(s => LineSegment.FromIndexedLineSegment(s, solid.Vertices)), style);
                mesh.setColorIndex(style?.ToColorIndex() ?? 256);
                mesh.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                mesh.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(mesh);
            }
        }

        /// <summary>
        /// Writes a grid mesh as an M-by-N polygon mesh. The sizes and closure flags must be set
        /// before vertices are appended, so that the vertex list is read as rows of the grid.
        /// </summary>
        private OdDbObjectId AddPolygonMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            GridMesh gridMesh,
            IShapeStyle? style)
        {
            using (var mesh = OdDbPolygonMesh.createObject())
            {
                mesh.setDatabaseDefaults(context.Database);
                mesh.setLayer(layerId);
                // The short casts keep sizes only up to 32767. AddShape sends grids with 32766 or
                // more faces or vertices to a subdivision mesh instead.
                mesh.setMSize((short) gridMesh.SizeX);
                mesh.setNSize((short) gridMesh.SizeY);
                if (gridMesh.IsXClosed)
                    mesh.makeMClosed();
                if (gridMesh.IsYClosed)
                    mesh.makeNClosed();
                foreach (var vertex in gridMesh.Vertices)
                    AddVertex(mesh, layerId, vertex);
                mesh.setColorIndex(style?.ToColorIndex() ?? 256);
                mesh.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                mesh.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(mesh);
            }
        }

        /// <summary>
        /// Writes the vertices as a 2D polyline, each vertex converted with the context's dimension
        /// kind.
        /// </summary>
        private OdDbObjectId AddPolyline2D(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            IEnumerable<IPoint3> vertices, bool isClosed, IShapeStyle? style)
        {
            using (var polyline = OdDb2dPolyline.createObject())
            {
                polyline.setDatabaseDefaults(context.Database);
                polyline.setLayer(layerId);
                foreach (var vertex in vertices)
                    AddVertex(polyline, layerId, vertex);
                polyline.setColorIndex(style?.ToColorIndex() ?? 256);
                polyline.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                polyline.setLinetype(style.ToLineType(context));
                // Closing joins the last vertex back to the first, so callers must not repeat the
                // first vertex to close a shape.
                if (isClosed)
                    polyline.makeClosed();
                return blockTableRecord.appendOdDbEntity(polyline);
            }
        }

        /// <summary>
        /// Same as AddPolyline2D but with 3D vertices. This is the target for every exploded curve
        /// and for strips not marked XY.
        /// </summary>
        private OdDbObjectId AddPolyline3D(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            IEnumerable<IPoint3> vertices, bool isClosed, IShapeStyle? style)
        {
            using (var polyline = OdDb3dPolyline.createObject())
            {
                polyline.setDatabaseDefaults(context.Database);
                polyline.setLayer(layerId);
                foreach (var vertex in vertices)
                    AddVertex(polyline, layerId, vertex);
                polyline.setColorIndex(style?.ToColorIndex() ?? 256);
                polyline.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                polyline.setLinetype(style.ToLineType(context));
                if (isClosed)
                    polyline.makeClosed();
                return blockTableRecord.appendOdDbEntity(polyline);
            }
        }

        /// <summary>
        /// Writes each quad as a separate 3D face entity with per-edge visibility, sharing the
        /// style values worked out once.
        /// </summary>
        private void AddQuads(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IEnumerable<Quad> quads,
            IShapeStyle? style)
        {
            var styleColorIndex = style?.ToColorIndex() ?? 256;
            var styleLineWeight = style?.ToLineWeight() ?? LineWeight.kLnWtByLayer;
            var styleLineType = style.ToLineType(context);
            foreach (var quad in quads)
            {
                var colorIndex = quad is IColored quadWithColor
                    ? quadWithColor.GetColor().ToColorIndex()
                    : styleColorIndex;
                using (var quadElement = OdDbFace.createObject())
                {
                    quadElement.setDatabaseDefaults(context.Database);
                    quadElement.setLayer(layerId);
                    // Face corners are always converted as full XYZ, whatever the context's
                    // dimension kind.
                    quadElement.setVertexAt(0,
                        quad.A.ToOdGePoint3d(context.UnitSettings.DistanceUnit, DimensionKind.XYZ,
                            context.ReverseNorthAxis, context.ReverseEastAxis));
                    if (quad.IsEdgeVisible(0))
                        quadElement.makeEdgeVisibleAt(0);
                    else
                        quadElement.makeEdgeInvisibleAt(0);
                    quadElement.setVertexAt(1,
                        quad.B.ToOdGePoint3d(context.UnitSettings.DistanceUnit, DimensionKind.XYZ,
                            context.ReverseNorthAxis, context.ReverseEastAxis));
                    if (quad.IsEdgeVisible(1))
                        quadElement.makeEdgeVisibleAt(1);
                    else
                        quadElement.makeEdgeInvisibleAt(1);
                    quadElement.setVertexAt(2,
                        quad.C.ToOdGePoint3d(context.UnitSettings.DistanceUnit, DimensionKind.XYZ,
                            context.ReverseNorthAxis, context.ReverseEastAxis));
                    if (quad.IsEdgeVisible(2))
                        quadElement.makeEdgeVisibleAt(2);
                    else
                        quadElement.makeEdgeInvisibleAt(2);
                    if (quad.D != null)
                    {
                        quadElement.setVertexAt(3,
                            quad.D.ToOdGePoint3d(context.UnitSettings.DistanceUnit, DimensionKind.XYZ,
                                context.ReverseNorthAxis, context.ReverseEastAxis));
                        if (quad.IsEdgeVisible(3))
                            quadElement.makeEdgeVisibleAt(3);
                        else
                            quadElement.makeEdgeInvisibleAt(3);
                    }
                    else
                    {
                        // A quad without D becomes a triangle: slot 3 repeats C, and the closing
                        // edge from slot 3 to A takes the visibility of edge 2.
                        quadElement.setVertexAt(3,
                            quad.C.ToOdGePoint3d(context.UnitSettings.DistanceUnit, DimensionKind.XYZ,
                                context.ReverseNorthAxis, context.ReverseEastAxis));
                        if (quad.IsEdgeVisible(2))
                            quadElement.makeEdgeVisibleAt(3);
                        else
                            quadElement.makeEdgeInvisibleAt(3);
                    }

                    quadElement.setColorIndex(colorIndex);
                    quadElement.setLineWeight(styleLineWeight);
                    quadElement.setLinetype(styleLineType);
                    blockTableRecord.appendOdDbEntity(quadElement);
                }
            }
        }

        /// <summary>
        /// Recursive dispatcher from a shape to drawing entities. Branches are tested in order and
        /// the first match wins. Composite shapes and multi-entity builders return kNull, so a real
        /// id comes back only when exactly one entity was written. With explode set, curves are
        /// written as 3D polylines through their vertices.
        /// </summary>
        private OdDbObjectId AddShape(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IShape shape,
            IShapeStyle? style, bool explode = false)
        {
            // Each child uses its own style when it has one and otherwise inherits this call's
            // style. The explode flag is passed down unchanged.
            if (shape is IStyledShapeCollection styledShapeCollection)
            {
                foreach (var styledShape in styledShapeCollection.GetStyledShapes())
                    AddShape(blockTableRecord, layerId, styledShape.Shape, styledShape.ShapeStyle ?? style, explode);
                return OdDbObjectId.kNull;
            }

            // Every boundary is closed before it is written, so outer and inner rings come out as
            // separate closed curves, not as one filled region.
            if (shape is Polygon polygon)
            {
                foreach (var outerBoundary in polygon.OuterBoundaries)
                    AddShape(blockTableRecord, layerId, outerBoundary.MakeClosed(), style, explode);

                foreach (var innerBoundary in polygon.InnerBoundaries)
                    AddShape(blockTableRecord, layerId, innerBoundary.MakeClosed(), style, explode);

                return OdDbObjectId.kNull;
            }

            // A polyline is split into its curves, and each curve is dispatched on its own.
            if (shape is Polyline polyline)
            {
                foreach (var curve in polyline)
                    AddShape(blockTableRecord, layerId, curve, style, explode);

                return OdDbObjectId.kNull;
            }

            // Only strips with more than two vertices become polylines. Shorter strips fall
            // through to the later tests. An XY strip becomes a 2D polyline; every other dimension
            // kind, for example XYH contours, becomes a 3D polyline.
            if (shape is LineSegmentStrip strip && strip.Count > 2)
                return strip.Dimension == DimensionKind.XY
                    ? AddPolyline2D(blockTableRecord, layerId, strip, strip.IsClosed, style)
                    : AddPolyline3D(blockTableRecord, layerId, strip, strip.IsClosed, style);

            // A zero normal cannot orient the entity, so such arcs, circles and ellipses skip
            // these branches and fall through to the later tests.
            if (shape is ArcBase arc && arc.Normal != Vector3D.Zero)
            {
                // An exploded arc becomes a 3D polyline through the arc's own vertices, closed
                // when the arc reports IsClosed.
                if (explode)
                {
                    AddPolyline3D(blockTableRecord, layerId, arc.GetVertices(), arc.IsClosed, style);
                    return OdDbObjectId.kNull;
                }

                return AddArc(blockTableRecord, layerId, arc, style);
            }

            if (shape is Circle circle && circle.Normal != Vector3D.Zero)
            {
                if (explode)
                {
                    // An exploded circle is the 3D polyline through the vertices of all its
                    // boundaries, always closed.
                    AddPolyline3D(blockTableRecord, layerId,
                        circle.GetBoundaries().SelectMany(b => b.GetVertices()), true, style);
                    return OdDbObjectId.kNull;
                }

                return AddCircle(blockTableRecord, layerId, circle, style);
            }

            // EllipticalArc is tested before Ellipse, and NURBSpline before Spline, so a shape
            // matching both of a pair takes the more specific builder.
            if (shape is EllipticalArc ellipseArc && ellipseArc.Normal != Vector3D.Zero)
            {
                if (explode)
                {
                    AddPolyline3D(blockTableRecord, layerId, ellipseArc.GetVertices(), ellipseArc.IsClosed, style);
                    return OdDbObjectId.kNull;
                }

                return AddEllipticalArc(blockTableRecord, layerId, ellipseArc, style);
            }

            if (shape is Ellipse ellipse && ellipse.Normal != Vector3D.Zero)
            {
                if (explode)
                {
                    AddPolyline3D(blockTableRecord, layerId,
                        ellipse.GetBoundaries().SelectMany(b => b.GetVertices()), true, style);
                    return OdDbObjectId.kNull;
                }

                return AddEllipse(blockTableRecord, layerId, ellipse, style);
            }

            if (shape is NURBSpline nurbSpline)
            {
                if (explode)
                {
                    AddPolyline3D(blockTableRecord, layerId, nurbSpline.GetVertices(), nurbSpline.IsClosed, style);
                    return OdDbObjectId.kNull;
                }

                return AddSpline(blockTableRecord, layerId, nurbSpline, style);
            }

            if (shape is Spline spline)
            {
                if (explode)
                {
                    AddPolyline3D(blockTableRecord, layerId, spline.GetVertices(), spline.IsClosed, style);
                    return OdDbObjectId.kNull;
                }

                return AddSpline(blockTableRecord, layerId, spline, style);
            }

            // Meshes with 32766 or more faces or vertices become a subdivision mesh. Polygon and
            // polyface meshes store sizes and one-based vertex numbers as short, whose maximum is
            // 32767. A 200 by 200 grid with 40000 vertices therefore goes to AddSubDMesh.
            if (shape is GridMesh gridMesh)
                return gridMesh.FaceCount >= 32766 || gridMesh.VertexCount >= 32766
                    ? AddSubDMesh(blockTableRecord, layerId, gridMesh, style)
                    : AddPolygonMesh(blockTableRecord, layerId, gridMesh, style);

            if (shape is QuadMesh quadMesh)
                return quadMesh.FaceCount >= 32766 || quadMesh.VertexCount >= 32766
                    ? AddSubDMesh(blockTableRecord, layerId, quadMesh, style)
                    : AddPolyFaceMesh(blockTableRecord, layerId, quadMesh, style);

            if (shape is TinMesh tinMesh)
                return tinMesh.FaceCount >= 32766 || tinMesh.VertexCount >= 32766
                    ? AddSubDMesh(blockTableRecord, layerId, tinMesh, style)
                    : AddPolyFaceMesh(blockTableRecord, layerId, tinMesh, style);

            if (shape is Solid solidMesh)
                return solidMesh.FaceCount >= 32766 || solidMesh.VertexCount >= 32766
                    ? AddSubDMesh(blockTableRecord, layerId, solidMesh, style)
                    : AddPolyFaceMesh(blockTableRecord, layerId, solidMesh, style);

            // These interface tests come after every concrete shape type, so a mesh or strip
            // matched above is never also written as loose faces or lines.
            if (shape is IContainsQuads quads)
            {
                AddQuads(blockTableRecord, layerId, quads.GetQuads(), style);
                return OdDbObjectId.kNull;
            }

            if (shape is IContainsTriangles triangles)
            {
                AddTriangles(blockTableRecord, layerId, triangles.GetTriangles(), style);
                return OdDbObjectId.kNull;
            }

            if (shape is IContainsLineSegments lineSegments)
            {
                AddLineSegments(blockTableRecord, layerId, lineSegments.GetLineSegments(), style);
                return OdDbObjectId.kNull;
            }

            if (shape is IPoint3 point3)
            {
                // A colored point needs its color in the style, so a new ShapeStyle is built from
                // the given one, or from defaults, with the point's color as stroke color. The
                // caller's style object is left as it was.
                if (point3 is IColored colored)
                {
                    var shapeStyle = style == null ? new ShapeStyle() : new ShapeStyle(style);
                    shapeStyle.StrokeColor = colored.GetColor();
                    style = shapeStyle;
                }

                return AddPoint(blockTableRecord, layerId, point3, style);
            }

            if (shape is IPoint2 point2)
                return AddPoint(blockTableRecord, layerId, point2, style);

            if (shape is Label label)
                return WriteLabel(blockTableRecord, layerId, label, style);

            // An unrecognized shape writes nothing and returns kNull, without logging.
            return OdDbObjectId.kNull;
        }

        /// <summary>
        /// Writes a curve as a degree-3 fit-point spline with end tangents. Splines with fewer than
        /// two fit points, or with a near-zero start or end tangent, are skipped and return kNull.
        /// </summary>
        private OdDbObjectId AddSpline(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, Spline spline,
            IShapeStyle? style)
        {
            if (spline.Count <= 1)
                return OdDbObjectId.kNull;

            var tangentIn = spline.GetTangentIn();
            var tangentOut = spline.GetTangentOut();

            // Tangent direction is required. A zero tangent has no direction to normalize, so the
            // spline is dropped rather than written with an undefined end condition.
            if (tangentIn.LengthSquared().AlmostZero() || tangentOut.LengthSquared().AlmostZero())
                return OdDbObjectId.kNull;

            using (var ellipseElement = OdDbSpline.createObject())
            {
                ellipseElement.setDatabaseDefaults(context.Database);
                ellipseElement.setLayer(layerId);
                // Fit points use a tolerance of 1e-6. In XY mode each tangent loses its Z part.
                // After conversion it is normalized, so only its direction counts: (3, 4, 5) is
                // flattened to (3, 4, 0), and its length is then scaled to 1.
                ellipseElement.setFitData(
                    spline.FitPoints.ToOdGePoint3dArray(
                        context.UnitSettings.DistanceUnit, context.DimensionKind, context.ReverseNorthAxis,
                        context.ReverseEastAxis),
                    3,
                    1e-6,
                    (context.DimensionKind == DimensionKind.XY
                            ? new Vector3D(tangentIn.X, tangentIn.Y, 0)
                            : tangentIn)
                        .ToOdGeVector3d(
                            context.UnitSettings.DistanceUnit,
                            context.ReverseNorthAxis,
                            context.ReverseEastAxis)
                        .normalize(),
                    (context.DimensionKind == DimensionKind.XY
                            ? new Vector3D(tangentOut.X, tangentOut.Y, 0)
                            : tangentOut)
                        .ToOdGeVector3d(
                            context.UnitSettings.DistanceUnit,
                            context.ReverseNorthAxis,
                            context.ReverseEastAxis)
                        .normalize());
                ellipseElement.setColorIndex(style?.ToColorIndex() ?? 256);
                ellipseElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                ellipseElement.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(ellipseElement);
            }
        }

        /// <summary>
        /// Writes the NURBS data as given: degree, closed and periodic flags, control points, knots
        /// and weights. The spline is marked rational when weights are supplied.
        /// </summary>
        private OdDbObjectId AddSpline(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            NURBSpline spline,
            IShapeStyle? style)
        {
            using (var ellipseElement = OdDbSpline.createObject())
            {
                ellipseElement.setDatabaseDefaults(context.Database);
                ellipseElement.setLayer(layerId);
                // Control points get the same unit and axis conversion as other geometry. The knot
                // vector and weights are passed on as numbers, with a knot tolerance of 1e-12.
                ellipseElement.setNurbsData(
                    spline.Degree,
                    spline.Weights != null && spline.Weights.Any(),
                    spline.IsClosed,
                    spline.IsPeriodic,
                    spline.ControlPoints.ToOdGePoint3dArray(
                        context.UnitSettings.DistanceUnit, context.DimensionKind, context.ReverseNorthAxis,
                        context.ReverseEastAxis),
                    spline.KnotVector.ToOdGeKnotVector(),
                    spline.Weights.ToOdGeDoubleArray(),
                    1e-12);
                ellipseElement.setColorIndex(style?.ToColorIndex() ?? 256);
                ellipseElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                ellipseElement.setLinetype(style.ToLineType(context));
                return blockTableRecord.appendOdDbEntity(ellipseElement);
            }
        }

        /// <summary>
        /// Builds a subdivision mesh from the grid's vertices and the quads returned by GetFaces.
        /// </summary>
        private OdDbObjectId AddSubDMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            GridMesh mesh,
            IShapeStyle? style)
        {
            return AddSubDMesh(blockTableRecord, layerId,
                mesh.Vertices,
                mesh.GetFaces(),
                style);
        }

        private OdDbObjectId AddSubDMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            TinMesh mesh, IShapeStyle? style)
        {
            return AddSubDMesh(blockTableRecord, layerId, mesh.Vertices, mesh.Faces, style);
        }

        private OdDbObjectId AddSubDMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            QuadMesh mesh, IShapeStyle? style)
        {
            return AddSubDMesh(blockTableRecord, layerId, mesh.Vertices, mesh.Faces, style);
        }

        /// <summary>
        /// Same loose-line idea as the solid polyface path, but the subdivision mesh has no
        /// per-edge visibility. Listed edges that appear in no face wireframe are written as
        /// separate lines, and the faces are then written as a mesh.
        /// </summary>
        private OdDbObjectId AddSubDMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            Solid solid, IShapeStyle? style)
        {
            var visibleEdges = new HashSet<IndexedLineSegment>(solid.LineSegments,
                new IndexedLineSegment.SymmetricComparer());
            // Removes every edge of every face's wireframe from the listed edges. With listed
            // edges {01, 23} and a face 0-1-2, only 23 remains.
            visibleEdges.ExceptWith(solid.Faces.SelectMany(f => f.GetWireframe()).ToHashSet(
                new IndexedLineSegment.SymmetricComparer())
            );

            AddLineSegments(blockTableRecord,
                layerId,
                visibleEdges.Select(s => LineSegment.FromIndexedLineSegment(s, solid.Vertices)),
                style);

            return AddSubDMesh(blockTableRecord, layerId, solid.Vertices, solid.Faces, style);
        }

        /// <summary>
        /// Writes triangles as a subdivision mesh with zero-based vertex indices. Unlike polyface
        /// meshes, it has no short limit on counts.
        /// </summary>
        private OdDbObjectId AddSubDMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            IEnumerable<IPoint3> vertices, IEnumerable<IndexedTriangle> faces, IShapeStyle? style)
        {
            using (var subDMeshElement = OdDbSubDMesh.createObject())
            {
                using (var subDMeshPoints = new OdGePoint3dArray())
                {
                    using (var subDMeshFaces = new OdInt32Array())
                    {
                        subDMeshElement.setDatabaseDefaults(context.Database);
                        subDMeshElement.setLayer(layerId);
                        foreach (var vertex in vertices)
                            subDMeshPoints.Add(vertex.ToOdGePoint3d(
                                context.UnitSettings.DistanceUnit,
                                DimensionKind.XYZ,
                                context.ReverseNorthAxis,
                                context.ReverseEastAxis));
                        // The face list is flat: each face is its vertex count followed by its
                        // indices, so triangles (0, 1, 2) and (2, 1, 3) become 3, 0, 1, 2, 3, 2,
                        // 1, 3.
                        foreach (var face in faces)
                        {
                            subDMeshFaces.Add(3);
                            subDMeshFaces.Add(face.A);
                            subDMeshFaces.Add(face.B);
                            subDMeshFaces.Add(face.C);
                        }

                        // Subdivision level 0 keeps the faces as given, with no smoothing.
                        subDMeshElement.setSubDMesh(subDMeshPoints, subDMeshFaces, 0);
                        subDMeshElement.setColorIndex(style?.ToColorIndex() ?? 256);
                        subDMeshElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                        subDMeshElement.setLinetype(style.ToLineType(context));
                        return blockTableRecord.appendOdDbEntity(subDMeshElement);
                    }
                }
            }
        }

        /// <summary>
        /// Quad variant of the flat face list. Each face contributes either a triangle or a quad
        /// entry.
        /// </summary>
        private OdDbObjectId AddSubDMesh(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            IEnumerable<IPoint3> vertices, IEnumerable<IndexedQuad> faces, IShapeStyle? style)
        {
            using (var subDMeshElement = OdDbSubDMesh.createObject())
            {
                using (var subDMeshPoints = new OdGePoint3dArray())
                {
                    using (var subDMeshFaces = new OdInt32Array())
                    {
                        subDMeshElement.setDatabaseDefaults(context.Database);
                        subDMeshElement.setLayer(layerId);
                        foreach (var vertex in vertices)
                            subDMeshPoints.Add(vertex.ToOdGePoint3d(
                                context.UnitSettings.DistanceUnit,
                                DimensionKind.XYZ,
                                context.ReverseNorthAxis,
                                context.ReverseEastAxis));
                        foreach (var face in faces)
                        {
                            // A negative D or a D equal to C marks a triangle, so (0, 1, 2, -1) is
                            // written as 3, 0, 1, 2. Quad (0, 1, 2, 3) is written as 4, 0, 1, 2,
                            // 3.
                            if (face.D < 0 || face.C == face.D)
                            {
                                subDMeshFaces.Add(3);
                                subDMeshFaces.Add(face.A);
                                subDMeshFaces.Add(face.B);
                                subDMeshFaces.Add(face.C);
                            }
                            else
                            {
                                subDMeshFaces.Add(4);
                                subDMeshFaces.Add(face.A);
                                subDMeshFaces.Add(face.B);
                                subDMeshFaces.Add(face.C);
                                subDMeshFaces.Add(face.D);
                            }
                        }

                        subDMeshElement.setSubDMesh(subDMeshPoints, subDMeshFaces, 0);
                        subDMeshElement.setColorIndex(style?.ToColorIndex() ?? 256);
                        subDMeshElement.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
                        subDMeshElement.setLinetype(style.ToLineType(context));
                        return blockTableRecord.appendOdDbEntity(subDMeshElement);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each triangle as a separate 3D face entity with all edges visible, converted as
        /// full XYZ.
        /// </summary>
        private void AddTriangles(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            IEnumerable<Triangle> triangles, IShapeStyle? style)
        {
            var styleColorIndex = style?.ToColorIndex() ?? 256;
            var styleLineWeight = style?.ToLineWeight() ?? LineWeight.kLnWtByLayer;
            var styleLineType = style.ToLineType(context);
            foreach (var triangle in triangles)
            {
                var colorIndex = triangle is IColored triangleWithColor
                    ? triangleWithColor.GetColor().ToColorIndex()
                    : styleColorIndex;
                using (var quadElement = OdDbFace.createObject())
                {
                    quadElement.setDatabaseDefaults(context.Database);
                    quadElement.setLayer(layerId);
                    quadElement.setVertexAt(0,
                        triangle.A.ToOdGePoint3d(context.UnitSettings.DistanceUnit, DimensionKind.XYZ,
                            context.ReverseNorthAxis, context.ReverseEastAxis));
                    quadElement.makeEdgeVisibleAt(0);
                    quadElement.setVertexAt(1,
                        triangle.B.ToOdGePoint3d(context.UnitSettings.DistanceUnit, DimensionKind.XYZ,
                            context.ReverseNorthAxis, context.ReverseEastAxis));
                    quadElement.makeEdgeVisibleAt(1);
                    var triangleCvertex = triangle.C.ToOdGePoint3d(context.UnitSettings.DistanceUnit,
                        DimensionKind.XYZ,
                        context.ReverseNorthAxis, context.ReverseEastAxis);
                    quadElement.setVertexAt(2, triangleCvertex);
                    quadElement.makeEdgeVisibleAt(2);
                    // The fourth corner repeats C, so the four-corner face entity draws a
                    // triangle.
                    quadElement.setVertexAt(3, triangleCvertex);
                    quadElement.makeEdgeVisibleAt(3);
                    quadElement.setColorIndex(colorIndex);
                    quadElement.setLineWeight(styleLineWeight);
                    quadElement.setLinetype(styleLineType);
                    blockTableRecord.appendOdDbEntity(quadElement);
                }
            }
        }

        /// <summary>
        /// Each vertex is a separate sub-entity appended to the polyline in order, converted with
        /// the context's dimension kind.
        /// </summary>
        private void AddVertex(OdDb2dPolyline polyline, OdDbObjectId layerId, IPoint3 vertex)
        {
            using (var polylineVertex = OdDb2dVertex.createObject())
            {
                polylineVertex.setDatabaseDefaults(polyline.database());
                polylineVertex.setLayer(layerId);
                polylineVertex.setPosition(
                    vertex.ToOdGePoint3d(context.UnitSettings.DistanceUnit, context.DimensionKind,
                        context.ReverseNorthAxis, context.ReverseEastAxis)
                );
                polyline.appendVertex(polylineVertex);
            }
        }

        private void AddVertex(OdDb3dPolyline polyline, OdDbObjectId layerId, IPoint3 vertex)
        {
            using (var polylineVertex = OdDb3dPolylineVertex.createObject())
            {
                polylineVertex.setDatabaseDefaults(polyline.database());
                polylineVertex.setLayer(layerId);
                polylineVertex.setPosition(
                    vertex.ToOdGePoint3d(context.UnitSettings.DistanceUnit, context.DimensionKind,
                        context.ReverseNorthAxis, context.ReverseEastAxis)
                );
                polyline.appendVertex(polylineVertex);
            }
        }

        /// <summary>
        /// Mesh vertices are always converted as full XYZ, so height survives even when the context
        /// is in XY mode.
        /// </summary>
        private void AddVertex(OdDbPolygonMesh mesh, OdDbObjectId layerId, IPoint3 vertex)
        {
            using (var vertexElement = OdDbPolygonMeshVertex.createObject())
            {
                vertexElement.setDatabaseDefaults(mesh.database());
                vertexElement.setLayer(layerId);
                vertexElement.setPosition(
                    vertex.ToOdGePoint3d(context.UnitSettings.DistanceUnit, DimensionKind.XYZ,
                        context.ReverseNorthAxis, context.ReverseEastAxis));
                mesh.appendVertex(vertexElement);
            }
        }

        /// <summary>
        /// Polyface vertices are appended in order. Their one-based position is the number that
        /// face records refer to.
        /// </summary>
        private void AddVertex(OdDbPolyFaceMesh mesh, OdDbObjectId layerId, IPoint3 vertex)
        {
            using (var faceMeshVertex = OdDbPolyFaceMeshVertex.createObject())
            {
                faceMeshVertex.setDatabaseDefaults(mesh.database());
                faceMeshVertex.setLayer(layerId);
                faceMeshVertex.setPosition(
                    vertex.ToOdGePoint3d(context.UnitSettings.DistanceUnit, DimensionKind.XYZ,
                        context.ReverseNorthAxis, context.ReverseEastAxis));
                mesh.appendVertex(faceMeshVertex);
            }
        }

        /// <summary>
        /// Copies a label's text, size, orientation, placement, mirroring and justification onto a
        /// text-based entity; attributes and attribute definitions pass through here too. A style
        /// picker can force color, line weight and line type to by-layer values one by one; with no
        /// picker the style decides each of them.
        /// </summary>
        private void AssignTextProperties(Label label, OdDbText text, IShapeStyle style, IFeatureStylePicker? stylePicker)
        {
            var point = label.Position;

            text.setTextStyle(context.TextStyleId);
            text.setTextString(label.Text);
            // The size is converted as a distance, so text height scales with the unit in the same
            // way as geometry.
            text.setHeight(((double)label.Size).ToDistanceInUnit(context.UnitSettings.DistanceUnit));
            text.setNormal(
                GetNormalByDimensionKind(label.Normal)
                    .ToOdGeVector3d(
                        context.UnitSettings.DistanceUnit,
                        context.ReverseNorthAxis,
                        context.ReverseEastAxis));
            text.setPosition(
                point.ToOdGePoint3d(
                    context.UnitSettings.DistanceUnit,
                    context.DimensionKind,
                    context.ReverseNorthAxis,
                    context.ReverseEastAxis));
            // Position and alignment point are the same converted point. Non-default justification
            // places the text by its alignment point.
            text.setAlignmentPoint(
                point.ToOdGePoint3d(
                    context.UnitSettings.DistanceUnit,
                    context.DimensionKind,
                    context.ReverseNorthAxis,
                    context.ReverseEastAxis));
            text.setRotation(label.Rotation);
            text.setWidthFactor(label.WidthFactor);
            // Backward mirrors the text in X and UpsideDown mirrors it in Y.
            text.mirrorInX(label.Backward);
            text.mirrorInY(label.UpsideDown);
            text.setVerticalMode(label.VerticalAlign.ToTextVertMode());
            text.setHorizontalMode(label.HorizontalAlign.ToTextHorzMode());

            // Each of the three properties is chosen separately. A picker whose stroke color
            // source is Layer gives ByLayer color 256 even when the style carries a color, while
            // line weight and line type may still come from the style.
            if (stylePicker is not null && stylePicker.StrokeColorSource == FeatureStyleSource.Layer)
                text.setColorIndex(256);
            else
                text.setColorIndex(style?.ToColorIndex() ?? 256);

            if (stylePicker is not null && stylePicker.StrokeThicknessSource == FeatureStyleSource.Layer)
                text.setLineWeight(LineWeight.kLnWtByLayer);
            else
                text.setLineWeight(style?.ToLineWeight() ?? LineWeight.kLnWtByLayer);
            if (stylePicker is not null && stylePicker.StrokePatternSource == FeatureStyleSource.Layer)
                text.setLinetype(context.LineTypeByLayer);
            else
                text.setLinetype(style.ToLineType(context));
        }

        /// <summary>
        /// In XY mode only normals along the Z axis are kept; any other normal is replaced by +Z so
        /// that planar entities lie flat. Other dimension kinds keep the normal unchanged.
        /// </summary>
        private Vector3D GetNormalByDimensionKind(Vector3D normal)
        {
            var up = Vector3D.UnitZ;

            if (context.DimensionKind != DimensionKind.XY)
                return normal;

            // The double.Epsilon tolerance accepts only exact parallels. A normal of (0, 0, -1) is
            // kept, so the entity stays flipped, while (0, 0.01, 1) becomes (0, 0, 1).
            return Vector3D.AreParallel(ref normal, ref up, double.Epsilon) ? normal : Vector3D.UnitZ;
        }

        /// <summary>
        /// Writes an attribute definition whose constant, verifiable, invisible and preset flags
        /// each mirror one mode flag.
        /// </summary>
        private OdDbObjectId WriteAttributeDefinition(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IMetadataProvider entity, IShapeStyle? style)
        {
            var attributeDefinition = (IBlockAttributeDefinition)entity;
            using (var attributeDefinitionElement = OdDbAttributeDefinition.createObject())
            {
                attributeDefinitionElement.setDatabaseDefaults(context.Database);
                attributeDefinitionElement.setLayer(layerId);
                attributeDefinitionElement.setTag(attributeDefinition.Tag);
                attributeDefinitionElement.setPrompt(attributeDefinition.Prompt);
                // The default becomes the text string. When a feature exists, AssignTextProperties
                // writes the label text over it afterwards.
                attributeDefinitionElement.setTextString(attributeDefinition.Default);
                attributeDefinitionElement.setConstant(attributeDefinition.Mode.HasFlag(BlockAttributeMode.Constant));
                attributeDefinitionElement.setVerifiable(attributeDefinition.Mode.HasFlag(BlockAttributeMode.Verification));
                attributeDefinitionElement.setInvisible(attributeDefinition.Mode.HasFlag(BlockAttributeMode.Invisible));
                attributeDefinitionElement.setPreset(attributeDefinition.Mode.HasFlag(BlockAttributeMode.Preset));
                if (attributeDefinition.Feature != null)
                {
                    // The feature's shape must be a Label, or this cast throws
                    // InvalidCastException.
                    var label = (Label)attributeDefinition.Feature.Shape;
                    AssignTextProperties(label, attributeDefinitionElement, attributeDefinition.Feature.Style, attributeDefinition.Feature.StylePicker);
                }
                return blockTableRecord.appendOdDbEntity(attributeDefinitionElement);
            }
        }

        /// <summary>
        /// Writes the block's shape through AddShape with no explode. A block without a shape
        /// writes nothing.
        /// </summary>
        private OdDbObjectId WriteBlock(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IMetadataProvider entity, IShapeStyle? style)
        {
            var block = (IBlock)entity;
            if (block.Shape == null)
                return OdDbObjectId.kNull;
            return AddShape(blockTableRecord, layerId, block.Shape, style);
        }

        /// <summary>
        /// Each non-null contour line becomes a strip tagged XYH. Strips with more than two
        /// vertices therefore go to AddPolyline3D and keep their height. Always returns kNull,
        /// because one contour can produce many entities.
        /// </summary>
        private OdDbObjectId WriteContour(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IMetadataProvider entity, IShapeStyle? style)
        {
            if (entity is not Contour contour)
                return OdDbObjectId.kNull;

            foreach (var lines in contour.ContourLines.WhereNotNull())
            {
                var shape = new LineSegmentStrip(lines.GetVertices(), DimensionKind.XYH);
                AddShape(blockTableRecord, layerId, shape, style);
            }

            return OdDbObjectId.kNull;
        }

        /// <summary>
        /// Writes a feature's shape, exploding curves for lines when the context's ExplodeLines is
        /// set and for areas when ExplodeAreas is set. A feature that is both ILine and IArea
        /// follows the line setting.
        /// </summary>
        private OdDbObjectId WriteFeature(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IMetadataProvider entity, IShapeStyle? style)
        {
            var feature = (IFeature)entity;
            if (feature.Shape == null)
                return OdDbObjectId.kNull;

            if (feature is ILine)
                return AddShape(blockTableRecord, layerId, feature.Shape, style, context.ExplodeLines);

            if (feature is IArea)
                return AddShape(blockTableRecord, layerId, feature.Shape, style, context.ExplodeAreas);

            return AddShape(blockTableRecord, layerId, feature.Shape, style);
        }

        /// <summary>
        /// Writes the IFC object's shape through AddShape. Objects without a shape write nothing.
        /// </summary>
        private OdDbObjectId WriteIfcObject(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IMetadataProvider entity, IShapeStyle? style)
        {
            var ifcObject = (IIfcObject)entity;
            if (ifcObject.Shape == null)
                return OdDbObjectId.kNull;

            return AddShape(blockTableRecord, layerId, ifcObject.Shape, style);
        }

        /// <summary>
        /// Writes a label as one text entity. A null label or a label without a position returns
        /// kNull. The null style picker lets the style decide color, weight and line type.
        /// </summary>
        private OdDbObjectId WriteLabel(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, Label label, IShapeStyle? style)
        {
            if (label?.Position == null)
                return OdDbObjectId.kNull;

            using (var text = OdDbText.createObject())
            {
                text.setDatabaseDefaults(context.Database);
                text.setLayer(layerId);
                AssignTextProperties(label, text, style, null);
                return blockTableRecord.appendOdDbEntity(text);
            }
        }

        /// <summary>
        /// Registered for ILabel but reads the shape through IFeature. A shape that is not a Label
        /// becomes null here and writes nothing.
        /// </summary>
        private OdDbObjectId WriteLabel(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId,
            IMetadataProvider entity, IShapeStyle? style)
        {
            var feature = (IFeature)entity;
           
            return WriteLabel(blockTableRecord, layerId, feature.Shape as Label, style);
        }

        /// <summary>
        /// Writes a measurement as a line from its source point to its target point. Positions not
        /// on the local grid are first converted through the data context's transformation set.
        /// </summary>
        private OdDbObjectId WriteMeasurement(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IMetadataProvider metadataProvider, IShapeStyle? style)
        {
            var measurement = (IMeasurement)metadataProvider;
            var source = measurement.SourceTechnicalPoint();
            var target = measurement.TargetTechnicalPoint();

            // Both ends need a position with XY, and the target must not be a hidden measurement
            // target. If any test fails, nothing is written.
            if (source?.Position == null || !source.HasXY() || target?.Position == null || !target.HasXY() ||
                target.IsHiddenMeasurementTarget())
                return OdDbObjectId.kNull;

            var sourcePosition = source.Position;

            // A failed or missing conversion anywhere along the null-conditional chain yields
            // null, and the measurement is skipped rather than drawn in mixed coordinate systems.
            if (!sourcePosition.IsLocalGrid())
            {
                sourcePosition = context?.DataContext?.TransformationSetProvider?.Convert(source)?.LocalGridPosition;
                if (sourcePosition == null || !sourcePosition.HasXY())
                    return OdDbObjectId.kNull;
            }

            var targetPosition = target.Position;
            if (!targetPosition.IsLocalGrid())
            {
                targetPosition = context?.DataContext?.TransformationSetProvider?.Convert(target)?.LocalGridPosition;
                if (targetPosition == null || !targetPosition.HasXY())
                    return OdDbObjectId.kNull;
            }

            // The segment is tagged XYZ and handed to AddShape, which picks how a single
            // LineSegment is written.
            return AddShape(blockTableRecord, layerId, new LineSegment(sourcePosition, targetPosition, DimensionKind.XYZ), style);
        }

        /// <summary>
        /// Writes a technical point as a point entity at its position, and only when that position
        /// has XY.
        /// </summary>
        private OdDbObjectId WriteTechnicalPoint(OdDbBlockTableRecord blockTableRecord, OdDbObjectId layerId, IMetadataProvider entity, IShapeStyle? style)
        {
            var technicalPoint = (ITechnicalPoint)entity;
            if (technicalPoint.Position != null && technicalPoint.Position.HasXY())
                return AddPoint(blockTableRecord, layerId, technicalPoint.Position, style);
            return OdDbObjectId.kNull;
        }

        #endregion
    }
}
