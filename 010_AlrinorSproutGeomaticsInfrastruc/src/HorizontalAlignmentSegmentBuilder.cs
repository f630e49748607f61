/*
 * Converts sequences of horizontal alignment segments between a merged form and a split form, and
 * classifies segments for construction. Assemble walks the input once, chaining consecutive line
 * segments whose end and start points meet into one strip. It emits each finished run as a new
 * segment and passes every other shape through unchanged, in order. Decompose splits polylines and
 * strips into single-piece segments that inherit the parent's distance offset and continuity flag.
 * The classifiers map a curve to a segment kind, a kind to a default construction kind and
 * direction flag, and a kind plus construction kind to a flag set that IsApplicable tests against
 * requested components. No state is shared between calls; every method works only on its
 * arguments.
 */
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    /// <summary>
    /// Holds only static members, so callers use it through the type name; being abstract keeps it
    /// from being instantiated.
    /// </summary>
    public abstract class HorizontalAlignmentSegmentBuilder
    {
        /// <summary>
        /// Assembles the specified horizontal alignment.
        /// </summary>
        /// <param name="horizontalAlignment">The horizontal alignment.</param>
        public static IEnumerable<IHorizontalAlignmentSegment> Assemble(IHorizontalAlignment horizontalAlignment)
        {

            // A null alignment is rejected here, before its Segments property is read.
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(ResourceLoader.ResourceCipher.DecryptStringAt(470));
            }

            // Delegates to the sequence overload, so a null Segments collection surfaces as that
            // overload's ArgumentNullException.
            return Assemble(horizontalAlignment.Segments);
        }
        /// <summary>
        /// Assembles the specified horizontal alignment segments.
        /// </summary>
        /// <param name="horizontalAlignmentSegments">The horizontal alignment segments.</param>
        public static IEnumerable<IHorizontalAlignmentSegment> Assemble(IEnumerable<IHorizontalAlignmentSegment> horizontalAlignmentSegments)
        {
            // Validated up front; the loop below would otherwise fail on the first MoveNext with a
            // less specific exception.
            if (horizontalAlignmentSegments == null)
            {
                throw new ArgumentNullException(ResourceLoader.ResourceCipher.DecryptStringAt(512));
            }

            
            // Flushes the open run into the result list and does nothing when curve is null, which
            // happens on the first flush before any run has started. The new segment copies
            // DeltaStartDistanceAlong and TangentialContinuity from the segment passed in, which
            // is the last line merged into the run, not the first. For example, merging A
            // (0,0)-(1,0) with B (1,0)-(2,0) yields one three-point strip carrying B's values.
            Action<List<IHorizontalAlignmentSegment>, IHorizontalAlignmentSegment, LineSegmentStrip> append = delegate (List<IHorizontalAlignmentSegment> alignmentSegments, IHorizontalAlignmentSegment horizontalAlignmentSegment, LineSegmentStrip curve)
            {
                // Only a null curve skips the flush; a run always holds at least two points
                // because it is created from a line's start and end.
                if (curve != null)
                {
                    // A run that never grew has exactly two points and is turned back into a plain
                    // LineSegment between those points with the strip's dimension. Runs of three
                    // or more points are kept as the strip itself. A lone line therefore comes out
                    // as a new LineSegment instance, not the input one.
                    alignmentSegments.Add(new HorizontalAlignmentSegment
                        {
                            DeltaStartDistanceAlong = horizontalAlignmentSegment.DeltaStartDistanceAlong,
                            TangentialContinuity = horizontalAlignmentSegment.TangentialContinuity,
                            Geometry = new HorizontalCurveSegment
                                {
                                    Shape = curve.Count != 2 
                                        ? (ICurve) curve 
                                        : new LineSegment(curve.GetStartPoint(), curve.GetEndPoint(), curve.Dimension)
                                }
                        }
                    );
                }
            };

            // The open run of chained line segments; null means no run is open, either before the
            // first line or right after a non-line shape.
            LineSegmentStrip horizontalCurve = null;
            var alignmentSegments = new List<IHorizontalAlignmentSegment>();
            // Set and reset together with horizontalCurve, so it is non-null exactly while a run
            // is open. It supplies the metadata for that run when the run is flushed.
            IHorizontalAlignmentSegment previousHorizontalAlignmentSegment = null;

            foreach (var horizontalAlignmentSegment in horizontalAlignmentSegments)    
            {
                // Segments with no geometry or no shape are skipped and do not appear in the
                // output. They also leave an open run untouched, so lines on either side of them
                // can still be merged.
                var shape = horizontalAlignmentSegment.Geometry?.Shape;

                if (shape != null)
                {
                    var lineSegment = shape as LineSegment;

                    if (lineSegment != null)
                    {
                        // A line extends the open run only when both have the same dimension and
                        // the run's last point equals the line's start as judged by Point3.Equals.
                        // Any gap, or a mix of dimensions, starts a new run instead.
                        if (horizontalCurve != null && horizontalCurve.Dimension == lineSegment.Dimension && horizontalCurve.GetEndPoint().Equals(lineSegment.Start))
                        {
                            // Only the end point is added, because the start already equals the
                            // run's last vertex; adding both would duplicate a vertex.
                            horizontalCurve.Add(lineSegment.End);
                            // Overwritten on every merge, which is why the flushed run carries the
                            // metadata of its last line.
                            previousHorizontalAlignmentSegment = horizontalAlignmentSegment;

                        }
                        else
                        {
                            // Closes the previous run before starting a new one so output order
                            // follows input order. On the first line the run is null and append
                            // adds nothing.
                            append(alignmentSegments, previousHorizontalAlignmentSegment, horizontalCurve);
                            // The new run is seeded with both end points of this line, which
                            // guarantees the two-point minimum that append relies on.
                            var newHorizontalCurve = new LineSegmentStrip(lineSegment.Dimension);
                            newHorizontalCurve.Add(lineSegment.Start);
                            newHorizontalCurve.Add(lineSegment.End);
                            horizontalCurve = newHorizontalCurve;
                            previousHorizontalAlignmentSegment = horizontalAlignmentSegment;
                        }
                    }
                    else
                    {
                        // A non-line shape ends any open run. The run is flushed first so that it
                        // precedes this segment in the output.
                        append(alignmentSegments, previousHorizontalAlignmentSegment, horizontalCurve);
                        horizontalCurve = null;
                        previousHorizontalAlignmentSegment = null;
                        // Non-line segments are added as the same instance, not copied.
                        alignmentSegments.Add(horizontalAlignmentSegment);
                    }
                }
            }

            // Flushes the last run if the input ended inside one. For input line, line, arc, line,
            // the output is strip, arc, LineSegment. An empty input returns an empty list.
            if (previousHorizontalAlignmentSegment != null)
            {
                append(alignmentSegments, previousHorizontalAlignmentSegment, horizontalCurve);
            }

            // The result is a fully built list, so enumerating it again repeats no work.
            return alignmentSegments;
        }

        /// <summary>
        /// Creates the horizontal alignment segment.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="isPredecessor">if set to <c>true</c> [is predecessor].</param>
        public static IHorizontalAlignmentSegment CreateHorizontalAlignmentSegment(IHorizontalInfrastructureData data, bool isPredecessor) 
        {
            // Missing data yields null rather than an exception, unlike the Assemble and Decompose
            // overloads.
            if (data == null)
            {
                return null;
            }

            // A predecessor is never built for a Start kind. A successor is never built for an End
            // kind, checked next.
            if (isPredecessor && data.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Start) 
            {
                return null;
            }

            if (!isPredecessor && data.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.End) 
            {
                return null;
            }

            Point3 point;
            // The predecessor is anchored at StartPoint. A successor is anchored at EndPoint,
            // except when the data's kind is Start, where it also uses StartPoint; for example,
            // isPredecessor false with kind Start gives StartPoint.
            if (isPredecessor || data.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Start)
            {
                point = new Point3(data.StartPoint);
            }
            else
            {
                point = new Point3(data.EndPoint);
            }

            double deltaAzimuth;

            // The predecessor uses StartAzimuth. A successor prefers EndAzimuth and falls back to
            // StartAzimuth when EndAzimuth is NaN.
            if (isPredecessor || double.IsNaN(data.EndAzimuth))
            {
                deltaAzimuth = data.StartAzimuth;
            }
            else
            {
                deltaAzimuth = data.EndAzimuth;
            }

            // If both azimuths are NaN the direction defaults to 0, so the built segment points
            // along the positive X axis.
            if (double.IsNaN(deltaAzimuth))
            {
                deltaAzimuth = 0;
            }

            // When the data has no segment, the offset defaults to 0 and continuity to true. The
            // shape is a line of length 1 from the anchor point, offset by the cosine and sine of
            // the azimuth in radians, with Z carried over. For example, anchor (10,20,5) with
            // azimuth 0 ends at (11,20,5), and with azimuth π/2 it ends near (10,21,5). The end
            // point is built as XYZ, while the segment itself is declared XY.
            var newAlignmentSegment = new HorizontalAlignmentSegment()
                {
                    DeltaStartDistanceAlong = data.HorizontalAlignmentSegment?.DeltaStartDistanceAlong ?? 0, 
                    TangentialContinuity = data.HorizontalAlignmentSegment?.TangentialContinuity ?? true, 
                    Geometry = new HorizontalCurveSegment()
                        {
                            Shape = new LineSegment(point, new Point3(point.GetX() + System.Math.Cos(deltaAzimuth), point.GetY() + System.Math.Sin(deltaAzimuth), point.GetZ(), DimensionKind.XYZ), DimensionKind.XY)
                        }
                };

            return newAlignmentSegment;
        }



        /// <summary>
        /// Decomposes the specified horizontal alignment.
        /// </summary>
        /// <param name="horizontalAlignment">The horizontal alignment.</param>
        public static IEnumerable<IHorizontalAlignmentSegment> Decompose(IHorizontalAlignment horizontalAlignment)
        {
            // Same null guard as Assemble's alignment overload; the real work happens in the
            // sequence overload.
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(ResourceLoader.ResourceCipher.DecryptStringAt(470));
            }

            return Decompose(horizontalAlignment.Segments);
        }

        
        /// <summary>
        /// Decomposes the specified horizontal alignment segments.
        /// </summary>
        /// <param name="horizontalAlignmentSegments">The horizontal alignment segments.</param>
        public static IEnumerable<IHorizontalAlignmentSegment> Decompose(IEnumerable<IHorizontalAlignmentSegment> horizontalAlignmentSegments)
        {
            // Unlike Assemble, this overload carries no state between iterations; each input
            // segment is expanded on its own.
            if (horizontalAlignmentSegments == null)
            {
                throw new ArgumentNullException(ResourceLoader.ResourceCipher.DecryptStringAt(512));
            }

            var alignmentSegments = new List<IHorizontalAlignmentSegment>();

            foreach (var segment in horizontalAlignmentSegments)
            {
                // Segments without geometry or shape are dropped from the output.
                var shape = segment.Geometry?.Shape;
                if (shape != null)
                {
                    // Polyline is tested before LineSegmentStrip, so a shape matching both types
                    // takes this branch. Each member curve is expanded through
                    // ShapeUtils.Decompose, and every resulting piece gets a fresh segment. All
                    // pieces copy the parent's DeltaStartDistanceAlong and TangentialContinuity,
                    // so siblings share the same offset value. AddRange enumerates the lazy query
                    // at once.
                    if (shape is Polyline)
                    {
                        alignmentSegments.AddRange(
                            ((Polyline) shape).SelectMany(c => ShapeUtils.Decompose(c))
                            .Select(c => new HorizontalAlignmentSegment
                                    {
                                        DeltaStartDistanceAlong = segment.DeltaStartDistanceAlong,
                                        TangentialContinuity = segment.TangentialContinuity,
                                        Geometry = new HorizontalCurveSegment
                                            {
                                                Shape = c
                                            }
                                    }
                            )
                        );
                    }
                    else if (shape is LineSegmentStrip)
                    {
                        // Splits a strip into its line segments and reverses the merge done by
                        // Assemble. The pieces all carry the merged segment's metadata, which
                        // Assemble took from the last line of the run, so per-line values from
                        // before the merge are not restored.
                        alignmentSegments.AddRange(
                            ((LineSegmentStrip)shape).GetLineSegments().Select(c => new HorizontalAlignmentSegment
                                {
                                    DeltaStartDistanceAlong = segment.DeltaStartDistanceAlong, 
                                    TangentialContinuity = segment.TangentialContinuity,
                                    Geometry = new HorizontalCurveSegment
                                        {
                                            Shape = c
                                        }
                                }
                            )
                        );
                    }
                    else
                    {
                        // Every other shape, including a single LineSegment, is passed through as
                        // the same instance.
                        alignmentSegments.Add(segment);
                    }
                }
            }

            return alignmentSegments;
        }

        /// <summary>
        /// Gets the construction kind.
        /// </summary>
        /// <param name="horizontalAlignmentSegmentKind">Kind of the horizontal alignment segment.</param>
        public static HorizontalSegmentConstructionKind GetHorizontalSegmentConstructionKind(
            HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind)
        {
            // Gives the default construction kind for a segment kind. For every kind that returns
            // something other than Undefined here, GetApplicableHorizontalConstructionComponents
            // returns a non-empty component set for that pairing.
            switch (horizontalAlignmentSegmentKind)
            {
                case HorizontalAlignmentSegmentKind.Undefined:
                    return HorizontalSegmentConstructionKind.Undefined;
                case HorizontalAlignmentSegmentKind.Start:
                    // Start returns Undefined here, yet its component set ignores the construction
                    // kind and is still StartPosition plus StartChainage.
                    return HorizontalSegmentConstructionKind.Undefined;
                case HorizontalAlignmentSegmentKind.Straight:
                    return HorizontalSegmentConstructionKind.AzimuthAndLength;
                case HorizontalAlignmentSegmentKind.Curve:
                // ClothoidPartial and CubicParabolaPartial also default to RadiusAndLength, and
                // their shared table supports it with RadiusIn and RadiusOut in place of Radius.
                case HorizontalAlignmentSegmentKind.ClothoidIn:
                case HorizontalAlignmentSegmentKind.ClothoidOut:
                case HorizontalAlignmentSegmentKind.ClothoidPartial:
                case HorizontalAlignmentSegmentKind.CubicParabolaIn:
                case HorizontalAlignmentSegmentKind.CubicParabolaOut:
                case HorizontalAlignmentSegmentKind.CubicParabolaPartial:
                case HorizontalAlignmentSegmentKind.BlossIn:
                case HorizontalAlignmentSegmentKind.BlossOut:
                    return HorizontalSegmentConstructionKind.RadiusAndLength;
                case HorizontalAlignmentSegmentKind.BlossPartial:
                    // BlossPartial is the only kind that defaults to end coordinates. Its table is
                    // the only transition table that maps this construction kind to components.
                    return HorizontalSegmentConstructionKind.RadiusLengthAndEndCoordinates;
                case HorizontalAlignmentSegmentKind.End:
                    return HorizontalSegmentConstructionKind.Undefined;
                default:
                    return HorizontalSegmentConstructionKind.Undefined;
            }
        }

        /// <summary>
        /// Gets the direction kind.
        /// </summary>
        /// <param name="horizontalAlignmentSegment">The horizontal alignment segment.</param>
        public static DirectionKind GetDirectionKind(IHorizontalAlignmentSegment horizontalAlignmentSegment)
        {
            // Null-tolerant on the segment, its geometry and its shape; any of them being null
            // yields Undefined.
            return GetDirectionKind(horizontalAlignmentSegment?.Geometry?.Shape);
        }

        /// <summary>
        /// Gets the direction kind.
        /// </summary>
        /// <param name="curve">The curve.</param>
        public static DirectionKind GetDirectionKind(ICurve curve)
        {
            if (curve == null)
            {
                return DirectionKind.Undefined;
            }
            
            // The straightness test runs before any type check. Any curve that
            // ShapeUtils.IsStraight accepts reports Undefined, even an Arc.
            if (ShapeUtils.IsStraight(curve))
            {
                return DirectionKind.Undefined;
            }

            var arc = curve as Arc;

            if (arc != null)
            {
                // A clockwise arc maps to Left and a counterclockwise arc to Right. The transition
                // curve branch below uses the same mapping.
                return arc.IsClockwise() ? DirectionKind.Left : DirectionKind.Right;
            }

            var transitionCurve = curve as TransitionCurve;

            // Curves that are neither Arc nor TransitionCurve have no direction here.
            if (transitionCurve == null)
            {
                return DirectionKind.Undefined;
            }

            // Reads IsClockwise as a property, whereas Arc exposes it as a method.
            return transitionCurve.IsClockwise ? DirectionKind.Left : DirectionKind.Right;
        }

        /// <summary>
        /// Gets whether the kind has a direction kind.
        /// </summary>
        /// <param name="horizontalAlignmentSegmentKind">Kind of the horizontal alignment segment.</param>
        public static bool HasDirectionKind(HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind)
        {
            // Returns true for exactly the kinds that GetHorizontalSegmentConstructionKind maps to
            // a radius-based construction. Those are also the kinds whose non-empty component sets
            // include DirectionKind. Undefined, Start, Straight, End and unrecognised values
            // return false.
            switch (horizontalAlignmentSegmentKind)
            {
                case HorizontalAlignmentSegmentKind.Undefined:
                case HorizontalAlignmentSegmentKind.Start:
                case HorizontalAlignmentSegmentKind.Straight:
                    return false;
                case HorizontalAlignmentSegmentKind.Curve:
                case HorizontalAlignmentSegmentKind.ClothoidIn:
                case HorizontalAlignmentSegmentKind.ClothoidOut:
                case HorizontalAlignmentSegmentKind.ClothoidPartial:
                case HorizontalAlignmentSegmentKind.CubicParabolaIn:
                case HorizontalAlignmentSegmentKind.CubicParabolaOut:
                case HorizontalAlignmentSegmentKind.CubicParabolaPartial:
                case HorizontalAlignmentSegmentKind.BlossIn:
                case HorizontalAlignmentSegmentKind.BlossOut:
                case HorizontalAlignmentSegmentKind.BlossPartial:
                    return true;
                case HorizontalAlignmentSegmentKind.End:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gets the kind.
        /// </summary>
        /// <param name="horizontalAlignmentSegment">The horizontal alignment segment.</param>
        public static HorizontalAlignmentSegmentKind GetSegmentKind(IHorizontalAlignmentSegment horizontalAlignmentSegment)
        {
            if (horizontalAlignmentSegment == null)
            {
                // The cast chooses the curve overload, since a bare null would be ambiguous
                // between the two overloads; the result is Undefined.
                return GetSegmentKind((ICurve) null);
            }

            // A segment with null geometry or shape also classifies as Undefined through the null
            // check below.
            return GetSegmentKind(horizontalAlignmentSegment.Geometry?.Shape);
        }

        /// <summary>
        /// Gets the curve kind.
        /// </summary>
        /// <param name="curve">The curve.</param>
        public static HorizontalAlignmentSegmentKind GetSegmentKind(ICurve curve)
        {
            if (curve == null)
            {
                return HorizontalAlignmentSegmentKind.Undefined;
            }

            // Straightness wins over type, so any shape ShapeUtils.IsStraight accepts is reported
            // Straight whatever its class.
            if (ShapeUtils.IsStraight(curve))
            {
                return HorizontalAlignmentSegmentKind.Straight;
            }

            // A non-transition curve is Curve only if it is an Arc; any other shape is Undefined.
            if (!(curve is TransitionCurve))
            {
                return curve is Arc ? HorizontalAlignmentSegmentKind.Curve : HorizontalAlignmentSegmentKind.Undefined;
            }

            var transitionCurve = (TransitionCurve) curve;

            // Within each transition family IsPartial is checked before IsExit, so a partial curve
            // is reported Partial even if it is also an exit. A curve that is neither partial nor
            // exit is In.
            if (transitionCurve is Clothoid)
            {
                if (transitionCurve.IsPartial)
                {
                    return HorizontalAlignmentSegmentKind.ClothoidPartial;
                }
                if (transitionCurve.IsExit)
                {
                    return HorizontalAlignmentSegmentKind.ClothoidOut;
                }
                return HorizontalAlignmentSegmentKind.ClothoidIn;
            }

            if (transitionCurve is CubicParabola)
            {
                if (transitionCurve.IsPartial)
                {
                    return HorizontalAlignmentSegmentKind.CubicParabolaPartial;
                }
                if (transitionCurve.IsExit)
                {
                    return HorizontalAlignmentSegmentKind.CubicParabolaOut;
                }
                return HorizontalAlignmentSegmentKind.CubicParabolaIn;
            }

            if (transitionCurve is Bloss)
            {
                if (transitionCurve.IsPartial)
                {
                    return HorizontalAlignmentSegmentKind.BlossPartial;
                }
                if (transitionCurve.IsExit)
                {
                    return HorizontalAlignmentSegmentKind.BlossOut;
                }
                return HorizontalAlignmentSegmentKind.BlossIn;
            }

            // A transition curve outside the three handled families classifies as Undefined and so
            // maps to no components.
            return HorizontalAlignmentSegmentKind.Undefined;
        }

        /// <summary>
        /// Determines whether the specified construction kind is valid for the specified horizontal alignment segment kind.
        /// </summary>
        /// <param name="horizontalAlignmentSegment">The horizontal alignment segment.</param>
        /// <param name="horizontalSegmentConstructionKind">Kind of the horizontal segment construction.</param>
        /// <param name="applicableConstructionComponents">The applicable construction components.</param>
        /// <returns>
        ///   <c>true</c> if is valid, otherwise,<c>false</c>.
        /// </returns>	
        public static bool IsApplicable(
            IHorizontalAlignmentSegment horizontalAlignmentSegment, HorizontalSegmentConstructionKind horizontalSegmentConstructionKind, 
            ApplicableHorizontalConstructionComponents applicableConstructionComponents)
        {
            // Unlike GetSegmentKind and GetDirectionKind, this overload rejects a null segment
            // instead of treating it as Undefined.
            if (horizontalAlignmentSegment == null)
            {
                throw new ArgumentNullException(ResourceLoader.ResourceCipher.DecryptStringAt(570));
            }

            // Classifies the segment by its shape with GetSegmentKind, then checks the kind-based
            // rules.
            return IsApplicable(GetSegmentKind(horizontalAlignmentSegment), horizontalSegmentConstructionKind, 
                applicableConstructionComponents);
        }

        /// <summary>
        /// Determines whether the specified components are valid for the specified horizontal alignment segment kind.
        /// </summary>
        /// <param name="horizontalAlignmentSegmentKind">Kind of the horizontal alignment segment.</param>
        /// <param name="horizontalSegmentConstructionKind">Kind of the horizontal segment construction.</param>
        /// <param name="applicableConstructionComponents">The applicable construction components.</param>
        /// <returns>
        ///   <c>true</c> if is applicable, otherwise, <c>false</c>.
        /// </returns>	
        public static bool IsApplicable(
            HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind, HorizontalSegmentConstructionKind horizontalSegmentConstructionKind, 
            ApplicableHorizontalConstructionComponents applicableConstructionComponents)
        {
            var components = GetApplicableHorizontalConstructionComponents(horizontalAlignmentSegmentKind, horizontalSegmentConstructionKind);
            // This is a superset test: it is true only when every requested flag is in the allowed
            // set. For Straight with AzimuthAndLength, the allowed set is StartAzimuth|Length, so
            // requesting Length gives true and Length|Radius gives false. Requesting None always
            // gives true, even for an Undefined kind.
            return (components & applicableConstructionComponents) == applicableConstructionComponents;
        }

        /// <summary>
        /// Gets the applicable components.
        /// </summary>
        /// <param name="horizontalAlignmentSegmentKind">Kind of the horizontal alignment segment.</param>
        /// <param name="horizontalSegmentConstructionKind">Kind of the horizontal segment construction.</param>
        private static ApplicableHorizontalConstructionComponents GetApplicableHorizontalConstructionComponents(HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind, HorizontalSegmentConstructionKind horizontalSegmentConstructionKind)
        {
            // Routes each segment kind to its rule table. ClothoidIn/Out use the clothoid table
            // with its parameter-based options. The two non-Bloss partial kinds share one table,
            // CubicParabola and Bloss In/Out share the generic transition table, and BlossPartial
            // has its own.
            switch (horizontalAlignmentSegmentKind)
            {
                case HorizontalAlignmentSegmentKind.Undefined:
                    return ApplicableHorizontalConstructionComponents.None;
                case HorizontalAlignmentSegmentKind.Start:
                    // Start segments ignore the construction kind entirely and always allow
                    // position and chainage at the start.
                    return ApplicableHorizontalConstructionComponents.StartPosition | ApplicableHorizontalConstructionComponents.StartChainage;
                case HorizontalAlignmentSegmentKind.Straight:
                    return GetStraightApplicableHorizontalConstructionComponents(horizontalSegmentConstructionKind);
                case HorizontalAlignmentSegmentKind.Curve:
                    return GetArcApplicableHorizontalConstructionComponents(horizontalSegmentConstructionKind);
                case HorizontalAlignmentSegmentKind.ClothoidIn:
                case HorizontalAlignmentSegmentKind.ClothoidOut:
                    return GetClothoidApplicableHorizontalConstructionComponents(horizontalSegmentConstructionKind);
                case HorizontalAlignmentSegmentKind.ClothoidPartial:
                case HorizontalAlignmentSegmentKind.CubicParabolaPartial:
                    return GetPartialTransitionCurveApplicableHorizontalConstructionComponents(horizontalSegmentConstructionKind);
                case HorizontalAlignmentSegmentKind.CubicParabolaIn:
                case HorizontalAlignmentSegmentKind.CubicParabolaOut:
                case HorizontalAlignmentSegmentKind.BlossIn:
                case HorizontalAlignmentSegmentKind.BlossOut:
                    return GetTransitionCurveApplicableHorizontalConstructionComponents(horizontalSegmentConstructionKind);
                case HorizontalAlignmentSegmentKind.BlossPartial:
                    return GetPartialBlossApplicableHorizontalConstructionComponents(horizontalSegmentConstructionKind);
                case HorizontalAlignmentSegmentKind.End:
                    return ApplicableHorizontalConstructionComponents.None;
                default:
                    return ApplicableHorizontalConstructionComponents.None;
            }
        }

        /// <summary>
        /// Gets the applicable components.
        /// </summary>
        /// <param name="horizontalSegmentConstructionKind">Kind of the horizontal segment construction.</param>
        private static ApplicableHorizontalConstructionComponents GetStraightApplicableHorizontalConstructionComponents(HorizontalSegmentConstructionKind horizontalSegmentConstructionKind)
        {
            // A straight supports three constructions: azimuth with length, azimuth with end
            // chainage, or end coordinates alone. Any other construction kind allows nothing.
            switch (horizontalSegmentConstructionKind)
            {
                case HorizontalSegmentConstructionKind.AzimuthAndLength:
                    return ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.Length;
                case HorizontalSegmentConstructionKind.AzimuthAndEndChainage:
                    return ApplicableHorizontalConstructionComponents.EndChainage | ApplicableHorizontalConstructionComponents.StartAzimuth;
                case HorizontalSegmentConstructionKind.EndCoordinates:
                    return ApplicableHorizontalConstructionComponents.EndPosition;
                default:
                    return ApplicableHorizontalConstructionComponents.None;
            }
        }

        /// <summary>
        /// Gets the applicable components.
        /// </summary>
        /// <param name="horizontalSegmentConstructionKind">Kind of the horizontal segment construction.</param>
        private static ApplicableHorizontalConstructionComponents GetArcApplicableHorizontalConstructionComponents(HorizontalSegmentConstructionKind horizontalSegmentConstructionKind)
        {
            // An arc supports radius-based, centre-point and end-coordinate constructions.
            // RadiusLengthAndEndCoordinates is explicitly empty, so BlossPartial's default
            // construction does not apply to arcs.
            switch (horizontalSegmentConstructionKind)
            {
                case HorizontalSegmentConstructionKind.RadiusAndLength:
                    return ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.Length | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Radius;
                case HorizontalSegmentConstructionKind.RadiusAndDeflectionAngle:
                    return ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Radius | ApplicableHorizontalConstructionComponents.DeltaAzimuth;
                case HorizontalSegmentConstructionKind.RadiusAndEndChainage:
                    return ApplicableHorizontalConstructionComponents.EndChainage | ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Radius;
                case HorizontalSegmentConstructionKind.RadiusAndEndCoordinates:
                    return ApplicableHorizontalConstructionComponents.EndPosition | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Radius;
                case HorizontalSegmentConstructionKind.RadiusLengthAndEndCoordinates:
                    return ApplicableHorizontalConstructionComponents.None;
                case HorizontalSegmentConstructionKind.CentrePointAndEndCoordinates:
                    return ApplicableHorizontalConstructionComponents.EndPosition | ApplicableHorizontalConstructionComponents.CenterPosition;
                default:
                    return ApplicableHorizontalConstructionComponents.None;
            }
        }

        /// <summary>
        /// Gets the applicable components.
        /// </summary>
        /// <param name="horizontalSegmentConstructionKind">Kind of the horizontal segment construction.</param>
        private static ApplicableHorizontalConstructionComponents GetClothoidApplicableHorizontalConstructionComponents(HorizontalSegmentConstructionKind horizontalSegmentConstructionKind)
        {
            // Full clothoids accept five constructions, including three that use the clothoid
            // Parameter. The remaining listed kinds map explicitly to None.
            switch (horizontalSegmentConstructionKind)
            {
                case HorizontalSegmentConstructionKind.RadiusAndLength:
                    return ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.Length | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Radius;
                case HorizontalSegmentConstructionKind.RadiusAndDeflectionAngle:
                    return ApplicableHorizontalConstructionComponents.None;
                case HorizontalSegmentConstructionKind.RadiusAndEndChainage:
                    return ApplicableHorizontalConstructionComponents.EndChainage | ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Radius;
                case HorizontalSegmentConstructionKind.RadiusAndEndCoordinates:
                    return ApplicableHorizontalConstructionComponents.None;
                case HorizontalSegmentConstructionKind.RadiusLengthAndEndCoordinates:
                    return ApplicableHorizontalConstructionComponents.None;
                case HorizontalSegmentConstructionKind.CentrePointAndEndCoordinates:
                    return ApplicableHorizontalConstructionComponents.None;
                case HorizontalSegmentConstructionKind.ParameterAndLength:
                    return ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.Length | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Parameter;
                case HorizontalSegmentConstructionKind.ParameterAndEndChainage:
                    return ApplicableHorizontalConstructionComponents.EndChainage | ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Parameter;
                case HorizontalSegmentConstructionKind.RadiusAndParameter:
                    return ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Radius | ApplicableHorizontalConstructionComponents.Parameter;
                default:
                    return ApplicableHorizontalConstructionComponents.None;
            }
        }

        /// <summary>
        /// Gets the transition curve applicable components.
        /// </summary>
        /// <param name="horizontalSegmentConstructionKind">Kind of the horizontal segment construction.</param>
        private static ApplicableHorizontalConstructionComponents GetTransitionCurveApplicableHorizontalConstructionComponents(HorizontalSegmentConstructionKind horizontalSegmentConstructionKind)
        {
            // Full cubic parabola and Bloss curves accept only RadiusAndLength or
            // RadiusAndEndChainage. Each requires StartAzimuth, DirectionKind and Radius plus
            // either Length or EndChainage.
            if (horizontalSegmentConstructionKind == HorizontalSegmentConstructionKind.RadiusAndLength)
            {
                return ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.Length | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Radius;
            }

            // Every construction other than the two accepted here falls through to None, including
            // RadiusAndDeflectionAngle and the end-coordinate kinds.
            if (horizontalSegmentConstructionKind != HorizontalSegmentConstructionKind.RadiusAndEndChainage)
            {
                return ApplicableHorizontalConstructionComponents.None;
            }

            return ApplicableHorizontalConstructionComponents.EndChainage | ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.Radius;
        }

        /// <summary>
        /// Gets the partial transition curve applicable components.
        /// </summary>
        /// <param name="horizontalSegmentConstructionKind">Kind of the horizontal segment construction.</param>
        private static ApplicableHorizontalConstructionComponents GetPartialTransitionCurveApplicableHorizontalConstructionComponents(HorizontalSegmentConstructionKind horizontalSegmentConstructionKind)
        {
            // Same two constructions as full transitions, but a partial curve needs both RadiusIn
            // and RadiusOut instead of a single Radius.
            if (horizontalSegmentConstructionKind == HorizontalSegmentConstructionKind.RadiusAndLength)
            {
                return ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.Length | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.RadiusIn | ApplicableHorizontalConstructionComponents.RadiusOut;
            }

            if (horizontalSegmentConstructionKind != HorizontalSegmentConstructionKind.RadiusAndEndChainage)
            {
                return ApplicableHorizontalConstructionComponents.None;
            }

            return ApplicableHorizontalConstructionComponents.EndChainage | ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.RadiusIn | ApplicableHorizontalConstructionComponents.RadiusOut;
        }

        /// <summary>
        /// Gets the partial bloss applicable components.
        /// </summary>
        /// <param name="horizontalSegmentConstructionKind">Kind of the horizontal segment construction.</param>
        private static ApplicableHorizontalConstructionComponents GetPartialBlossApplicableHorizontalConstructionComponents(HorizontalSegmentConstructionKind horizontalSegmentConstructionKind)
        {
            // Extends the partial transition rules with RadiusLengthAndEndCoordinates. That is the
            // only transition construction that uses EndPosition, and it needs no StartAzimuth.
            switch (horizontalSegmentConstructionKind)
            {
                case HorizontalSegmentConstructionKind.RadiusAndLength:
                    return ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.Length | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.RadiusIn | ApplicableHorizontalConstructionComponents.RadiusOut;
                case HorizontalSegmentConstructionKind.RadiusAndDeflectionAngle:
                    return ApplicableHorizontalConstructionComponents.None;
                case HorizontalSegmentConstructionKind.RadiusAndEndChainage:
                    return ApplicableHorizontalConstructionComponents.EndChainage | ApplicableHorizontalConstructionComponents.StartAzimuth | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.RadiusIn | ApplicableHorizontalConstructionComponents.RadiusOut;
                case HorizontalSegmentConstructionKind.RadiusAndEndCoordinates:
                    return ApplicableHorizontalConstructionComponents.None;
                case HorizontalSegmentConstructionKind.RadiusLengthAndEndCoordinates:
                    // This set matches the BlossPartial default from
                    // GetHorizontalSegmentConstructionKind, so that pairing always yields a
                    // non-empty set.
                    return ApplicableHorizontalConstructionComponents.EndPosition | ApplicableHorizontalConstructionComponents.Length | ApplicableHorizontalConstructionComponents.DirectionKind | ApplicableHorizontalConstructionComponents.RadiusIn | ApplicableHorizontalConstructionComponents.RadiusOut;
                default:
                    return ApplicableHorizontalConstructionComponents.None;
            }
        }
    }
}
