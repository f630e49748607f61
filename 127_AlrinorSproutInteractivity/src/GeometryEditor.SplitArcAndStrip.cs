/*
 * Geometry helpers on the editor flatten shapes into vertex lists, copy a line feature's style,
 * CRS and code instances, decide whether a shape may be edited, and split an arc or a strip at an
 * anchor point. Each split returns a ShapeSplitResult holding the changed feature and a new line.
 * A Line source is cloned; any other feature becomes a new Line. Both pieces get ids checked
 * against the ids of the document's library lines.
 */
namespace Alrinor.Sprout.Interactivity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Dom;
    using Dom.Cache;
    using Dom.Features;

    using Geometry.Contracts;
    using Geometry.Shapes;

    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Utility;

    using Math;

    using Windows.Components.Contracts;

    /// <summary>
    /// Provides geometry specific editing tools.
    /// </summary>
    public sealed partial class GeometryEditor
    {
        /// <summary>Converts shape vertices.</summary>
        /// <param name="shape">The shape.</param>
        /// <returns>Returns the points.</returns>
        private static IEnumerable<IPoint3> GetConversionVertices(object shape)
        {
            if (shape is IPoint3 point)
            {
                return new[]
                {
                    point
                };
            }

            // An arc without Mid yields three vertices: start, the start of its middle tessellated
            // segment, and end. With 5 segments, index 5 / 2 = 2 is used.
            if (shape is Arc arc)
            {
                if (arc.Mid != null)
                {
                    return arc.GetConstructionVertices();
                }

                var lineSegments = arc.GetLineSegments().ToList();
                var middleLineSegment = lineSegments[lineSegments.Count / 2];
                var startPoint = arc.GetStartPoint();
                var endPoint = arc.GetEndPoint();

                // The middle vertex takes the start point's CRS when the start is a technical
                // point, and the local grid otherwise.
                return new[]
                {
                    startPoint,
                    startPoint is ITechnicalPoint technicalPoint ?
                        new Position(technicalPoint.Position.CRS, middleLineSegment.Start) :
                        new Position(CoordinateReferenceSystem.LocalGrid, middleLineSegment.Start),
                    endPoint
                };
            }

            if (shape is Polyline polyline)
            {
                // Curves are flattened recursively, and the sequence is passed through
                // GetSequenceWithoutDuplicates, so neighbouring curves that share a joint point
                // are not listed twice.
                return Shape.GetSequenceWithoutDuplicates(polyline.Curves.SelectMany(GetConversionVertices));
            }

            if (shape is Polygon polygon)
            {
                // Outer boundary vertices come first, then inner ones. Unlike the polyline case,
                // this result does not go through the duplicate filter.
                var vertices = polygon.OuterBoundaries.SelectMany(GetConversionVertices);

                if (polygon.InnerBoundaries != null)
                {
                    vertices = vertices.Concat(polygon.InnerBoundaries.SelectMany(GetConversionVertices));
                }

                return vertices;
            }

            return ((IShape)shape).GetConstructionVertices();
        }

        private static Line GetLineCopy(object feature)
        {
            // Copies only style, CRS and code instances. The caller must set Shape and FeatureId.
            var newFeature = new Line
            {
                Style = ((IFeature)feature).Style,
                CRS = ((IFeature)feature).CRS,
                CodeInstances = ((IFeature)feature).CodeInstances
            };
            return newFeature;
        }

        private static bool CanModifyShape(object shape)
        {
            if (shape == null)
            {
                return false;
            }

            var blockedShapes = new HashSet<Type>
            {
                typeof(Arc),
                typeof(LineSegmentStrip)
            };

            // Uses an exact type match, so a type derived from Arc or LineSegmentStrip is not
            // blocked here.
            if (blockedShapes.Contains(shape.GetType()))
            {
                return false;
            }

            if (shape is Polyline polyline)
            {
                // A polyline can be modified only if every curve in it can.
                return polyline.All(CanModifyShape);
            }

            if (shape is not Polygon polygon)
            {
                return true;
            }

            return polygon.OuterBoundaries.Concat(polygon.InnerBoundaries)
                .All(CanModifyShape);
        }

        private static ShapeSplitResult SplitArc(object arc, ShapeSplitContext context)
        {
            ShapeSplitResult result = default(ShapeSplitResult);

            TechnicalPoint anchor = context.Anchor;
            // An arc that has an End can be split only at its Mid point. Any other anchor gives
            // Invalid.
            if (arc is Arc { End: not null } && Point3.AreEqual(anchor, ((Arc)arc).Mid) == false)
            {
                return ShapeSplitResult.Invalid;
            }

            var feature = context.Feature;
            var documentContext = context.DocumentContext;

            var objectClone =
                feature is Line ? CloneFactoryExtensions.Clone((FeatureEntity)feature) : GetLineCopy(feature);

            // The kept feature gets the Start→Mid segment and the new feature gets Mid→End, so the
            // two pieces meet at Mid.
            objectClone.Shape = new LineSegment(((Arc)arc).Start, ((Arc)arc).Mid, DimensionKind.XY);

            Line newFeature = (Line)GetLineCopy(feature);
            newFeature.Shape = new LineSegment(((Arc)arc).Mid, ((Arc)arc).End, DimensionKind.XY);

            var currentFeatureId = ((FeatureEntity)feature).FeatureId;

            var featureNames = documentContext.QueryCache
                .LibraryLines.Select(f => f.FeatureId)
                .ToHashSet();
            // A Line source keeps its clone's id. A converted feature needs a fresh id, which is
            // added to the set so the next call treats it as taken.
            if (feature is not Line)
            {
                objectClone.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(currentFeatureId, featureNames);
                featureNames.Add(((FeatureEntity)objectClone).FeatureId);
            }

            // The new piece is always built from the original feature's id and the current set of
            // taken ids.
            newFeature.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(currentFeatureId, featureNames);

            result.ModifiedFeature = objectClone;
            result.NewFeature = newFeature;
            result.IsValid = true;

            return result;
        }

        private static ShapeSplitResult SplitLineSegmentStrip(object lineSegmentStrip, ShapeSplitContext context)
        {
            ShapeSplitResult result = default(ShapeSplitResult);

            TechnicalPoint anchor = context.Anchor;
            var feature = context.Feature;
            var documentContext = context.DocumentContext;

            var index = ((LineSegmentStrip)lineSegmentStrip).FindIndexOfFirstMatchingPoint(anchor);

            // The anchor must be an interior point. Index 0, the last index, or any negative
            // result would leave one piece with a single point.
            if (index <= 0 || index == ((LineSegmentStrip)lineSegmentStrip).Points.Count() - 1)
            {
                return ShapeSplitResult.Invalid;
            }

            var modifiedLine =
                feature is Line ? CloneFactoryExtensions.Clone((FeatureEntity)feature) : GetLineCopy(feature);

            // Both pieces include the anchor. For 5 points split at index 2, the kept strip holds
            // points 0–2 and the new strip holds points 2–4.
            modifiedLine.Shape = new LineSegmentStrip(((LineSegmentStrip)lineSegmentStrip).Points.Take(index + 1),
                DimensionKind.XY);

            Line newLine = (Line)GetLineCopy(feature);
            newLine.Shape = new LineSegmentStrip(((LineSegmentStrip)lineSegmentStrip).Points.Skip(index),
                DimensionKind.XY);

            var currentFeatureId = ((FeatureEntity)feature).FeatureId;

            var featureNames = documentContext.QueryCache
                .LibraryLines.Select(f => f.FeatureId)
                .ToHashSet();
            // Uses the same id scheme as SplitArc: a converted feature gets a numbered id, and
            // that id is recorded before the new line's id is chosen.
            if (feature is not Line)
            {
                modifiedLine.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(currentFeatureId, featureNames);
                featureNames.Add(modifiedLine.FeatureId);
            }

            newLine.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(currentFeatureId, featureNames);

            result.ModifiedFeature = modifiedLine;
            result.NewFeature = newLine;
            result.IsValid = true;

            return result;
        }
    }
}
