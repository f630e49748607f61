using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    /// <summary>
    /// Static helpers for vertical profiles. They merge straights, create temporary straight
    /// neighbours, and classify segments and their design inputs.
    /// </summary>
    public abstract class VerticalAlignmentSegmentBuilder
    {
        /// <summary>
        ///     Assembles vertical alignment segments, so that every segment will be at least vertical horizontal
        ///     Length. The vertical alignment should be created out of the vertical alignment segments.
        /// </summary>
        /// <param name="verticalAlignment">The vertical alignment where the vertical alignment segments should be combined.</param>
        /// <param name="minimalHorizontalLength">
        ///     Minimal vertical horizontal length of the combined vertical alignment segments.
        /// </param>
        /// <param name="minimalDeflectionAngle">
        ///     The deflection between two tangents of two vertical alignment segments, so that these
        ///     vertical alignment segments will be combined.
        /// </param>
        /// <param name="maximumLengthForDeflectionAngleCheck">The maximum vertical horizontal for the next vertical arc segment for which the deflection angle is applied.</param>
        public static IEnumerable<IVerticalAlignmentSegment> Assemble(
            IVerticalAlignment verticalAlignment, double minimalHorizontalLength, double minimalDeflectionAngle,
            double maximumLengthForDeflectionAngleCheck)
        {
            if (verticalAlignment == null)
                throw new ArgumentNullException(nameof(verticalAlignment));

            // Segments are read from the alignment's own collection, and merges change their
            // geometry in place.
            return Assemble(verticalAlignment.Segments, minimalHorizontalLength, minimalDeflectionAngle,
                maximumLengthForDeflectionAngleCheck);
        }

        /// <summary>
        ///     Combines the vertical alignment segments that are returned when enumerated over, so that every vertical alignment
        ///     segment will be at least vertical horizontal Length. As extra, if the vertical alignment segments have a small
        ///     delta direction, the will be combined too.
        /// </summary>
        /// <param name="verticalAlignmentSegments">Enumerable vertical alignment segments to be combined.</param>
        /// <param name="minimalHorizontalLength">Minimal vertical horizontal length of the vertical alignment segments that shall be returned.</param>
        /// <param name="minimalDeflectionAngle">
        ///     The deflection between two tangents of two vertical alignment segments, so that these
        ///     curve segments will be combined.
        /// </param>
        /// <param name="maximumLengthForDeflectionAngleCheck">The maximum vertical horizontal for the next vertical arc segment for which the deflection angle is applied.</param>
        /// <returns>The combined vertical alignment segments.</returns>
        public static IEnumerable<IVerticalAlignmentSegment> Assemble(
            IEnumerable<IVerticalAlignmentSegment> verticalAlignmentSegments, double minimalHorizontalLength,
            double minimalDeflectionAngle, double maximumLengthForDeflectionAngleCheck)
        {
            if (verticalAlignmentSegments == null)
                throw new ArgumentNullException(nameof(verticalAlignmentSegments));

            // The result contains curves in input order, interleaved with merged or kept
            // straights.
            var result = new List<IVerticalAlignmentSegment>();
            IVerticalAlignmentSegment previousSegment = null;
            var previousDirectionAngle = double.NaN;

            // Null segments and segments without geometry are skipped without error.
            foreach (var segment in verticalAlignmentSegments.Where(s => s != null && s.Geometry != null))
            {
                var verticalCurve = segment.Geometry;
                // Segments with NaN, near-zero or negative length are dropped and do not reset the
                // held segment. A merge can still cross them.
                if (double.IsNaN(verticalCurve.HorizontalLength)
                    || MathPrecision.AlmostZero(verticalCurve.HorizontalLength) || verticalCurve.HorizontalLength < 0)
                    continue;

                // Only straight lines are merged. Any other geometry ends the current merge chain
                // and is passed through unchanged.
                var line = verticalCurve as IVerticalLineSegment;
                if (line == null)
                {
                    if (previousSegment != null)
                    {
                        // A held straight that is not longer than the minimum is discarded when a
                        // curve follows it.
                        if (previousSegment.Geometry.HorizontalLength > minimalHorizontalLength)
                            result.Add(previousSegment);

                        previousSegment = null;
                        previousDirectionAngle = double.NaN;
                    }

                    result.Add(segment);
                    continue;
                }

                // This is the direction angle in radians, taken from the gradient as rise over
                // run.
                var directionAngle = System.Math.Atan(line.StartGradient);

                if (previousSegment != null)
                {
                    // check whether we can include the line into the previous segment as a arc
                    if (double.IsNaN(maximumLengthForDeflectionAngleCheck)
                        || line.HorizontalLength < maximumLengthForDeflectionAngleCheck)
                    {
                        // Compare the line's direction with the direction of the held segment as
                        // recorded when it was first held. The stored angle is never updated after
                        // a merge, so a chain of small bends is measured against the first line,
                        // not the last one.
                        var deflectionAngle = Angle.RelativeDifference(previousDirectionAngle, directionAngle);
                        if (deflectionAngle <= minimalDeflectionAngle && IsPreceding(segment, previousSegment,
                                minimalHorizontalLength))
                        {
                            // Absorb the line into the held segment by stretching it to the line's
                            // end. Example: held starts at 100, line starts at 150 with length 30,
                            // so the new length is 150 + 30 - 100 = 80. The held segment's
                            // geometry is changed in place, so the caller's segment object is
                            // modified.
                            previousSegment.Geometry.HorizontalLength =
                                line.StartDistanceAlong + line.HorizontalLength - previousSegment.Geometry.StartDistanceAlong;
                            // Set the gradient of the merged straight so it ends exactly where the
                            // absorbed line ends. Example: held start height 10, line start height
                            // 11 with gradient 0.02 over 30, merged length 80, gives (30*0.02 + 11
                            // - 10)/80 = 0.02. This must run after the length update, because it
                            // divides by the new length.
                            previousSegment.Geometry.StartGradient =
                                (line.HorizontalLength*line.StartGradient + line.StartHeight - previousSegment.Geometry.StartHeight)/
                                previousSegment.Geometry.HorizontalLength;
                            continue;
                        }
                    }
                }

                // current line cannot be included into the previous segment, use portion between lines that are included
                if (previousSegment != null)
                {
                    // Emit the held segment if it is long enough. A short held segment is still
                    // emitted when the current line is also short, so a run of short pieces is
                    // kept rather than dropped.
                    if ((previousSegment.Geometry.HorizontalLength > minimalHorizontalLength) ||
                        (previousSegment.Geometry.HorizontalLength <= minimalHorizontalLength &&
                         verticalCurve.HorizontalLength <= minimalHorizontalLength))
                        result.Add(previousSegment);
                }


                // The current line becomes the new held segment and the base for later merges.
                previousSegment = segment;
                previousDirectionAngle = directionAngle;
            }

            // Flush the held segment at the end of the input, because nothing later will trigger
            // its output.
            if (previousSegment != null)
            {
                if (previousSegment.Geometry.HorizontalLength > minimalHorizontalLength)
                {
                    result.Add(previousSegment);
                }
                else
                {
                    // per FB 30323 we need this because at this point the length of the result segment may be shorter than the minimal length of the command
                    // Example: the section is a zigzag of R and L curves at the minimal length of 1mm
                    // this segment has length 1mm
                    // on the left side the result segment may be 0.5mm so we don't know if this is the complete segment
                    var lastSegment = result.LastOrDefault();
                    // A short trailing segment is kept only if the last emitted segment is also
                    // short. After a zigzag of minimal-length pieces, the last one may be shorter
                    // than the limit without being a partial piece.
                    if (lastSegment != null
                        && previousSegment.Geometry.HorizontalLength <= minimalHorizontalLength &&
                        lastSegment.Geometry.HorizontalLength <= minimalHorizontalLength)
                        result.Add(previousSegment);
                }
            }

            return result;
        }

        /// <summary>
        ///     Creates a new straight <see cref="VerticalAlignmentSegment"/> of unit length that starts at the start or end of the
        ///     segment described by the given <see cref="IVerticalInfrastructureData">vertical segment data</see>.
        /// </summary>
        /// <param name="data">A <see cref="IVerticalInfrastructureData">vertical segment data</see> that may contain valid values.</param>
        /// <param name="isPredecessor">Determines whether a predecessor or successor should be created.</param>
        /// <returns>A new <see cref="VerticalAlignmentSegment"/> depending on the given <see cref="IVerticalInfrastructureData">vertical segment data</see>.</returns>
        public static IVerticalAlignmentSegment CreateVerticalAlignmentSegment(IVerticalInfrastructureData data, bool isPredecessor)
        {
            // Returns null when there is no data, and also when a predecessor is requested for a
            // Start segment, because nothing can come before the start.
            if (data == null)
                return null;

            Point3 startPoint;
            double gradeOut;
            if (isPredecessor)
            {
                if (data.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Start)
                    return null;
                // A predecessor is anchored at the segment's start and continues the incoming
                // grade.
                startPoint = new Point3(data.StartChainage, data.StartHeight);
                gradeOut = data.GradeIn;
            }
            else
            {
                // A Start segment has no end point, so a successor of it begins at its start
                // point.
                startPoint = data.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Start
                    ? new Point3(data.StartChainage, data.StartHeight)
                    : new Point3(data.EndChainage, data.EndHeight);
                // Use the outgoing grade, falling back to the incoming grade. If both are NaN, the
                // gradient below becomes flat.
                gradeOut = double.IsNaN(data.GradeOut) ? data.GradeIn : data.GradeOut;
            }

            if (double.IsNaN(gradeOut))
                gradeOut = 0;

            // This is a temporary straight of length 1 at the chosen point and grade.
            return new VerticalAlignmentSegment
            {
                Geometry = new VerticalLineSegment
                               {
                                   StartDistanceAlong = startPoint.X,
                                   StartHeight = startPoint.Y,
                                   StartGradient = gradeOut,
                                   HorizontalLength = 1
                               }
            };
        }

        /// <summary>
        /// Gets the vertical segment construction sequence for the given vertical alignment segment kind.
        /// </summary>
        /// <param name="verticalAlignmentSegmentKind">The vertical alignment segment kind.</param>
        /// <returns>The vertical segment construction sequence type.</returns>
        public static VerticalSegmentConstructionKind GetVerticalSegmentConstructionKind(VerticalAlignmentSegmentKind verticalAlignmentSegmentKind)
        {
            // Gives the default construction method for each kind. Start and Undefined have no
            // construction method.
            switch (verticalAlignmentSegmentKind)
            {
                case VerticalAlignmentSegmentKind.Undefined:
                    return VerticalSegmentConstructionKind.Undefined;
                case VerticalAlignmentSegmentKind.Start:
                    return VerticalSegmentConstructionKind.Undefined;
                case VerticalAlignmentSegmentKind.Straight:
                    return VerticalSegmentConstructionKind.LengthAndEndHeight;
                case VerticalAlignmentSegmentKind.Curve:
                    return VerticalSegmentConstructionKind.RadiusAndLength;
                case VerticalAlignmentSegmentKind.Parabola:
                    return VerticalSegmentConstructionKind.LengthAndGrades;
            }

            return VerticalSegmentConstructionKind.Undefined;
        }

        /// <summary>
        /// Gets the out gradient of the given vertical alignment segment.
        /// </summary>
        /// <param name="verticalAlignmentSegment">The vertical alignment segment.</param>
        /// <returns>The out gradient.</returns>
        public static double GetGradeOut(IVerticalAlignmentSegment verticalAlignmentSegment)
        {
            // A null segment or null geometry gives NaN.
            return GetGradeOut(verticalAlignmentSegment == null ? null : verticalAlignmentSegment.Geometry);
        }

        /// <summary>
        /// Gets the out gradient of the given vertical curve segment.
        /// </summary>
        /// <param name="verticalCurveSegment">The vertical curve alignment segment.</param>
        /// <returns>The out gradient.</returns>
        public static double GetGradeOut(IVerticalCurveSegment verticalCurveSegment)
        {
            if (verticalCurveSegment == null)
                return double.NaN;

            var line = verticalCurveSegment as IVerticalLineSegment;
            if (line != null)
                return line.StartGradient;

            var arc = verticalCurveSegment as IVerticalArcSegment;
            if (arc != null)
            {
                // The outgoing grade of an arc is the slope of the end tangent of the constructed
                // curve. If the curve cannot be built, the code falls through and the result is
                // NaN.
                var tmpCurve = (ICurve)ShapeBuilder.CreateArcCurve(arc, arc.StartGradient);
                if (tmpCurve != null)
                {
                    var vector = tmpCurve.GetTangentOut();
                    // The slope is rise over run. If vector.X is 0, the division follows IEEE
                    // floating-point rules and yields infinity or NaN rather than throwing.
                    return vector.Y/vector.X;
                }
            }

            var parabola = verticalCurveSegment as IVerticalParabolicArcSegment;
            if (parabola != null)
                return parabola.StartGradient - parabola.HorizontalLength/parabola.K;

            return double.NaN;
        }

        /// <summary>
        /// Gets the <see cref="VerticalAlignmentSegmentKind"/> of the given <see cref="IVerticalAlignmentSegment"/>.
        /// </summary>
        /// <param name="verticalAlignmentSegment">The <see cref="IVerticalAlignmentSegment"/>.</param>
        /// <returns>The <see cref="VerticalAlignmentSegmentKind"/>.</returns>
        public static VerticalAlignmentSegmentKind GetSegmentKind(IVerticalAlignmentSegment verticalAlignmentSegment)
        {
            IVerticalCurveSegment verticalCurveSegment = verticalAlignmentSegment != null
                                                            ? verticalAlignmentSegment.Geometry
                                                            : null;

            return GetSegmentKind(verticalCurveSegment);
        }

        /// <summary>
        /// Gets the <see cref="VerticalAlignmentSegmentKind"/> of the given <see cref="IVerticalCurveSegment"/>.
        /// </summary>
        /// <param name="verticalCurveSegment">The <see cref="IVerticalCurveSegment"/>.</param>
        /// <returns>The <see cref="VerticalAlignmentSegmentKind"/>.</returns>
        public static VerticalAlignmentSegmentKind GetSegmentKind(IVerticalCurveSegment verticalCurveSegment)
        {
            // The type tests run in the order straight, arc, parabola. Null or any other geometry
            // gives Undefined.
            if (verticalCurveSegment is IVerticalLineSegment)
                return VerticalAlignmentSegmentKind.Straight;
            if (verticalCurveSegment is IVerticalArcSegment)
                return VerticalAlignmentSegmentKind.Curve;
            if (verticalCurveSegment is IVerticalParabolicArcSegment)
                return VerticalAlignmentSegmentKind.Parabola;
            
            return VerticalAlignmentSegmentKind.Undefined;
        }

        /// <summary>
        /// Gets the VerticalCurveKind for a given IVerticalAlignmentSegment
        /// </summary>
        /// <param name="verticalAlignmentSegment">The IVerticalAlignmentSegment</param>
        /// <returns>The VerticalCurveKind</returns>
        public static VerticalCurveKind GetVerticalCurveKind(IVerticalAlignmentSegment verticalAlignmentSegment)
        {
            return
                GetVerticalCurveKind(verticalAlignmentSegment != null ? verticalAlignmentSegment.Geometry : null);
        }

        /// <summary>
        /// Gets the Vertical Curve Kind for a given Vertical Curve Segment
        /// </summary>
        /// <param name="verticalCurveSegment">The Vertical Curve Segment</param>
        /// <returns>The Vertical Curve Kind for the Curve Segment</returns>
        public static VerticalCurveKind GetVerticalCurveKind(IVerticalCurveSegment verticalCurveSegment)
        {
            if (verticalCurveSegment == null)
                return VerticalCurveKind.Undefined;

            // Straights have neither a crest nor a sag.
            if (verticalCurveSegment is IVerticalLineSegment)
                return VerticalCurveKind.Undefined;

            var verticalArcSegment = verticalCurveSegment as IVerticalArcSegment;

            if (verticalArcSegment != null)
            {
                // Convex geometry is classified as a sag and everything else as a crest. Parabolas
                // below use the same rule.
                return verticalArcSegment.IsConvex() ? VerticalCurveKind.Sag : VerticalCurveKind.Crest;
            }

            var parabolicSegment = verticalCurveSegment as IVerticalParabolicArcSegment;

            if (parabolicSegment == null)
                return VerticalCurveKind.Undefined;

            return parabolicSegment.IsConvex() ? VerticalCurveKind.Sag : VerticalCurveKind.Crest;
        }
        

        /// <summary>
        /// Determines whether the specified vertical alignment segment kind has a valid vertical curve kind property.
        /// </summary>
        /// <param name="verticalAlignmentSegmentKind">Kind of the specified vertical alignment segment.</param>
        /// <returns>
        ///   <c>true</c> if the specified vertical alignment segment kind has vertical curve kind; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasVerticalCurveKind(VerticalAlignmentSegmentKind verticalAlignmentSegmentKind)
        {
            switch (verticalAlignmentSegmentKind)
            {
                // Only curved kinds carry a crest or sag classification.
                case VerticalAlignmentSegmentKind.Curve:
                case VerticalAlignmentSegmentKind.Parabola:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines whether the applicable vertical construction components are applicable for a vertical alignment segment.
        /// </summary>
        /// <param name="verticalAlignmentSegment">The vertical alignment segment.</param>
        /// <param name="verticalSegmentConstructionKind">The vertical segment construction sequence.</param>
        /// <param name="applicableConstructionComponents">The applicable construction component.</param>
        /// <returns>
        ///   <c>true</c> if the vertical construction components are applicable for a horizontal alignment segment; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentNullException">vertical alignment segment</exception>
        public static bool IsApplicable(IVerticalAlignmentSegment verticalAlignmentSegment,
                                        VerticalSegmentConstructionKind verticalSegmentConstructionKind,
                                        ApplicableVerticalConstructionComponents applicableConstructionComponents)
        {
            // Unlike most of the helpers here, this overload throws on null instead of returning a
            // default.
            if (verticalAlignmentSegment == null)
                throw new ArgumentNullException(nameof(verticalAlignmentSegment));

            return IsApplicable(GetSegmentKind(verticalAlignmentSegment), verticalSegmentConstructionKind, applicableConstructionComponents);
        }

        /// <summary>
        /// Determines whether the applicable vertical construction components are applicable for a vertical alignment segment kind.
        /// </summary>
        /// <param name="verticalAlignmentSegmentKind">The vertical alignment segment kind.</param>
        /// <param name="verticalSegmentConstructionKind">The vertical segment construction sequence.</param>
        /// <param name="applicableConstructionComponents">The applicable construction component.</param>
        /// <returns>
        ///   <c>true</c> if the vertical construction components are applicable for a horizontal alignment segment; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsApplicable(VerticalAlignmentSegmentKind verticalAlignmentSegmentKind,
                                        VerticalSegmentConstructionKind verticalSegmentConstructionKind,
                                        ApplicableVerticalConstructionComponents applicableConstructionComponents)
        {

            // The check is true only when every requested component flag is in the allowed set.
            // Requesting None is therefore always true.
            return (GetApplicableVerticalConstructionComponents(verticalAlignmentSegmentKind,
                                                                verticalSegmentConstructionKind) &
                    applicableConstructionComponents) == applicableConstructionComponents;
        }

        /// <summary>
        /// Maps a segment kind and a construction method to the set of inputs that are allowed.
        /// Combinations not listed give None.
        /// </summary>
        private static ApplicableVerticalConstructionComponents GetApplicableVerticalConstructionComponents(
            VerticalAlignmentSegmentKind verticalAlignmentSegmentKind,
            VerticalSegmentConstructionKind verticalSegmentConstructionKind)
        {
            switch (verticalAlignmentSegmentKind)
            {
                case VerticalAlignmentSegmentKind.Undefined:
                    return ApplicableVerticalConstructionComponents.None;
                // A Start segment accepts only its start position and height, regardless of
                // construction method.
                case VerticalAlignmentSegmentKind.Start:
                    return ApplicableVerticalConstructionComponents.StartChainage |
                           ApplicableVerticalConstructionComponents.StartHeight;
                case VerticalAlignmentSegmentKind.Straight:
                    return GetStraightApplicableVerticalConstructionComponents(verticalSegmentConstructionKind);
                case VerticalAlignmentSegmentKind.Curve:
                    return GetArcApplicableVerticalConstructionComponents(verticalSegmentConstructionKind);
                case VerticalAlignmentSegmentKind.Parabola:
                    return GetParabolaApplicableVerticalConstructionComponents(verticalSegmentConstructionKind);
            }

            return ApplicableVerticalConstructionComponents.None;
        }

        /// <summary>
        /// Arc construction methods. Methods not listed, such as the straight-only methods, allow
        /// nothing.
        /// </summary>
        private static ApplicableVerticalConstructionComponents GetArcApplicableVerticalConstructionComponents(
            VerticalSegmentConstructionKind verticalSegmentConstructionKind)
        {
            switch (verticalSegmentConstructionKind)
            {
                case VerticalSegmentConstructionKind.LengthAndGrades:
                    return ApplicableVerticalConstructionComponents.HorizontalLength |
                           ApplicableVerticalConstructionComponents.GradeIn |
                           ApplicableVerticalConstructionComponents.GradeOut;
                case VerticalSegmentConstructionKind.EndChainageAndGrades:
                    return ApplicableVerticalConstructionComponents.GradeIn |
                           ApplicableVerticalConstructionComponents.GradeOut |
                           ApplicableVerticalConstructionComponents.EndChainage;
                case VerticalSegmentConstructionKind.RadiusAndLength:
                    return ApplicableVerticalConstructionComponents.HorizontalLength |
                           ApplicableVerticalConstructionComponents.Radius |
                           ApplicableVerticalConstructionComponents.Kind |
                           ApplicableVerticalConstructionComponents.EndHeight;
                case VerticalSegmentConstructionKind.RadiusAndEndChainage:
                    return ApplicableVerticalConstructionComponents.Radius |
                           ApplicableVerticalConstructionComponents.Kind |
                           ApplicableVerticalConstructionComponents.EndHeight |
                           ApplicableVerticalConstructionComponents.EndChainage;
                case VerticalSegmentConstructionKind.RadiusAndGrades:
                    return ApplicableVerticalConstructionComponents.GradeIn |
                           ApplicableVerticalConstructionComponents.GradeOut |
                           ApplicableVerticalConstructionComponents.Radius;
            }

            return ApplicableVerticalConstructionComponents.None;
        }

        /// <summary>
        /// Parabola construction methods. Radius-based methods allow nothing here.
        /// </summary>
        private static ApplicableVerticalConstructionComponents GetParabolaApplicableVerticalConstructionComponents(
            VerticalSegmentConstructionKind verticalSegmentConstructionKind)
        {
            switch (verticalSegmentConstructionKind)
            {
                case VerticalSegmentConstructionKind.LengthAndGrades:
                    return ApplicableVerticalConstructionComponents.HorizontalLength |
                           ApplicableVerticalConstructionComponents.GradeIn |
                           ApplicableVerticalConstructionComponents.GradeOut;
                case VerticalSegmentConstructionKind.EndChainageAndGrades:
                    return ApplicableVerticalConstructionComponents.GradeIn |
                           ApplicableVerticalConstructionComponents.GradeOut |
                           ApplicableVerticalConstructionComponents.EndChainage;
                case VerticalSegmentConstructionKind.ParameterAndEndHeight:
                    return ApplicableVerticalConstructionComponents.HorizontalLength |
                           ApplicableVerticalConstructionComponents.Kind |
                           ApplicableVerticalConstructionComponents.ParameterP |
                           ApplicableVerticalConstructionComponents.FactorK |
                           ApplicableVerticalConstructionComponents.EndHeight;
            }

            return ApplicableVerticalConstructionComponents.None;
        }

        /// <summary>
        /// Straight construction methods. Curve methods allow nothing here.
        /// </summary>
        private static ApplicableVerticalConstructionComponents GetStraightApplicableVerticalConstructionComponents(
            VerticalSegmentConstructionKind verticalSegmentConstructionKind)
        {
            switch (verticalSegmentConstructionKind)
            {
                case VerticalSegmentConstructionKind.LengthAndEndHeight:
                    return ApplicableVerticalConstructionComponents.HorizontalLength |
                           ApplicableVerticalConstructionComponents.EndHeight;
                case VerticalSegmentConstructionKind.EndChainageAndEndHeight:
                    return ApplicableVerticalConstructionComponents.EndHeight |
                           ApplicableVerticalConstructionComponents.EndChainage;
                case VerticalSegmentConstructionKind.LengthAndGrade:
                    return ApplicableVerticalConstructionComponents.HorizontalLength |
                           ApplicableVerticalConstructionComponents.GradeIn;
                case VerticalSegmentConstructionKind.EndChainageAndGrade:
                    return ApplicableVerticalConstructionComponents.GradeIn |
                           ApplicableVerticalConstructionComponents.EndChainage;
            }

            return ApplicableVerticalConstructionComponents.None;
        }

        /// <summary>
        /// True when the current segment starts at the end of the previous one, within the minimal
        /// length, in both chainage and height. Note that the length limit is also used as the
        /// height tolerance.
        /// </summary>
        private static bool IsPreceding(object verticalAlignmentSegment, object previousVerticalAlignmentSegment, double minimalHorizontalLength)
        {
            if (verticalAlignmentSegment == null
                || ((IVerticalAlignmentSegment)verticalAlignmentSegment).Geometry == null
                || previousVerticalAlignmentSegment == null)
                return false;

            var verticalCurve = ((IVerticalAlignmentSegment)verticalAlignmentSegment).Geometry;
            var previousVerticalCurve = ((IVerticalAlignmentSegment)previousVerticalAlignmentSegment).Geometry;

            // The chainage must match the end of the previous segment. Segments that do not meet
            // here, for example when they overlap or are out of order, never merge.
            if (MathPrecision.AlmostEqual(verticalCurve.StartDistanceAlong, previousVerticalCurve.StartDistanceAlong + previousVerticalCurve.HorizontalLength, minimalHorizontalLength))
            {
                // we are following at the end, e.g.
                // previousSegment|verticalAlignmentSegment
                var line = previousVerticalCurve as IVerticalLineSegment;
                if (line != null)
                {
                    // For a straight the end height is the start height plus grade times length. A
                    // NaN height on either side is handled by the NaN-aware comparison.
                    return MathPrecision.AlmostEqualNaNAware(verticalCurve.StartHeight,
                        line.HorizontalLength * line.StartGradient + line.StartHeight, minimalHorizontalLength);
                }

                var arc = previousVerticalCurve as IVerticalArcSegment;
                if (arc != null)
                {
                    // Arc and parabola end heights are taken from the built curve. If the curve
                    // cannot be built, the segments are treated as not meeting.
                    var curve = (ICurve)ShapeBuilder.CreateArcCurve(arc, arc.StartGradient);
                    if (curve == null)
                        return false;
                    var point = curve.GetEndPoint();
                    return MathPrecision.AlmostEqualNaNAware(verticalCurve.StartHeight, point.GetY(),
                        minimalHorizontalLength);
                }

                var parabola = previousVerticalCurve as IVerticalParabolicArcSegment;
                if (parabola != null)
                {
                    var curve = (ICurve)ShapeBuilder.Create(parabola, parabola.StartGradient);
                    if (curve == null)
                        return false;
                    var point = curve.GetEndPoint();
                    return MathPrecision.AlmostEqualNaNAware(verticalCurve.StartHeight, point.GetY(),
                        minimalHorizontalLength);
                }
            }

            // Geometry of any other type never counts as preceding.
            return false;
        }
    }
}
