/*
 * Splits a feature's shape at an anchor point into two features, a modified one and a new one,
 * returned in a ShapeSplitResult. SplitShape picks a splitter by the runtime shape type. A
 * polygon's first outer boundary is handed to SplitPolyline, and a polyline is cut either between
 * its curves or, through SplitShape, inside the one curve holding the anchor. The ids of the
 * resulting features are derived from the original id against the ids of the document's library
 * lines. Every failed check returns ShapeSplitResult.Invalid rather than a partial result.
 */
using System.Linq;
using System.Windows.Media.Media3D;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Utility;
using Point = System.Windows.Point;
using IPoint3 = Alrinor.Sprout.Geometry.Contracts.IPoint3;

#region

using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Model.Cache;

#endregion

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class GeometryEditor
    {
        /// <summary>
        /// Cuts the outline into two line copies of the feature: one running from the outline's
        /// start to the anchor, and one running from the anchor back round to that start.
        /// </summary>
        private static ShapeSplitResult SplitPolygon(object polygon, ShapeSplitContext context)
        {
            var feature = context.Feature;
            var documentContext = context.DocumentContext;

            // Only the first outer boundary is split; any further boundaries do not appear in the
            // result.
            var polyLine = ((Polygon) polygon).OuterBoundaries.FirstOrDefault();

            if (polyLine == null)
            {
                return ShapeSplitResult.Invalid;
            }

            // A polygon never belongs to a Line, so the outline is split as a line copy; the
            // owning feature's type may not take a curve.
            var lineContext = context;
            lineContext.Feature = GetLineCopy(feature);
            var result = SplitPolyline(polyLine, lineContext);
            if (!result.IsValid)
            {
                return ShapeSplitResult.Invalid;
            }

            var modifiedCurve = result.ModifiedFeature.Shape as ICurve;
            var newCurve = result.NewFeature.Shape as ICurve;

            if (modifiedCurve == null)
            {
                return ShapeSplitResult.Invalid;
            }

            if (newCurve == null)
            {
                return ShapeSplitResult.Invalid;
            }

            var r = new ShapeSplitResult { IsValid = true };

            var entity = GetLineCopy(feature);
            entity.Shape = modifiedCurve.Clone();
            r.ModifiedFeature = entity;

            var newEntity = GetLineCopy(feature);

            // The library line ids form the set of taken names. The modified piece's id is added
            // to it, so the second call, made from the same original id, sees that id as taken.
            var lst = (from l1 in documentContext.QueryCache.LibraryLines select l1.FeatureId)
                .ToHashSet();
            entity.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(feature.FeatureId, lst);
            lst.Add(entity.FeatureId);

            newEntity.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(feature.FeatureId, lst);

            var polylineResult = newCurve as Polyline;

            // With no curves in the new piece, nothing follows the anchor, so the new piece
            // becomes the straight segment from the modified piece's end back to its start.
            if (polylineResult != null && !polylineResult.Curves.Any())
            {
                newCurve = new LineSegment(modifiedCurve.GetEndPoint(), modifiedCurve.GetStartPoint(), DimensionKind.XYZ);
            }
            else if (!Point3.AreEqual(modifiedCurve.GetStartPoint(), newCurve.GetEndPoint()))
            {
                // Example: take an outline A→B→C→D stored without a D→A segment, split inside B→C
                // at P. The modified piece is A→B→P and the new piece is P→C→D. Since D differs
                // from A, D→A is appended to give P→C→D→A. If the new piece already ends at A,
                // nothing is added.
                var closingSegment = new LineSegment(newCurve.GetEndPoint(), modifiedCurve.GetStartPoint(), DimensionKind.XYZ);

                var newPolyline = newCurve as Polyline;
                if (newPolyline != null)
                {
                    newCurve = new Polyline(newPolyline.Curves.Concat(new ICurve[] {closingSegment}), DimensionKind.XYZ);
                }
                else
                {
                    newCurve = closingSegment;
                }
            }

            newEntity.Shape = newCurve.Clone();

            r.NewFeature = newEntity;

            return r;
        }

        /// <summary>
        /// Takes the first curve containing the anchor. At a vertex shared by two curves this is
        /// the earlier one, whose end equals the anchor, so the cut falls between curves.
        /// </summary>
        private static ShapeSplitResult SplitPolyline(object polyLine, ShapeSplitContext context)
        {
            var anchor = context.Anchor;
            var feature = context.Feature;
            var documentContext = context.DocumentContext;

            var curveToSplit = ((Polyline) polyLine).Curves.FirstOrDefault(curve => curve.Contains(anchor));

            if (curveToSplit == null)
            {
                return ShapeSplitResult.Invalid;
            }

            var curvePointCumulative = ((Polyline) polyLine).Curves.ToList().IndexOf(curveToSplit);

            // Example with curves c0, c1, c2 and the anchor at the end of c1: the index is 1, so
            // the modified piece takes c0 and c1 and the new piece gets c2.
            if (Point3.AreEqual(anchor, curveToSplit.GetEndPoint()))
            {
                var curves = ((Polyline) polyLine).Curves.Take(curvePointCumulative + 1).ToList();
                var curves2 = ((Polyline) polyLine).Curves.Skip(curvePointCumulative + 1).ToList();

                var r = new ShapeSplitResult {IsValid = true};

                var lst = (from l1 in documentContext.QueryCache.LibraryLines select l1.FeatureId)
                    .ToHashSet();

                FeatureEntity entity;
                // A Line keeps its own id. Any other feature type is cloned under a numbered id,
                // which is added to the set before the new piece is named.
                if (feature is Line)
                {
                    entity = feature.Clone<FeatureEntity>();
                }
                else
                {
                    entity = (FeatureEntity) feature.Clone();
                    entity.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(feature.FeatureId, lst);
                    lst.Add(entity.FeatureId);
                }

                entity.Shape =
                    ShapeUtils.GetPolylineOrCurve(curves, DimensionKind.XYZ);
                r.ModifiedFeature = entity;

                var directLine = GetLineCopy(feature);
                directLine.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(feature.FeatureId, lst);
                directLine.Shape =
                    ShapeUtils.GetPolylineOrCurve(curves2, DimensionKind.XYZ);

                r.NewFeature = directLine;

                return r;
            }
            else
            {
                // The anchor lies inside the curve, so that curve alone is split with the same
                // context, going back through the type dispatch. Its two halves are then joined to
                // the curves before and after it.
                var result = SplitShape(curveToSplit, context);
                if (!result.IsValid)
                {
                    return ShapeSplitResult.Invalid;
                }

                var line1 = result.ModifiedFeature.Shape as ICurve;
                var line2 = result.NewFeature.Shape as ICurve;

                if (line1 == null)
                {
                    return ShapeSplitResult.Invalid;
                }

                if (line2 == null)
                {
                    return ShapeSplitResult.Invalid;
                }

                var r = new ShapeSplitResult {IsValid = true};

                var lst = (from l3 in documentContext.QueryCache.LibraryLines select l3.FeatureId)
                    .ToHashSet();

                {
                    FeatureEntity entity;
                    if (feature is Line)
                    {
                        entity = feature.Clone<FeatureEntity>();
                    }
                    else
                    {
                        entity = (FeatureEntity) feature.Clone();
                        entity.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(feature.FeatureId, lst);
                        lst.Add(entity.FeatureId);
                    }

                    // Example: with the anchor inside c1 of c0, c1, c2, this piece is c0 plus the
                    // first half of c1, and the next piece is the second half of c1 plus c2.
                    var curves =
                        ((Polyline) polyLine).Curves.Take(curvePointCumulative)
                            .Concat(new[] {line1}).ToList();

                    entity.Shape =
                        ShapeUtils.GetPolylineOrCurve(curves, DimensionKind.XYZ);

                    r.ModifiedFeature = entity;
                }

                {
                    // The new piece stays a Line when the original is one; otherwise it is a line
                    // copy of the feature.
                    var copy = feature is Line ? (Line) feature.Clone() : GetLineCopy(feature);
                    copy.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(feature.FeatureId, lst);

                    var curves = new[] {line2}
                        .Concat(((Polyline) polyLine).Curves.Skip(curvePointCumulative + 1)).ToList();

                    copy.Shape =
                        ShapeUtils.GetPolylineOrCurve(curves, DimensionKind.XYZ);

                    r.NewFeature = copy;
                }

                return r;
            }
        }

        /// <summary>
        /// Splits the shape held by the context's feature.
        /// </summary>
        private static ShapeSplitResult SplitShape(ShapeSplitContext context)
        {
            var shape = context.Feature;

            return SplitShape(shape.Shape, context);
        }

        /// <summary>
        /// The first matching type check picks the splitter. Polyline and Polygon come back into
        /// this method for single curves, and any shape not listed here yields Invalid.
        /// </summary>
        private static ShapeSplitResult SplitShape(object shape, ShapeSplitContext context)
        {
            if (shape is LineSegmentStrip)
            {
                return SplitLineSegmentStrip((LineSegmentStrip) shape, context);
            }

            if (shape is Spline)
            {
                return SplitSpline((Spline) shape, context);
            }

            if (shape is Arc)
            {
                return SplitArc((Arc) shape, context);
            }

            if (shape is Polyline)
            {
                return SplitPolyline((Polyline) shape, context);
            }

            if (shape is Polygon)
            {
                return SplitPolygon((Polygon) shape, context);
            }

            return ShapeSplitResult.Invalid;
        }
    }
}
