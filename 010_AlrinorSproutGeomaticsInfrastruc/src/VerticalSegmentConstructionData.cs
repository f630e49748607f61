/*
 * Holds the editable parameters of one vertical alignment segment (straight, circular curve or
 * parabola) as plain doubles, with NaN marking a value that is not set. Modify picks a solver from
 * a static table keyed by segment kind and by which pair of values the caller has fixed. The
 * solver derives the other values, builds a segment with ToCurve and reads it back with Update, so
 * the fields match the built geometry. FromCurve and Update go from a segment to data, and ToCurve
 * goes the other way. The sign of radius or K is kept only in VerticalCurveKind, which
 * GetDirectionSign turns back into a sign. VerticalAlignmentSegmentKind must be set before Modify
 * or ToCurve, since both branch on it.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    /// <summary>
    /// Represents the construction data of a vertical alignment segment.
    /// </summary>
    public sealed class VerticalSegmentConstructionData
    {
        /// <summary>
        /// Maps each (segment kind, construction kind) pair to the static solver for it: four for
        /// Straight, five for Curve, three for Parabola. A pair not listed, such as Parabola with
        /// RadiusAndGrades, has no solver. The solvers take object but fit the Func because a
        /// delegate may accept a wider parameter type.
        /// </summary>
        private static readonly Dictionary<Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>, Func<VerticalSegmentConstructionData, bool>> ModifyProviders = 
            new Dictionary<Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>, Func<VerticalSegmentConstructionData, bool>>
            {
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Straight, VerticalSegmentConstructionKind.EndChainageAndGrade),
                    ModifyStraightByEndChainageAndGrade
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Straight, VerticalSegmentConstructionKind.LengthAndEndHeight), ModifyStraightByLengthAndEndHeight
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Straight, VerticalSegmentConstructionKind.LengthAndGrade), ModifyStraightByLengthAndGrade
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Straight, VerticalSegmentConstructionKind.EndChainageAndEndHeight), ModifyStraightByEndChainageAndHeight
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Curve, VerticalSegmentConstructionKind.LengthAndGrades), ModifyCurveByLengthAndGrades
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Curve, VerticalSegmentConstructionKind.RadiusAndGrades), ModifyCurveByRadiusAndGrades
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Curve, VerticalSegmentConstructionKind.RadiusAndLength), ModifyCurveByRadiusAndLength
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Curve, VerticalSegmentConstructionKind.RadiusAndEndChainage), ModifyCurveByRadiusAndEndChainage
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Curve, VerticalSegmentConstructionKind.EndChainageAndGrades), ModifyCurveByEndChainageAndGrades
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Parabola, VerticalSegmentConstructionKind.LengthAndGrades), ModifyParabolaByLengthAndGrades
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Parabola, VerticalSegmentConstructionKind.ParameterAndEndHeight), ModifyParabolaByParameterAndEndHeight
                },
                {
                    new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(VerticalAlignmentSegmentKind.Parabola, VerticalSegmentConstructionKind.EndChainageAndGrades), ModifyParabolaByEndChainageAndGrades
                },
            };

        /// <summary>
        /// Modifies data according to construction kind.
        /// </summary>
        public bool Modify(VerticalSegmentConstructionKind verticalSegmentConstructionKind)
        {
            // A missing pair returns false and leaves every field unchanged. Otherwise the result
            // is whatever the solver reports, usually IsValid after the rebuild.
            if (ModifyProviders.TryGetValue(new Pair<VerticalAlignmentSegmentKind, VerticalSegmentConstructionKind>(this.VerticalAlignmentSegmentKind, verticalSegmentConstructionKind), out var func))
            {
                // The null-conditional call also turns a null table entry into false instead of an
                // exception.
                return func?.Invoke(this) ?? false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Every double below starts as NaN through Reset. IsValid treats NaN as not set, and the
        /// private Update skips NaN inputs so they do not overwrite stored values.
        /// </summary>
        private double endChainage;
        private double endHeight;
        private double gradeIn;
        private double gradeOut;
        private double horizontalLength;
        /// <summary>
        /// Update fills this as SlopeChangeRate divided by 100. IsValid accepts a parabola when
        /// either this or SlopeChangeRate is set.
        /// </summary>
        private double curvatureParameter;
        private double slopeChangeRate;
        private double radius;
        private double startChainage;
        private double startHeight;
        private VerticalAlignmentSegmentKind verticalAlignmentSegmentKind;
        /// <summary>
        /// Sag or Crest. GetDirectionSign turns this into the sign for the stored radius or K, so
        /// it must be right before ToCurve runs.
        /// </summary>
        private VerticalCurveKind verticalCurveKind;

        /// <summary>
        /// Builds a circular arc in the XY plane from start to end with the given signed radius, or
        /// returns null when the radius is too short to span the chord. The points come in as
        /// object and are cast to IPoint2 for their coordinates and to IPoint3 for the Arc
        /// constructor.
        /// </summary>
        private static Arc CreateArc(object startPoint, object endPoint, double radius)
        {
            double alpha = ((IPoint2)endPoint).GetX() - ((IPoint2)startPoint).GetX();
            double beta = ((IPoint2)endPoint).GetY() - ((IPoint2)startPoint).GetY();
            double chord = System.Math.Sqrt(alpha * alpha + beta * beta);
            double direction = System.Math.Atan2(beta, alpha);
            // A radius within 1E-12 of half the chord counts as exactly half, so a semicircle is
            // not rejected by rounding and Asin is not given a value just past 1.
            bool isHalfChord = MathPrecision.AlmostEqualNaNAware(System.Math.Abs(radius), chord / 2, 1E-12);

            // With a radius shorter than half the chord no circle passes through both points, and
            // Asin below would give NaN.
            if (!isHalfChord && (System.Math.Abs(radius) < chord / 2))
            {
                return null; // no solution
            }

            double delta;
            if (isHalfChord)
            {
                // A semicircle puts the center on the chord's midpoint. Start (0,0), end (10,0),
                // radius 5: delta is -π/2, aux is -π/2, and the center is (5,0). Radius -5 gives
                // delta π/2 and the same center.
                delta = (radius < 0) ? System.Math.PI / 2 : -System.Math.PI / 2;
            }
            else
            {
                // The negative sign sends the center to the left of the chord for a positive
                // radius and to the right for a negative one. Chord 10, radius 10: Asin(-0.5) is
                // -π/6.
                delta = System.Math.Asin(chord / (-2 * radius));
            }
            double aux = direction + delta;

            // Continuing that example, aux is -π/6, so the center is (0 + 10·0.5, 0 + 10·0.866) =
            // (5, 8.66), above the chord. Radius -10 gives (5, -8.66), below it. Both lie 10 from
            // each end.
            Point3 center = new Point3(((IPoint2)startPoint).GetX() - radius * System.Math.Sin(aux),
                ((IPoint2)startPoint).GetY() + radius * System.Math.Cos(aux));
            // The boolean passed is true exactly when the radius is negative.
            return new Alrinor.Sprout.Geometry.Shapes.Arc((IPoint3)startPoint, (IPoint3)center, (IPoint3)endPoint, (radius < 0), DimensionKind.XY);
        }

        /// <summary>
        /// Length comes from the two chainages. Then the length-and-grades solver does the rest, so
        /// end chainage must be set beforehand.
        /// </summary>
        private static bool ModifyCurveByEndChainageAndGrades(object verticalSegmentConstructionData)
        {
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength =
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndChainage -
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartChainage;
            return ModifyCurveByLengthAndGrades(verticalSegmentConstructionData);
        }

        /// <summary>
        /// Finds the radius of the circular curve that turns from GradeIn to GradeOut over
        /// HorizontalLength. It sets Sag or Crest, then rebuilds. It needs StartHeight,
        /// StartChainage, HorizontalLength and both grades.
        /// </summary>
        private static bool ModifyCurveByLengthAndGrades(object verticalSegmentConstructionData)
        {
            // Each angle is the normal to its grade line, so its tangent is 1/grade. For example,
            // a grade of 0.02 gives a tangent of 50.
            double alpha = System.Math.PI / 2 - System.Math.Atan(((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn);
            double beta = System.Math.PI / 2 - System.Math.Atan(((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeOut);
            double tangentAlpha = System.Math.Tan(alpha);
            double tangentBeta = System.Math.Tan(beta);

            // Returns false before any field is written when the two grades are almost equal,
            // for example 0.02 and 0.02, so the data keeps its previous values.
            if (MathPrecision.AlmostZero(((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn -
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeOut))
            {
                return false;
            }

            // Comparing the reciprocals picks the shift. Subtracting π/2 leaves -atan(grade);
            // adding π/2 leaves π - atan(grade). Either way the sines below differ by the change
            // in the grades' sines.
            if (tangentBeta <= tangentAlpha)
            {
                alpha = alpha - System.Math.PI / 2;
                beta = beta - System.Math.PI / 2;
            }
            else
            {
                alpha = alpha + System.Math.PI / 2;
                beta = beta + System.Math.PI / 2;
            }

            // Radius is the length divided by the difference of the sines, as an absolute value.
            // End height moves by radius times the difference of the cosines. For grades 0.02 and
            // -0.02 over 100 the angles are about ∓0.02, the sine difference is about 0.04, radius
            // is about 2500, and the cosines cancel, so end height equals start height. Update
            // then recomputes end height and GradeOut from the built arc when ShapeBuilder returns
            // one.
            alpha = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(alpha, AngularUnit.Radians);
            beta = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(beta, AngularUnit.Radians);

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Radius = System.Math.Abs(
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength /
                (System.Math.Sin(beta) - System.Math.Sin(alpha)));
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndHeight =
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartHeight +
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Radius * (System.Math.Cos(beta) - System.Math.Cos(alpha));

            // A grade that rises from in to out, such as 0.01 to 0.03, is a Sag. Any other pair
            // is a Crest. GetDirectionSign relies on this kind, so it must
            // be set before ToCurve is called.
            if (((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn - ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeOut < 0.0)
            {
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).VerticalCurveKind = VerticalCurveKind.Sag;
            }
            else
            {
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).VerticalCurveKind = VerticalCurveKind.Crest;
            }

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Update(((VerticalSegmentConstructionData)verticalSegmentConstructionData).ToCurve());
            // Update overwrites EndChainage, GradeOut and EndHeight from the rebuilt segment. The
            // result therefore reports whether the read-back data is complete for a curve.
            return ((VerticalSegmentConstructionData)verticalSegmentConstructionData).IsValid();
        }

        /// <summary>
        /// Fixes the length from the chainages, then solves as radius-and-length. That solver also
        /// needs EndHeight already set.
        /// </summary>
        private static bool ModifyCurveByRadiusAndEndChainage(object verticalSegmentConstructionData)
        {
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength =
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndChainage -
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartChainage;
            return ModifyCurveByRadiusAndLength(verticalSegmentConstructionData);
        }

        /// <summary>
        /// Finds the horizontal length of a curve with a given Radius between GradeIn and GradeOut.
        /// EndChainage, EndHeight and GradeOut are then filled by the rebuild.
        /// </summary>
        private static bool ModifyCurveByRadiusAndGrades(object verticalSegmentConstructionData)
        {
            // These are the inclination angles of the two grade lines, unlike the normals used by
            // the length-and-grades solver.
            double alpha = System.Math.Atan(((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn);
            double beta = System.Math.Atan(((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeOut);

            // This is the deflection between the two grade lines, from the tangent-of-a-difference
            // identity, taken as an absolute value. When GradeIn·GradeOut is -1, the division
            // gives infinity and Atan returns π/2.
            double deltaAbs = System.Math.Atan(System.Math.Abs((((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeOut -
                                                               ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn) / (1 +
                                                               ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn * ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeOut)));

            // The kind is set before ToCurve, which signs the radius from it. Length is then the
            // tangent length R·tan(Δ/2), projected on each leg. With grades 0.02 and -0.02 and R
            // 2500, Δ is about 0.04, the tangent length is about 50, and the length is about
            // 50·(0.9998 + 0.9998) ≈ 99.98.
            if (((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn - ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeOut < 0.0)
            {
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).VerticalCurveKind = VerticalCurveKind.Sag;
            }
            else
            {
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).VerticalCurveKind = VerticalCurveKind.Crest;
            }

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength = System.Math.Abs(((VerticalSegmentConstructionData)verticalSegmentConstructionData).Radius *
                (System.Math.Tan(deltaAbs / 2) * (System.Math.Cos(alpha) + System.Math.Cos(beta))));

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Update(((VerticalSegmentConstructionData)verticalSegmentConstructionData).ToCurve());
            // Nothing in this solver sets EndChainage. It comes from Update as StartChainage plus
            // the new length.
            return ((VerticalSegmentConstructionData)verticalSegmentConstructionData).IsValid();
        }

        /// <summary>
        /// Fits an arc of the stored Radius between the start and end points, then reads both
        /// grades from where its end tangents meet. EndHeight and the current VerticalCurveKind
        /// must already be set, because the kind picks which side of the chord the center lies on.
        /// </summary>
        private static bool ModifyCurveByRadiusAndLength(object verticalSegmentConstructionData)
        {
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndChainage = ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartChainage +
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength;

            // Chainage is used as X and height as Y, so the arc is built in the elevation profile.
            Point3 startPoint = new Point3(((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartChainage, ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartHeight);
            Point3 endPoint = new Point3(((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndChainage, ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndHeight);

            // GetDirectionSign makes the radius positive for Sag and negative otherwise. From the
            // CreateArc example, a positive radius puts the center above the chord, giving the
            // concave-up shape of a sag.
            Arc arc = (Arc)CreateArc(startPoint, 
                endPoint, ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GetDirectionSign() *
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Radius);
            // No arc fits, because the chord is longer than the diameter. EndChainage has already
            // been written, but the grades keep their old values.
            if (arc == null)
            {
                return false;
            }

            // Only the X and Y parts of these tangents are used, as 2D directions.
            Vector3D startTangent = arc.GetTangentIn();
            Vector3D endTangent = arc.GetTangentOut();

            Alrinor.Sprout.Math.Vector2D intersection = default(Vector2D);
            // The two tangent lines meet at the vertex. Start (0,0), end (10,0), radius +10: the
            // tangents have slopes -0.577 and 0.577 and meet at (5, -2.887). GradeIn is then
            // -2.887/5 = -0.577 and GradeOut is 0.577.
            if (!global::Alrinor.Sprout.Geometry.Segment2.Intersects(startPoint,
                                                              new Vector2D(startTangent.X,
                                                                                 startTangent.Y),
                                                              endPoint,
                                                              new Vector2D(endTangent.X, endTangent.Y),
                                                              out intersection))
            {
                // Returns false when Segment2.Intersects reports no intersection, leaving the
                // grades unchanged.
                return false;
            }

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn = (intersection.Y - ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartHeight) /
                (intersection.X - ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartChainage);
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeOut = (((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndHeight - intersection.Y) /
                (((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndChainage - intersection.X);

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Update(((VerticalSegmentConstructionData)verticalSegmentConstructionData).ToCurve());
            return ((VerticalSegmentConstructionData)verticalSegmentConstructionData).IsValid();
        }

        /// <summary>
        /// Length comes from the chainages, then the parabola is solved from length and grades.
        /// </summary>
        private static bool ModifyParabolaByEndChainageAndGrades(object verticalSegmentConstructionData)
        {
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength =
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndChainage -
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartChainage;
            return ModifyParabolaByLengthAndGrades(verticalSegmentConstructionData);
        }

        /// <summary>
        /// Gets the rate of slope change from Parabola.RateOfSlopeChange. Its sign becomes the
        /// kind: positive is Crest, zero or negative is Sag. Only the absolute value is stored, and
        /// ToCurve restores the sign through GetDirectionSign, so K keeps the signed value.
        /// </summary>
        private static bool ModifyParabolaByLengthAndGrades(object verticalSegmentConstructionData)
        {
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).SlopeChangeRate = Parabola.RateOfSlopeChange(
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength,
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn,
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeOut);

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).VerticalCurveKind = ((VerticalSegmentConstructionData)verticalSegmentConstructionData).SlopeChangeRate > 0 ?
                VerticalCurveKind.Crest : VerticalCurveKind.Sag;
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).SlopeChangeRate = System.Math.Abs(
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).SlopeChangeRate);

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Update(((VerticalSegmentConstructionData)verticalSegmentConstructionData).ToCurve());
            return ((VerticalSegmentConstructionData)verticalSegmentConstructionData).IsValid();
        }

        /// <summary>
        /// Finds GradeIn for a parabola with the stored SlopeChangeRate and VerticalCurveKind that
        /// spans HorizontalLength and rises from StartHeight to EndHeight. Neither value is set
        /// here. GradeOut is filled by the rebuild.
        /// </summary>
        private static bool ModifyParabolaByParameterAndEndHeight(object verticalSegmentConstructionData)
        {
            // GradeIn is the mean grade plus L/(2·sign·rate). With a rise of 0, L 100 and rate
            // 2500, a Crest (sign +1) gives 0 + 100/5000 = 0.02 and a Sag gives -0.02. A zero
            // length or rate makes the division infinite or NaN.
            double delta = ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndHeight - ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartHeight;

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn = delta /
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength +
                    ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength / (2 *
                    ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GetDirectionSign() *
                    ((VerticalSegmentConstructionData)verticalSegmentConstructionData).SlopeChangeRate);

            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Update(((VerticalSegmentConstructionData)verticalSegmentConstructionData).ToCurve());
            return ((VerticalSegmentConstructionData)verticalSegmentConstructionData).IsValid();
        }

        /// <summary>
        /// Length comes from the chainages, then the line is solved from length and grade.
        /// </summary>
        private static bool ModifyStraightByEndChainageAndGrade(object verticalSegmentConstructionData)
        {
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength =
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndChainage -
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartChainage;
            return ModifyStraightByLengthAndGrade(verticalSegmentConstructionData);
        }

        /// <summary>
        /// Length comes from the chainages, then the grade comes from the end height.
        /// </summary>
        private static bool ModifyStraightByEndChainageAndHeight(object verticalSegmentConstructionData)
        {
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength =
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndChainage -
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartChainage;
            return ModifyStraightByLengthAndEndHeight(verticalSegmentConstructionData);
        }

        /// <summary>
        /// The grade is rise over run: heights 100 and 101 over length 50 give 0.02. GradeOut is
        /// never set for a line.
        /// </summary>
        private static bool ModifyStraightByLengthAndEndHeight(object verticalSegmentConstructionData)
        {
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn = (((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndHeight - ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartHeight) /
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength;
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Update(((VerticalSegmentConstructionData)verticalSegmentConstructionData).ToCurve());
            return ((VerticalSegmentConstructionData)verticalSegmentConstructionData).IsValid();
        }

        /// <summary>
        /// End height follows the grade. Length 50, grade 0.02 and start height 100 give 101.
        /// EndChainage is filled in by Update.
        /// </summary>
        private static bool ModifyStraightByLengthAndGrade(object verticalSegmentConstructionData)
        {
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).EndHeight = ((VerticalSegmentConstructionData)verticalSegmentConstructionData).HorizontalLength * ((VerticalSegmentConstructionData)verticalSegmentConstructionData).GradeIn +
                ((VerticalSegmentConstructionData)verticalSegmentConstructionData).StartHeight;
            ((VerticalSegmentConstructionData)verticalSegmentConstructionData).Update(((VerticalSegmentConstructionData)verticalSegmentConstructionData).ToCurve());
            return ((VerticalSegmentConstructionData)verticalSegmentConstructionData).IsValid();
        }

        /// <summary>
        /// Initializes a new instance of the VerticalSegmentConstructionData class.
        /// </summary>
        public VerticalSegmentConstructionData()
        {
            // A new instance has every value NaN and both kinds Undefined. IsValid is false and
            // ToCurve returns null until the kind is set.
            this.Reset();
        }

        /// <summary>
        /// Gets or sets the end chainage.
        /// </summary>
        public double EndChainage
        {
            get
            {
                return this.endChainage;
            }
            set
            {
                this.endChainage = value;
            }
        }

        /// <summary>
        /// Gets or sets the end height.
        /// </summary>
        public double EndHeight
        {
            get
            {
                return this.endHeight;
            }
            set
            {
                this.endHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the grade in.
        /// </summary>
        public double GradeIn
        {
            get
            {
                return this.gradeIn;
            }
            set
            {
                this.gradeIn = value;
            }
        }

        /// <summary>
        /// Gets or sets the grade out.
        /// </summary>
        public double GradeOut
        {
            get
            {
                return this.gradeOut;
            }
            set
            {
                this.gradeOut = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal length.
        /// </summary>
        public double HorizontalLength
        {
            get
            {
                return this.horizontalLength;
            }
            set
            {
                this.horizontalLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the curvature parameter.
        /// </summary>
        public double CurvatureParameter
        {
            get
            {
                return this.curvatureParameter;
            }
            set
            {
                this.curvatureParameter = value;
            }
        }

        /// <summary>
        /// Gets or sets the rate of slope change (in %).
        /// </summary>
        public double SlopeChangeRate
        {
            // After Modify or Update this holds an absolute value. Whether the curve is crest or
            // sag is recorded in VerticalCurveKind.
            get
            {
                return this.slopeChangeRate;
            }
            set
            {
                this.slopeChangeRate = value;
            }
        }

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        public double Radius
        {
            // Update stores the absolute radius. ToCurve applies the sign from VerticalCurveKind.
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
            }
        }

        /// <summary>
        /// Gets or sets the start chainage.
        /// </summary>
        public double StartChainage
        {
            get
            {
                return this.startChainage;
            }
            set
            {
                this.startChainage = value;
            }
        }

        /// <summary>
        /// Gets or sets the start height.
        /// </summary>
        public double StartHeight
        {
            get
            {
                return this.startHeight;
            }
            set
            {
                this.startHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the kind of the vertical alignment segment.
        /// </summary>
        public VerticalAlignmentSegmentKind VerticalAlignmentSegmentKind
        {
            get
            {
                return this.verticalAlignmentSegmentKind;
            }
            set
            {
                this.verticalAlignmentSegmentKind = value;
            }
        }

        /// <summary>
        /// Gets or sets the kind of the vertical curve.
        /// </summary>
        public VerticalCurveKind VerticalCurveKind
        {
            get
            {
                return this.verticalCurveKind;
            }
            set
            {
                this.verticalCurveKind = value;
            }
        }

        /// <summary>
        /// Creates data from vertical curve.
        /// </summary>
        /// <param name="verticalCurveSegment">Source vertical curve.</param>
        /// <returns>Data.</returns>
        public static VerticalSegmentConstructionData FromCurve(IVerticalCurveSegment verticalCurveSegment)
        {
            // A null segment gives default data with kind Undefined, not null.
            VerticalSegmentConstructionData data = new VerticalSegmentConstructionData();
            if (verticalCurveSegment == null)
            {
                return data;
            }
            data.Update(verticalCurveSegment);
            return data;
        }

        /// <summary>
        /// Creates vertical curve from data.
        /// </summary>
        /// <param name="verticalSegmentConstructionData">Source data.</param>
        /// <returns>Vertical curve.</returns>
        public static IVerticalCurveSegment ToCurve(VerticalSegmentConstructionData verticalSegmentConstructionData)
        {
            // Passing null throws NullReferenceException, since the instance method is called
            // directly.
            return verticalSegmentConstructionData.ToCurve();
        }

        /// <summary>
        /// Checks whether the data is valid to construct a vertical curve.
        /// </summary>
        /// <returns><c>true</c> if valid; otherwise <c>false</c>.</returns>
        public bool IsValid()
        {
            // Checks only for NaN in the fields the segment kind needs. Infinite values pass.
            VerticalAlignmentSegmentKind kind = this.VerticalAlignmentSegmentKind;
            switch (kind)
            {
                // A line needs both ends. Its grades are not checked.
                case VerticalAlignmentSegmentKind.Straight:
                    if (double.IsNaN(this.StartChainage))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.StartHeight))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.EndChainage))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.EndHeight))
                    {
                        return false;
                    }
                    break;
                // A curve needs its start, both grades, radius and length. End chainage and end
                // height are not checked.
                case VerticalAlignmentSegmentKind.Curve:
                    if (double.IsNaN(this.StartHeight))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.StartChainage))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.GradeIn))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.GradeOut))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.Radius))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.HorizontalLength))
                    {
                        return false;
                    }
                    break;
                case VerticalAlignmentSegmentKind.Parabola:
                    if (double.IsNaN(this.StartHeight))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.StartChainage))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.GradeIn))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.GradeOut))
                    {
                        return false;
                    }
                    if (double.IsNaN(this.HorizontalLength))
                    {
                        return false;
                    }
                    // Either form of the parameter is enough, since Update derives one from the
                    // other.
                    if (double.IsNaN(this.SlopeChangeRate) && double.IsNaN(this.CurvatureParameter))
                    {
                        return false;
                    }
                    break;
                // Undefined or any other kind is never valid.
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the data.
        /// </summary>
        public void Reset()
        {
            // NaN is the marker for not set that IsValid and the private Update rely on.
            this.CurvatureParameter = double.NaN;
            this.SlopeChangeRate = double.NaN;
            this.StartHeight = double.NaN;
            this.EndHeight = double.NaN;
            this.GradeIn = double.NaN;
            this.GradeOut = double.NaN;
            this.StartChainage = double.NaN;
            this.EndChainage = double.NaN;
            this.HorizontalLength = double.NaN;
            this.Radius = double.NaN;
            this.VerticalCurveKind = VerticalCurveKind.Undefined;
            this.VerticalAlignmentSegmentKind = VerticalAlignmentSegmentKind.Undefined;
        }

        /// <summary>
        /// Creates vertical curve.
        /// </summary>
        /// <returns>Vertical curve.</returns>
        public IVerticalCurveSegment ToCurve()
        {
            // Only the start values, length and one shape parameter go into the segment. End
            // height, end chainage and GradeOut are left for the segment to derive, so stale
            // values in those fields do not affect the result.
            int construction = 0;
            VerticalAlignmentSegmentKind kind = this.VerticalAlignmentSegmentKind;
            IVerticalCurveSegment verticalCurveSegment;
            switch (kind)
            {
                case VerticalAlignmentSegmentKind.Straight:
                    // A straight carries no shape parameter, and GradeOut is ignored here.
                    verticalCurveSegment = new VerticalLineSegment
                    {
                        HorizontalLength = this.HorizontalLength,
                        StartHeight = this.StartHeight,
                        StartDistanceAlong = this.StartChainage,
                        StartGradient = this.GradeIn
                    };
                    break;
                case VerticalAlignmentSegmentKind.Curve:
                    {
                        construction = this.GetDirectionSign();
                        VerticalArcSegment verticalArcSegment = new VerticalArcSegment();
                        verticalArcSegment.HorizontalLength = this.HorizontalLength;
                        verticalArcSegment.StartHeight = this.StartHeight;
                        verticalArcSegment.StartDistanceAlong = this.StartChainage;
                        verticalArcSegment.StartGradient = this.GradeIn;
                        // Crest gives a negative radius and Sag a positive one.
                        verticalArcSegment.Radius = construction * this.Radius;
                        verticalCurveSegment = verticalArcSegment;
                        break;
                    }
                case VerticalAlignmentSegmentKind.Parabola:
                    {
                        construction = this.GetDirectionSign();
                        VerticalParabolicArcSegment verticalParabolicArcSegment = new VerticalParabolicArcSegment();
                        verticalParabolicArcSegment.HorizontalLength = this.HorizontalLength;
                        verticalParabolicArcSegment.StartHeight = this.StartHeight;
                        verticalParabolicArcSegment.StartDistanceAlong = this.StartChainage;
                        verticalParabolicArcSegment.StartGradient = this.GradeIn;
                        // Crest gives a positive K and Sag a negative one, the reverse of the
                        // curve case.
                        verticalParabolicArcSegment.K = construction * this.SlopeChangeRate;
                        verticalCurveSegment = verticalParabolicArcSegment;
                        break;
                    }
                default:
                    // Undefined kind builds nothing, which Update then treats as an undefined
                    // segment.
                    verticalCurveSegment = null;
                    break;
            }
            return verticalCurveSegment;
        }

        /// <summary>
        /// Creates vertical curve.
        /// </summary>
        /// <param name="startPoint">Start point.</param>
        /// <param name="startGradient">Start gradient.</param>
        /// <returns>Vertical curve.</returns>
        public IVerticalCurveSegment ToCurve(IPoint3 startPoint, double startGradient)
        {
            // Moves the start to the given point and grade, keeping length and grades fixed. It
            // then builds the segment. NaN coordinates or a NaN gradient leave the stored values
            // in place.
            this.Update(startPoint, startGradient);
            return this.ToCurve();
        }

        /// <summary>
        /// Updates the data.
        /// </summary>
        /// <param name="curve">Curve.</param>
        public void Update(IVerticalCurveSegment curve)
        {
            // The kind is overwritten even when the method returns early. An unrecognized segment
            // therefore leaves the data marked Undefined, with its other fields stale.
            this.VerticalAlignmentSegmentKind = VerticalAlignmentSegmentBuilder.GetSegmentKind(curve);
            if (this.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Undefined)
            {
                return;
            }
            this.StartChainage = curve.StartDistanceAlong;
            this.HorizontalLength = curve.HorizontalLength;
            // End chainage is always derived here, which is how the solvers that set only the
            // length get it.
            this.EndChainage = this.StartChainage + this.HorizontalLength;
            this.GradeIn = curve.StartGradient;
            this.StartHeight = curve.StartHeight;
            this.VerticalCurveKind = VerticalAlignmentSegmentBuilder.GetVerticalCurveKind(curve);
            // A line's end height is linear. GradeOut is not touched for a line.
            if (curve is IVerticalLineSegment)
            {
                this.EndHeight = this.HorizontalLength * this.GradeIn + this.StartHeight;
            }
            // For an arc, end height and GradeOut come from the arc that ShapeBuilder builds. If
            // it returns null, both keep their previous values.
            IVerticalArcSegment verticalArcSegment = curve as IVerticalArcSegment;
            if (verticalArcSegment != null)
            {
                this.Radius = System.Math.Abs(verticalArcSegment.Radius);
                ICurve curve3 = (ICurve)ShapeBuilder.CreateArcCurve(verticalArcSegment, this.GradeIn);
                if (curve3 != null)
                {
                    this.EndHeight = curve3.GetEndPoint().GetY();
                    Vector3D vector3D2 = curve3.GetTangentOut();
                    // The out-grade is the tangent's rise over run. A vertical tangent with X of 0
                    // gives infinity or NaN.
                    this.GradeOut = vector3D2.Y / vector3D2.X;
                }
            }
            IVerticalParabolicArcSegment verticalParabolicArcSegment = curve as IVerticalParabolicArcSegment;
            if (verticalParabolicArcSegment != null)
            {
                // The sign of K is dropped here and kept only through VerticalCurveKind. For
                // example, K -2500 stores 2500 and a curvature parameter of 25.
                this.SlopeChangeRate = System.Math.Abs(verticalParabolicArcSegment.K);
                this.CurvatureParameter = this.SlopeChangeRate / 100;
                ICurve curve2 = (ICurve)ShapeBuilder.Create(verticalParabolicArcSegment, this.GradeIn);
                if (curve2 != null)
                {
                    IPoint3 endPoint = curve2.GetEndPoint();
                    this.EndHeight = endPoint.GetY();
                    Vector3D vector3D = curve2.GetTangentOut();
                    this.GradeOut = vector3D.Y / vector3D.X;
                }
            }
        }

        /// <summary>
        /// Maps the curve kind to the sign used for the stored radius or K. Curve: Sag gives +1,
        /// anything else gives -1. Parabola: Sag gives -1, anything else gives +1. Other segment
        /// kinds give +1.
        /// </summary>
        private int GetDirectionSign()
        {
            VerticalAlignmentSegmentKind verticalAlignmentSegmentKind = this.VerticalAlignmentSegmentKind;
            if (verticalAlignmentSegmentKind != VerticalAlignmentSegmentKind.Curve)
            {
                if (verticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Parabola)
                {
                    if (this.VerticalCurveKind == VerticalCurveKind.Sag)
                    {
                        return -1;
                    }
                    return 1;
                }
            }
            else if (this.VerticalCurveKind != VerticalCurveKind.Sag)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Takes a new start chainage, height and grade where they are not NaN. It then re-solves
        /// for the current kind with length and grades held fixed, so the segment moves and the end
        /// values follow.
        /// </summary>
        private void Update(IPoint2 startPoint, double startGradient)
        {
            if (!double.IsNaN(startPoint.GetX()))
            {
                this.StartChainage = startPoint.GetX();
            }
            if (!double.IsNaN(startPoint.GetY()))
            {
                this.StartHeight = startPoint.GetY();
            }
            if (!double.IsNaN(startGradient))
            {
                this.GradeIn = startGradient;
            }

            // The solver's result is ignored. For a curve whose grades are equal the solver
            // returns before writing, so the end values stay as they were. An Undefined kind skips
            // solving.
            VerticalAlignmentSegmentKind verticalAlignmentSegmentKind = this.VerticalAlignmentSegmentKind;
            switch (verticalAlignmentSegmentKind)
            {
                case VerticalAlignmentSegmentKind.Straight:
                    VerticalSegmentConstructionData.ModifyStraightByLengthAndGrade(this);
                    break;
                case VerticalAlignmentSegmentKind.Curve:
                    VerticalSegmentConstructionData.ModifyCurveByLengthAndGrades(this);
                    break;
                case VerticalAlignmentSegmentKind.Parabola:
                    VerticalSegmentConstructionData.ModifyParabolaByLengthAndGrades(this);
                    break;
            }
        }
    }
}
