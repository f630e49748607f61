using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels {
    /// <summary>
    /// ViewModel for <see cref="HorizontalAlignmentWindow"/>.
    /// </summary>
    public sealed partial class HorizontalAlignmentWindowViewModel : InfrastructureWindowViewModel {
        /// <summary>
        /// A <see cref="InfrastructureViewModeHandler"/> for <see cref="HorizontalAlignmentWindow"/>.
        /// </summary>
        private sealed partial class HorizontalAlignmentViewModeHandler : InfrastructureViewModeHandler {
            /// <summary>
            /// Sets a preview shape that highlights the closest line to <paramref name="worldPos"/>.
            /// </summary>
            public override void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay, ICollection<IIntersectionResult> intersectionResults) {
                // The list is rebuilt on every call, so a stale highlight never survives a cursor
                // move that finds no point.
                PickLineShapes.Clear();
                if (worldPos != null) {
                    if (horizontalAlignmentViewModel.horizontalAlignment?.Shape != null) {
                        var shortestDist = double.MaxValue;
                        Vector2D? lineOnCurvePos = null;
                        var worldPos2D = new Vector2D(worldPos.Value.X, worldPos.Value.Y);
                        // A non-polyline shape is wrapped in a one-element XY polyline so both
                        // cases are walked by the same loop.
                        var horizontalAlignmentShape = horizontalAlignmentViewModel.horizontalAlignment.Shape as Polyline;
                        if (horizontalAlignmentShape == null) {
                            horizontalAlignmentShape = new Polyline(new[] {horizontalAlignmentViewModel.horizontalAlignment.Shape}, DimensionKind.XY);
                        }

                        // find shortest distance to alignment geometry
                        ICurve closestCurve = null;
                        foreach (var hoCurve in horizontalAlignmentShape) {
                            if (hoCurve is LineSegment || hoCurve is LineSegmentStrip) {
                                foreach (var segment in ((IContainsLineSegments)hoCurve).GetLineSegments()) {
                                    var v = new Segment2(segment.Start, segment.End);
                                    Segment2.ToVector2(ref v, out var u);
                                    var temp = Vector2D.Subtract(worldPos2D, v.P0);
                                    var dotProduct = u.LengthSquared();
                                    // Parameter of the cursor's projection onto the segment line,
                                    // where 0 is the start and 1 is the end. A segment shorter
                                    // than about machine epsilon squared gives 0, so division by a
                                    // near-zero length is avoided. Example: for a segment from
                                    // (0,0) to (10,0) and a cursor at (4,3), proj = 40 / 100 =
                                    // 0.4.
                                    var proj = dotProduct < 2.220446049250313e-16 ? 0d : Vector2D.Dot(u, temp) / dotProduct;
                                    // Only projections inside the segment yield a highlight point.
                                    // Outside the segment, an endpoint may still lower
                                    // shortestDist, but it clears lineOnCurvePos, so a nearby
                                    // vertex can suppress the highlight.
                                    if (proj >= 0 && proj <= 1) {
                                        var nearestPOintOnSegment = v.P0 + proj * u;
                                        // Distances are compared squared throughout, since
                                        // squaring keeps the ordering and avoids a square root.
                                        var dist = (worldPos2D - nearestPOintOnSegment).LengthSquared();
                                        if (dist < shortestDist) {
                                            closestCurve = hoCurve;
                                            shortestDist = dist;
                                            lineOnCurvePos = nearestPOintOnSegment;
                                        }
                                    } else {
                                        var distStart = (segment.Start.ToVector2() - worldPos2D).LengthSquared();
                                        var distEnd = (segment.End.ToVector2() - worldPos2D).LengthSquared();
                                        if (distStart < shortestDist) {
                                            shortestDist = distStart;
                                            lineOnCurvePos = null;
                                        } else if (distEnd < shortestDist) {
                                            shortestDist = distEnd;
                                            lineOnCurvePos = null;
                                        }
                                    }
                                }
                            } else {
                                // Other curve kinds are pre-filtered by the distance to each
                                // chord's midpoint. Only a chord whose midpoint beats the current
                                // best is then refined by projection.
                                var segments = ((IContainsLineSegments)hoCurve).GetLineSegments().ToList();
                                for (var i = 0; i < segments.Count; ++i) {
                                    var segment = segments[i];
                                    var v0 = segment.Start.ToVector2();
                                    var v1 = segment.End.ToVector2();
                                    var point = (v0 + v1) / 2;
                                    var dist = (worldPos2D - point).LengthSquared();
                                    if (dist < shortestDist) {
                                        closestCurve = hoCurve;
                                        shortestDist = dist;
                                        lineOnCurvePos = point;
                                        var v = new Segment2(segment.Start, segment.End);
                                        Segment2.ToVector2(ref v, out var u);

                                        // calc nearest point via projection
                                        var temp = Vector2D.Subtract(worldPos2D, v.P0);
                                        var dotProduct = u.LengthSquared();
                                        var proj = dotProduct < 2.220446049250313e-16 ? 0d : Vector2D.Dot(u, temp) / dotProduct;
                                        if (proj >= 0 && proj <= 1) {
                                            var nearestPOintOnSegment = v.P0 + proj * u;
                                            closestCurve = hoCurve;
                                            // shortestDist stays the midpoint distance rather than
                                            // the projected one, so later chords are always
                                            // compared against midpoints.
                                            shortestDist = dist;
                                            lineOnCurvePos = nearestPOintOnSegment;
                                        } else {
                                            // Past the chord ends, only the first or last chord
                                            // can still count, and only when the cursor lies along
                                            // the curve's end tangent. Interior chords keep the
                                            // midpoint as the highlight point.
                                            if (i == segments.Count - 1) {
                                                // point not on polyline, maybe on extension
                                                var startDir = hoCurve.GetTangentOut();
                                                var dirVec = new Vector2D(startDir.X, startDir.Y);
                                                // lineOnCurvePos holds the chord midpoint here, set
                                                // just above, so Value cannot be null.
                                                var lineDir = worldPos2D - lineOnCurvePos.Value;
                                                lineDir.Normalize();
                                                // A dot product of almost exactly 1 means the cursor
                                                // lies straight ahead along the tangent. Any other
                                                // direction drops the highlight.
                                                if (!MathPrecision.AlmostEqual(Vector2D.Dot(lineDir, dirVec), 1)) {
                                                    lineOnCurvePos = null;
                                                }
                                            } else if (i == 0) {
                                                // point not on polyline, maybe on extension
                                                var startDir = hoCurve.GetTangentIn();
                                                var dirVec = new Vector2D(startDir.X, startDir.Y);
                                                var lineDir = worldPos2D - lineOnCurvePos.Value;
                                                lineDir.Normalize();
                                                if (!MathPrecision.AlmostEqual(Vector2D.Dot(lineDir, dirVec), 1)) {
                                                    lineOnCurvePos = null;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (lineOnCurvePos != null) {
                            var d = 0.0;
                            // The ray runs from the cursor toward the picked point and is used to
                            // locate that point on the chords of a non-line curve.
                            var ray = new Ray3(new Vector3D(worldPos2D, 0), new Vector3D(lineOnCurvePos.Value - worldPos2D, 0));
                            foreach (var segment in horizontalAlignmentViewModel.horizontalAlignment.Partition()) {
                                // The station restarts at each partition's own start offset, plus
                                // the alignment's start distance. Curves before the picked one add
                                // their full XY length.
                                d = horizontalAlignmentViewModel.alignment.StartDistanceAlong + segment.First;
                                var polyline = segment.Second.Shape as Polyline;
                                if (polyline == null) {
                                    polyline = new Polyline(new[] {segment.Second.Shape}, DimensionKind.XY);
                                }

                                var inserted = false;
                                foreach (var curve in polyline) {
                                    // Curves are matched by reference, so this works only while
                                    // Partition returns the same curve instances as Shape.
                                    if (closestCurve != curve) {
                                        d += curve.GetLength(DimensionKind.XY);
                                    } else {
                                        // found the segment that the worldPos is placed on
                                        if (closestCurve is LineSegment closestSegment) {
                                            // directly calc distance along
                                            d += (lineOnCurvePos.Value - closestSegment.Start.ToVector2()).Length();
                                            inserted = true;
                                            break;
                                        }

                                        // use ray to determine the actual position of cursor
                                        foreach (var lSegment in ((IContainsLineSegments)closestCurve).GetLineSegments()) {
                                            // The first chord hit by the ray, within a tolerance
                                            // of 0.001, receives the partial length. Every chord
                                            // before it adds its full length.
                                            var t = lSegment.Intersects(ref ray, 0.001, out _);
                                            if (t != null) {
                                                var pos = ray.Position + t.Value * ray.Direction;
                                                d += (new Vector2D(pos.X, pos.Y) - lSegment.Start.ToVector2()).Length();
                                                inserted = true;
                                                break;
                                            }

                                            d += lSegment.GetLength(DimensionKind.XY);
                                        }

                                        if (inserted) {
                                            break;
                                        }
                                    }
                                }

                                // Once the point is placed, the remaining partitions must not
                                // overwrite d.
                                if (inserted) {
                                    break;
                                }
                            }

                            // NaN heights keep the highlight line purely planar.
                            var shape = new LineSegment(new Vector3D(worldPos2D, double.NaN), new Vector3D(lineOnCurvePos.Value, double.NaN), DimensionKind.XY);
                            var layer = horizontalAlignmentViewModel.ControlHost.ShapeManager.Context.PredefinedLayers.Highlighting;
                            PickLineShapes.Add(new LayeredStyledShape(shape, layer.Style, layer));

                            // In north-east order, the first column shows X and the second shows
                            // Y. Otherwise Y is shown first.
#if OTHER_DOMAIN_VERSION
                            var inverted = Context.OrdinateProvider.CoordinateOrder == CoordinateOrder.NorthEast;
#endif
                            // The adjusted station is computed even when its column is hidden.
                            var modifiedDistanceAlong = horizontalAlignmentViewModel.alignment.AdjustedDistanceAlong(d);
#if OTHER_DOMAIN_VERSION
                            var cursorPos = string.Format(CultureInfo.CurrentCulture, "{0}: {1}, {2}: {3}, {4}: {5}",
                                                          Context.OrdinateProvider.FirstHeaderShort,
                                                          new Distance(inverted ? lineOnCurvePos.Value.X : lineOnCurvePos.Value.Y).
                                                              ToString(Context.UnitSettings.DistanceUnit, Context.UnitSettings.DistanceUnitPrecision),
                                                          Context.OrdinateProvider.SecondHeaderShort,
                                                          new Distance(inverted ? lineOnCurvePos.Value.Y : lineOnCurvePos.Value.X).
                                                              ToString(Context.UnitSettings.DistanceUnit, Context.UnitSettings.DistanceUnitPrecision),
                                                          Context.InfrastructureSettings.StationLabel(),
                                                          d.ToStationLabelString(Context.InfrastructureSettings, Context.UnitSettings.DistanceUnit));
#endif
                            if (!horizontalAlignmentViewModel.HideModifedColumn) {
#if OTHER_DOMAIN_VERSION
                                cursorPos += string.Format(CultureInfo.CurrentCulture, ", {0}: {1}",
                                                           horizontalAlignmentViewModel.ModifiedStationLabel,
                                                           modifiedDistanceAlong.ToStationLabelString(Context.InfrastructureSettings, Context.UnitSettings.DistanceUnit));
#endif
                            }

#if OTHER_DOMAIN_VERSION
                            horizontalAlignmentViewModel.CursorPosition = cursorPos;
#endif
                        }
                        else {
                            // Clearing the text when no point qualifies keeps the display from
                            // showing a previous position.
                            horizontalAlignmentViewModel.CursorPosition = string.Empty;
                        }
                    } else {
                        horizontalAlignmentViewModel.CursorPosition = string.Empty;
                    }
                } else {
                    horizontalAlignmentViewModel.CursorPosition = string.Empty;
                }

                // Temporary shapes are refreshed on every path, including the cleared ones, so a
                // removed highlight disappears.
                horizontalAlignmentViewModel.RefreshTemporaryShapes();
                base.UpdatePreviewPickPosition(worldPos, worldRay, intersectionResults);
            }
        }
    }
}
