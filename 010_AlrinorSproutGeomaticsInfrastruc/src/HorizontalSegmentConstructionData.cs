/*
 * Holds the editable parameters of one horizontal alignment segment: a straight, a circular arc,
 * or a clothoid, cubic parabola or Bloss transition. It converts them to and from geometry curves
 * and recomputes dependent values after a subset of them is edited. NaN marks an unset number and
 * NaN coordinates mark an unset point, as laid down by Reset. Update(ICurve) reads every field it
 * can from a curve and ToCurve builds a curve from the fields. The Modify* rules derive the
 * missing quantities, then chain into a final rule that checks validity, throws on degenerate
 * geometry, builds the curve and reloads all fields from it through Update(ICurve).
 */
namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    using ResourceLoader;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Mutable and not synchronised; the construction rules edit the point objects held in
    /// StartPoint, EndPoint and CenterPoint in place instead of assigning new ones.
    /// </summary>
    public sealed class HorizontalSegmentConstructionData
    {
        /// <summary>
        /// Static lookup from a pair of segment kind and construction kind to the rule that Modify
        /// runs for that pair.
        /// </summary>
        private static readonly Dictionary<Pair<HorizontalAlignmentSegmentKind, HorizontalSegmentConstructionKind>, Func<HorizontalSegmentConstructionData, bool>> ModifyProviders;
        /// <summary>
        /// Backing stores for the public properties below, one store per property; Reset assigns
        /// all sixteen through those properties.
        /// </summary>
        private IPoint3 fr;
        private double fs;
        private DimensionKind ft;
        private DirectionKind fu;
        private double fv;
        private double fw;
        private IPoint3 fx;
        private HorizontalAlignmentSegmentKind fy;
        private double fz;
        private double ga;
        private double gb;
        private double gc;
        private double gd;
        private double ge;
        private double gf;
        private IPoint3 gg;

        /// <summary>
        /// Runs the rule registered for the current HorizontalAlignmentSegmentKind together with
        /// the requested construction kind and returns its result. An unregistered pair or a null
        /// entry returns false and leaves every field as it was. A rule can also throw
        /// ArithmeticException when the edited geometry is degenerate.
        /// </summary>
        public bool Modify(HorizontalSegmentConstructionKind horizontalSegmentConstructionKind)
        {
            Func<HorizontalSegmentConstructionData, bool> modifyProvider;
            if (ModifyProviders.TryGetValue(new Pair<HorizontalAlignmentSegmentKind, HorizontalSegmentConstructionKind>(this.HorizontalAlignmentSegmentKind, horizontalSegmentConstructionKind), out modifyProvider) && (modifyProvider != null))
            {
                return modifyProvider(this);
            }

            return false;
        }

        /// <summary>
        /// Converts a polar offset to Cartesian, with the angle in radians counter-clockwise from
        /// the +X axis, the same convention Atan2 gives StartAzimuth in Update. Example: distance
        /// 10 at angle π/2 gives deltaX ≈ 0 and deltaY = 10.
        /// </summary>
        private static void CalculateDeltaXY(double distance, double angle, out double deltaX, out double deltaY)
        {
            deltaX = distance * Math.Cos(angle);
            deltaY = distance * Math.Sin(angle);
        }

        /// <summary>
        /// Turns the chainage span into a length, for example 1250 − 1200 = 50. A NaN in either
        /// chainage gives a NaN Length, which IsValid then rejects for transition kinds.
        /// </summary>
        private static bool ModifyClothoidByParameterAndEndChainage(object horizontalSegmentConstructionData)
        {
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Length = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndChainage - ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartChainage;
            return ModifyClothoidByParameterAndLength(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Applies the clothoid relation A² = R·L to find the radius. Example: Parameter 100 and
        /// Length 50 give Radius 10000 / 50 = 200.
        /// </summary>
        private static bool ModifyClothoidByParameterAndLength(object horizontalSegmentConstructionData)
        {
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Radius = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Parameter * ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Parameter / ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Length;
            return ModifyTransitionCurveByRadiusAndLength(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Same relation solved for length: Parameter 100 and Radius 200 give Length 50. A Radius
        /// of 0 gives an infinite Length under floating-point division.
        /// </summary>
        private static bool ModifyClothoidByRadiusAndParameter(object horizontalSegmentConstructionData)
        {
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Length = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Parameter * ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Parameter / ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Radius;
            return ModifyTransitionCurveByRadiusAndLength(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Final step for every arc rule, reached after the centre and end point have been set. An
        /// incomplete arc returns false without changing anything.
        /// </summary>
        private static bool ModifyCurveByCentrePointAndEndCoordinates(object horizontalSegmentConstructionData)
        {
            if (!((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).IsValid())
            {
                return false;
            }

            // The arc counts as degenerate when the start or end point lies within 1e-5 of the
            // centre, which would give a zero radius.
            if (((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).IsDegenerated())
            {
                throw new ArithmeticException((string)ResourceCipher.DecryptStringAt(626));
            }

            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Update(new Arc(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartPoint, ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).CenterPoint, ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint, ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).DirectionKind == DirectionKind.Left, ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).DimensionKind));
            return true;
        }

        /// <summary>
        /// Places the centre a quarter turn from StartAzimuth (minus for Left, plus otherwise) at
        /// distance Radius. It then rotates the centre-to-start radius by DeltaAzimuth to reach the
        /// end point. Example: start (0,0), StartAzimuth 0, Right, Radius 100, DeltaAzimuth π/2
        /// gives centre (0,100), end angle π/2 + π + π/2 = 2π and end point (100,100).
        /// </summary>
        private static bool ModifyCurveByRadiusAndDeflectionAngle(object horizontalSegmentConstructionData)
        {
            int directionSign = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).GetDirectionSign();
            double deltaAzimuth = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).DeltaAzimuth;
            double deltaX;
            double deltaY;
            double centreAngle = (((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartAzimuth + (((double)directionSign) * 1.5707963267948966)).ToAngle(AngularUnit.Radians);
            CalculateDeltaXY(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Radius, centreAngle, out deltaX, out deltaY);
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).CenterPoint.SetX(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartPoint.GetX() + deltaX);
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).CenterPoint.SetY(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartPoint.GetY() + deltaY);
            // Adding π reverses the centre direction so the angle points from the centre back to
            // the start point; the signed DeltaAzimuth then turns that radius toward the end of
            // the arc.
            CalculateDeltaXY(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Radius, (centreAngle + 3.1415926535897931 + (((double)directionSign) * deltaAzimuth)).ToAngle(AngularUnit.Radians), out deltaX, out deltaY);
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint.SetX(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).CenterPoint.GetX() + deltaX);
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint.SetY(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).CenterPoint.GetY() + deltaY);
            // The centre and end point written above must be set before this call, because the
            // final rule checks them and builds the arc from them.
            return ModifyCurveByCentrePointAndEndCoordinates(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Length comes from the chainage span, then DeltaAzimuth follows as Length / Radius.
        /// </summary>
        private static bool ModifyCurveByRadiusAndEndChainage(object horizontalSegmentConstructionData)
        {
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Length = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndChainage - ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartChainage;
            return ModifyCurveRadiusAndLength(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Finds the arc centre from the chord between the start and end points and the Radius. The
        /// centre sits on the chord's perpendicular bisector at distance sqrt(R² − (c/2)²) from the
        /// midpoint. Example: start (0,0), end (100,0), Radius 100 gives c = 100, a bisector
        /// distance of 86.60, and a centre of (50, 86.60) for Right or (50, −86.60) for Left.
        /// </summary>
        private static bool ModifyCurveByRadiusAndEndCoordinates(object horizontalSegmentConstructionData)
        {
            Vector3D vectord = default(Vector3D);
            Vector3D vectord2 = default(Vector3D);
            Vector3D vectord3 = default(Vector3D);
            Point3.ToVector3(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartPoint, out vectord);
            Point3.ToVector3(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint, out vectord2);
            Vector3D.Subtract(ref vectord2, ref vectord, out vectord3);
            // The chord length is taken from the 3D difference of the two points, so any Z values
            // also feed into it.
            double num = vectord3.Length();
            double num2 = num / 2.0;
            // When Radius is shorter than half the chord, the square root is of a negative number
            // and yields NaN, so the centre coordinates become NaN.
            double num3 = Math.Sqrt((((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Radius * ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Radius) - (num2 * num2));
            // num4 and num5 are the chord direction (Ex − Sx, Ey − Sy) turned a quarter turn to
            // (Sy − Ey, Ex − Sx) and scaled to the bisector distance. Coincident end points give c
            // = 0 and NaN offsets.
            double num4 = (num3 * (((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartPoint.GetY() - ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint.GetY())) / num;
            double num5 = (num3 * (((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint.GetX() - ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartPoint.GetX())) / num;
            // vectord4 is the chord midpoint; the centre is offset from it along the
            // perpendicular.
            Vector3D vectord4 = Vector3D.Mid(vectord, vectord2);
            DirectionKind directionKind = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).DirectionKind;
            if (directionKind == DirectionKind.Left)
            {
                ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).CenterPoint.SetX(vectord4.X - num4);
                ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).CenterPoint.SetY(vectord4.Y - num5);
            }
            else if (directionKind == DirectionKind.Right)
            {
                ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).CenterPoint.SetX(vectord4.X + num4);
                ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).CenterPoint.SetY(vectord4.Y + num5);
            }
            else
            {
                // An Undefined direction leaves the centre untouched and reports failure, since
                // the side of the chord cannot be chosen.
                return false;
            }

            return ModifyCurveByCentrePointAndEndCoordinates(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Derives the swept angle in radians as arc length over radius, for example 157.08 / 100 ≈
        /// 1.5708 (a quarter turn). The centre and end point are then rebuilt from it.
        /// </summary>
        private static bool ModifyCurveRadiusAndLength(object horizontalSegmentConstructionData)
        {
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).DeltaAzimuth = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Length / ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Radius;
            return ModifyCurveByRadiusAndDeflectionAngle(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Length comes from the chainage span before the end point is placed along StartAzimuth.
        /// </summary>
        private static bool ModifyStraightByAzimuthAndEndChainage(object horizontalSegmentConstructionData)
        {
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Length = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndChainage - ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartChainage;
            return ModifyStraightByAzimuthAndLength(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Places the end point at Length along StartAzimuth from the start point. Example: start
        /// (10,20), azimuth 0 and Length 50 give end (60,20). The X offset is written to num2 and
        /// the Y offset to num.
        /// </summary>
        private static bool ModifyStraightByAzimuthAndLength(object horizontalSegmentConstructionData)
        {
            double num;
            double num2;
            CalculateDeltaXY(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Length, ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartAzimuth, out num2, out num);
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint.SetX(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartPoint.GetX() + num2);
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint.SetY(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartPoint.GetY() + num);
            return ModifyStraightByEndCoordinates(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Final step for straights: checks that both end points have XY and throws when they lie
        /// within 1e-5 of each other. Otherwise it builds the segment with the current
        /// DimensionKind and reloads every field from it.
        /// </summary>
        private static bool ModifyStraightByEndCoordinates(object horizontalSegmentConstructionData)
        {
            if (!((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).IsValid())
            {
                return false;
            }

            if (((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).IsDegenerated())
            {
                throw new ArithmeticException((string)ResourceCipher.DecryptStringAt(654));
            }

            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Update(new LineSegment(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartPoint, ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint, ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).DimensionKind));
            return true;
        }

        /// <summary>
        /// Length comes from the chainage span, then the transition is rebuilt from Radius and
        /// Length.
        /// </summary>
        private static bool ModifyTransitionCurveByRadiusAndEndChainage(object horizontalSegmentConstructionData)
        {
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Length = ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndChainage - ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartChainage;
            return ModifyTransitionCurveByRadiusAndLength(horizontalSegmentConstructionData);
        }

        /// <summary>
        /// Rebuilds a transition from its start point, StartAzimuth, radii and Length, ignoring any
        /// previous end point.
        /// </summary>
        private static bool ModifyTransitionCurveByRadiusAndLength(object horizontalSegmentConstructionData)
        {
            if (!((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).IsValid())
            {
                return false;
            }

            if (((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).IsDegenerated())
            {
                throw new ArithmeticException((string)ResourceCipher.DecryptStringAt(700));
            }

            // IsValid also accepts a set end point in place of StartAzimuth. This rule clears the
            // end point below, so the azimuth must be present to supply the start tangent.
            if (double.IsNaN(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).StartAzimuth))
            {
                return false;
            }

            // Clearing the end point makes ToCurve choose its start-point-plus-tangent branch;
            // Update(ICurve) then writes the computed end point back.
            ResetPoint(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).EndPoint);
            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Update(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).ToCurve());
            return true;
        }

        /// <summary>
        /// Rebuilds a transition that keeps its current end point, so ToCurve uses the
        /// start-and-end branch. The result is the validity check after the curve has been
        /// reloaded.
        /// </summary>
        private static bool ModifyTransitionCurveByRadiusLengthAndEndCoordinates(object horizontalSegmentConstructionData)
        {
            if (!((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).IsValid())
            {
                return false;
            }

            if (((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).IsDegenerated())
            {
                throw new ArithmeticException((string)ResourceCipher.DecryptStringAt(700));
            }

            ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).Update(((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).ToCurve());
            return ((HorizontalSegmentConstructionData)horizontalSegmentConstructionData).IsValid();
        }

        /// <summary>
        /// Gets or sets the chainage ahead of a discontinuity (the chainage that the alignment
        /// continues with); NaN for any other segment.
        /// </summary>
        public double ChainageAhead { get; set; } = double.NaN;

        /// <summary>
        /// Starts every instance in the unset state defined by Reset.
        /// </summary>
        public HorizontalSegmentConstructionData()
        {
            this.Reset();
        }

        public IPoint3 CenterPoint
        {
            get
            {
                return this.fr;
            }

            set
            {
                this.fr = value;
            }
        }

        /// <summary>
        /// Swept angle of an arc in radians, always non-negative when read from a curve. For the
        /// arc rules it is derived as Length / Radius.
        /// </summary>
        public double DeltaAzimuth
        {
            get
            {
                return this.fs;
            }

            set
            {
                this.fs = value;
            }
        }

        public DimensionKind DimensionKind
        {
            get
            {
                return this.ft;
            }

            set
            {
                this.ft = value;
            }
        }

        public DirectionKind DirectionKind
        {
            get
            {
                return this.fu;
            }

            set
            {
                this.fu = value;
            }
        }

        /// <summary>
        /// Azimuth in radians from Atan2 of the outgoing tangent; Update(ICurve) sets it only for
        /// curves that are not straight.
        /// </summary>
        public double EndAzimuth
        {
            get
            {
                return this.fv;
            }

            set
            {
                this.fv = value;
            }
        }

        public double EndChainage
        {
            get
            {
                return this.fw;
            }

            set
            {
                this.fw = value;
            }
        }

        public IPoint3 EndPoint
        {
            get
            {
                return this.fx;
            }

            set
            {
                this.fx = value;
            }
        }

        public HorizontalAlignmentSegmentKind HorizontalAlignmentSegmentKind
        {
            get
            {
                return this.fy;
            }

            set
            {
                this.fy = value;
            }
        }

        /// <summary>
        /// When read from a curve this is the length measured in the XY plane.
        /// </summary>
        public double Length
        {
            get
            {
                return this.fz;
            }

            set
            {
                this.fz = value;
            }
        }

        /// <summary>
        /// Clothoid parameter A, with A² = Radius · Length. Update(ICurve) fills it only from a
        /// clothoid that is not partial.
        /// </summary>
        public double Parameter
        {
            get
            {
                return this.ga;
            }

            set
            {
                this.ga = value;
            }
        }

        /// <summary>
        /// Single finite radius of an arc or of an In/Out transition. ToCurve applies the direction
        /// sign to it, so it is treated as a magnitude.
        /// </summary>
        public double Radius
        {
            get
            {
                return this.gb;
            }

            set
            {
                this.gb = value;
            }
        }

        /// <summary>
        /// Start and end radii, used only by the Partial transition kinds.
        /// </summary>
        public double RadiusIn
        {
            get
            {
                return this.gc;
            }

            set
            {
                this.gc = value;
            }
        }

        public double RadiusOut
        {
            get
            {
                return this.gd;
            }

            set
            {
                this.gd = value;
            }
        }

        /// <summary>
        /// Azimuth in radians, counter-clockwise from the +X axis as returned by Atan2, in the
        /// range −π to π when read from a curve.
        /// </summary>
        public double StartAzimuth
        {
            get
            {
                return this.ge;
            }

            set
            {
                this.ge = value;
            }
        }

        public double StartChainage
        {
            get
            {
                return this.gf;
            }

            set
            {
                this.gf = value;
            }
        }

        public IPoint3 StartPoint
        {
            get
            {
                return this.gg;
            }

            set
            {
                this.gg = value;
            }
        }

        /// <summary>
        /// A null curve yields an instance still in its Reset state.
        /// </summary>
        public static HorizontalSegmentConstructionData FromCurve(ICurve curve)
        {
            HorizontalSegmentConstructionData data = new HorizontalSegmentConstructionData();
            if (curve != null)
            {
                data.Update(curve);
            }

            return data;
        }

        /// <summary>
        /// Static form of ToCurve, usable as a delegate; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static ICurve ToCurve(HorizontalSegmentConstructionData horizontalSegmentConstructionData)
        {
            return horizontalSegmentConstructionData.ToCurve();
        }

        /// <summary>
        /// Reports whether enough fields are set for ToCurve to build the current kind. Straights
        /// need XY on both ends. Arcs also need a centre and a defined direction. Transitions need
        /// a start point, either an end point or StartAzimuth, a direction, and Length. In/Out
        /// transitions also need Radius, and Partial transitions need both RadiusIn and RadiusOut.
        /// Undefined and any other kind are invalid.
        /// </summary>
        public bool IsValid()
        {
            switch (this.HorizontalAlignmentSegmentKind)
            {
                case HorizontalAlignmentSegmentKind.Straight:
                    if (!ShapeUtils.HasXY(this.StartPoint))
                    {
                        return false;
                    }
                    return ShapeUtils.HasXY(this.EndPoint);

                case HorizontalAlignmentSegmentKind.Curve:
                    if (!ShapeUtils.HasXY(this.StartPoint) || !ShapeUtils.HasXY(this.EndPoint) || !ShapeUtils.HasXY(this.CenterPoint))
                    {
                        return false;
                    }
                    return this.DirectionKind != DirectionKind.Undefined;

                case HorizontalAlignmentSegmentKind.ClothoidIn:
                case HorizontalAlignmentSegmentKind.ClothoidOut:
                case HorizontalAlignmentSegmentKind.CubicParabolaIn:
                case HorizontalAlignmentSegmentKind.CubicParabolaOut:
                case HorizontalAlignmentSegmentKind.BlossIn:
                case HorizontalAlignmentSegmentKind.BlossOut:
                    if (!ShapeUtils.HasXY(this.StartPoint))
                    {
                        return false;
                    }
                    // A transition can be built either toward a known end point or from a start
                    // tangent, so it only fails when both are absent.
                    if (!ShapeUtils.HasXY(this.EndPoint) && double.IsNaN(this.StartAzimuth))
                    {
                        return false;
                    }
                    if (this.DirectionKind == DirectionKind.Undefined)
                    {
                        return false;
                    }
                    if (double.IsNaN(this.Radius))
                    {
                        return false;
                    }
                    return !double.IsNaN(this.Length);

                case HorizontalAlignmentSegmentKind.ClothoidPartial:
                case HorizontalAlignmentSegmentKind.CubicParabolaPartial:
                case HorizontalAlignmentSegmentKind.BlossPartial:
                    if (!ShapeUtils.HasXY(this.StartPoint))
                    {
                        return false;
                    }
                    if (!ShapeUtils.HasXY(this.EndPoint) && double.IsNaN(this.StartAzimuth))
                    {
                        return false;
                    }
                    if (this.DirectionKind == DirectionKind.Undefined)
                    {
                        return false;
                    }
                    if (double.IsNaN(this.RadiusIn) || double.IsNaN(this.RadiusOut))
                    {
                        return false;
                    }
                    return !double.IsNaN(this.Length);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns every field to unset: kind and direction Undefined, dimension XY, all numbers
        /// NaN, and three new NaN points. Fresh point instances are assigned, so points previously
        /// read from these properties are not changed by later edits. ChainageAhead is not touched.
        /// </summary>
        public void Reset()
        {
            this.HorizontalAlignmentSegmentKind = HorizontalAlignmentSegmentKind.Undefined;
            this.DimensionKind = DimensionKind.XY;
            this.StartPoint = new Point3(double.NaN, double.NaN, double.NaN, DimensionKind.XYZ);
            this.StartChainage = double.NaN;
            this.StartAzimuth = double.NaN;
            this.EndPoint = new Point3(double.NaN, double.NaN, double.NaN, DimensionKind.XYZ);
            this.EndChainage = double.NaN;
            this.EndAzimuth = double.NaN;
            this.CenterPoint = new Point3(double.NaN, double.NaN, double.NaN, DimensionKind.XYZ);
            this.DirectionKind = DirectionKind.Undefined;
            this.DeltaAzimuth = double.NaN;
            this.Length = double.NaN;
            this.Radius = double.NaN;
            this.RadiusIn = double.NaN;
            this.RadiusOut = double.NaN;
            this.Parameter = double.NaN;
        }

        /// <summary>
        /// Builds the geometry for the current kind, or returns null for Undefined. The direction
        /// sign is applied to the radii, with Left giving negative values. In kinds run from an
        /// infinite radius to the signed Radius, Out kinds run from the signed Radius to infinity,
        /// and Partial kinds use RadiusIn and RadiusOut. When the end point has no XY, transitions
        /// are built from the unit tangent of StartAzimuth instead.
        /// </summary>
        public ICurve ToCurve()
        {
            int directionSign = this.GetDirectionSign();
            switch (this.HorizontalAlignmentSegmentKind)
            {
                case HorizontalAlignmentSegmentKind.Straight:
                    // Straights are always built with the XY dimension here, regardless of
                    // DimensionKind.
                    return new LineSegment(this.StartPoint, this.EndPoint, DimensionKind.XY);

                case HorizontalAlignmentSegmentKind.Curve:
                    return new Arc(this.StartPoint, this.CenterPoint, this.EndPoint, this.DirectionKind == DirectionKind.Left, this.DimensionKind);

                case HorizontalAlignmentSegmentKind.ClothoidIn:
                    if (ShapeUtils.HasXY(this.EndPoint))
                    {
                        return new Clothoid(Vector3D.UnitZ, this.StartPoint, this.EndPoint, double.PositiveInfinity, directionSign * this.Radius, this.Length, this.DimensionKind);
                    }
                    return new Clothoid(Vector3D.UnitZ, this.StartPoint, this.GetTangetIn(), double.PositiveInfinity, directionSign * this.Radius, this.Length, this.DimensionKind);

                case HorizontalAlignmentSegmentKind.ClothoidOut:
                    if (ShapeUtils.HasXY(this.EndPoint))
                    {
                        return new Clothoid(Vector3D.UnitZ, this.StartPoint, this.EndPoint, directionSign * this.Radius, double.PositiveInfinity, this.Length, this.DimensionKind);
                    }
                    return new Clothoid(Vector3D.UnitZ, this.StartPoint, this.GetTangetIn(), directionSign * this.Radius, double.PositiveInfinity, this.Length, this.DimensionKind);

                case HorizontalAlignmentSegmentKind.ClothoidPartial:
                    if (ShapeUtils.HasXY(this.EndPoint))
                    {
                        return new Clothoid(Vector3D.UnitZ, this.StartPoint, this.EndPoint, directionSign * this.RadiusIn, directionSign * this.RadiusOut, this.Length, this.DimensionKind);
                    }
                    return new Clothoid(Vector3D.UnitZ, this.StartPoint, this.GetTangetIn(), directionSign * this.RadiusIn, directionSign * this.RadiusOut, this.Length, this.DimensionKind);

                case HorizontalAlignmentSegmentKind.CubicParabolaIn:
                    if (ShapeUtils.HasXY(this.EndPoint))
                    {
                        return new CubicParabola(Vector3D.UnitZ, this.StartPoint, this.EndPoint, double.PositiveInfinity, directionSign * this.Radius, this.Length, this.DimensionKind);
                    }
                    return new CubicParabola(Vector3D.UnitZ, this.StartPoint, this.GetTangetIn(), double.PositiveInfinity, directionSign * this.Radius, this.Length, this.DimensionKind);

                case HorizontalAlignmentSegmentKind.CubicParabolaOut:
                    if (ShapeUtils.HasXY(this.EndPoint))
                    {
                        return new CubicParabola(Vector3D.UnitZ, this.StartPoint, this.EndPoint, directionSign * this.Radius, double.PositiveInfinity, this.Length, this.DimensionKind);
                    }
                    return new CubicParabola(Vector3D.UnitZ, this.StartPoint, this.GetTangetIn(), directionSign * this.Radius, double.PositiveInfinity, this.Length, this.DimensionKind);

                case HorizontalAlignmentSegmentKind.CubicParabolaPartial:
                    if (ShapeUtils.HasXY(this.EndPoint))
                    {
                        return new CubicParabola(Vector3D.UnitZ, this.StartPoint, this.EndPoint, directionSign * this.RadiusIn, directionSign * this.RadiusOut, this.Length, this.DimensionKind);
                    }
                    return new CubicParabola(Vector3D.UnitZ, this.StartPoint, this.GetTangetIn(), directionSign * this.RadiusIn, directionSign * this.RadiusOut, this.Length, this.DimensionKind);

                case HorizontalAlignmentSegmentKind.BlossIn:
                    if (ShapeUtils.HasXY(this.EndPoint))
                    {
                        return new Bloss(Vector3D.UnitZ, this.StartPoint, this.EndPoint, double.PositiveInfinity, directionSign * this.Radius, this.Length, this.DimensionKind);
                    }
                    return new Bloss(Vector3D.UnitZ, this.StartPoint, this.GetTangetIn(), double.PositiveInfinity, directionSign * this.Radius, this.Length, this.DimensionKind);

                case HorizontalAlignmentSegmentKind.BlossOut:
                    if (ShapeUtils.HasXY(this.EndPoint))
                    {
                        return new Bloss(Vector3D.UnitZ, this.StartPoint, this.EndPoint, directionSign * this.Radius, double.PositiveInfinity, this.Length, this.DimensionKind);
                    }
                    return new Bloss(Vector3D.UnitZ, this.StartPoint, this.GetTangetIn(), directionSign * this.Radius, double.PositiveInfinity, this.Length, this.DimensionKind);

                case HorizontalAlignmentSegmentKind.BlossPartial:
                    if (ShapeUtils.HasXY(this.EndPoint))
                    {
                        return new Bloss(Vector3D.UnitZ, this.StartPoint, this.EndPoint, directionSign * this.RadiusIn, directionSign * this.RadiusOut, this.Length, this.DimensionKind);
                    }
                    return new Bloss(Vector3D.UnitZ, this.StartPoint, this.GetTangetIn(), directionSign * this.RadiusIn, directionSign * this.RadiusOut, this.Length, this.DimensionKind);
            }
            return null;
        }

        /// <summary>
        /// Moves the segment to a new start and start azimuth, re-derives the dependent values,
        /// then builds the curve. This mutates the instance.
        /// </summary>
        public ICurve ToCurve(IPoint3 startPoint, double startAzimuth)
        {
            this.Update(startPoint, startAzimuth);
            return this.ToCurve();
        }

        /// <summary>
        /// Loads the fields from an existing curve. An Undefined kind returns right after setting
        /// the kind, leaving the other fields as they were. Fields the curve does not supply, such
        /// as Radius for a straight, also keep their earlier values.
        /// </summary>
        public void Update(ICurve curve)
        {
            this.HorizontalAlignmentSegmentKind = HorizontalAlignmentSegmentBuilder.GetSegmentKind(curve);
            if (this.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Undefined)
            {
                return;
            }

            this.DimensionKind = curve.GetDimension();
            this.StartPoint = (IPoint3)curve.GetStartPoint();
            this.EndPoint = (IPoint3)curve.GetEndPoint();
            this.Length = curve.GetLength(DimensionKind.XY);
            Arc arc = curve as Arc;
            if (arc != null)
            {
                this.Radius = arc.Radius;
                this.CenterPoint = (IPoint3)arc.Center;
            }

            TransitionCurve curve2 = curve as TransitionCurve;
            if (curve2 != null)
            {
                double radiusIn = curve2.RadiusIn;
                double radiusOut = curve2.RadiusOut;
                // One finite end means an In or Out transition. Example: RadiusIn = ∞ and
                // RadiusOut = 250 skip the first branch and set Radius = 250. Two usable radii
                // fill RadiusIn and RadiusOut instead, and Radius is left unchanged.
                if (!double.IsNaN(radiusIn) && (double.IsNaN(radiusOut) || double.IsInfinity(radiusOut)))
                {
                    this.Radius = radiusIn;
                }
                else if (!double.IsNaN(radiusOut) && (double.IsNaN(radiusIn) || double.IsInfinity(radiusIn)))
                {
                    this.Radius = radiusOut;
                }
                else
                {
                    this.RadiusIn = radiusIn;
                    this.RadiusOut = radiusOut;
                }

                Clothoid clothoid = curve2 as Clothoid;
                if ((clothoid != null) && !clothoid.IsPartial)
                {
                    this.Parameter = clothoid.Flatness;
                }
            }

            // The incoming tangent is normalised and turned into an azimuth with Atan2, giving
            // radians in the range −π to π.
            Vector3D vectord = curve.GetTangentIn();
            vectord = Vector3D.Normalize(vectord);
            this.StartAzimuth = Math.Atan2(vectord.Y, vectord.X);
            if (!ShapeUtils.IsStraight(curve))
            {
                vectord = Vector3D.Normalize(curve.GetTangentOut());
                this.EndAzimuth = Math.Atan2(vectord.Y, vectord.X);
                if (arc != null)
                {
                    // The absolute relative difference of the two azimuths gives the arc's swept
                    // angle.
                    this.DeltaAzimuth = Math.Abs(Angle.RelativeDifference(this.StartAzimuth, this.EndAzimuth));
                }
            }

            // The direction is set last, after the geometry, and comes from the builder's
            // classification of the curve.
            this.DirectionKind = HorizontalAlignmentSegmentBuilder.GetDirectionKind(curve);
        }

        /// <summary>
        /// Sets all three coordinates to NaN on the existing object, so every holder of that same
        /// point instance sees it become unset.
        /// </summary>
        private static void ResetPoint(object point3)
        {
            ((IPoint3)point3).SetX(double.NaN);
            ((IPoint3)point3).SetY(double.NaN);
            ((IPoint3)point3).SetZ(double.NaN);
        }

        /// <summary>
        /// Maps Left to −1; Right and Undefined both give +1.
        /// </summary>
        private int GetDirectionSign()
        {
            if (this.DirectionKind == DirectionKind.Left)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Unit horizontal tangent for StartAzimuth with a Z of zero; it is passed to the
        /// transition constructors when no end point is set.
        /// </summary>
        private Vector3D GetTangetIn()
        {
            return new Vector3D(Math.Cos(this.StartAzimuth), Math.Sin(this.StartAzimuth), 0.0);
        }

        /// <summary>
        /// Unit horizontal tangent for EndAzimuth with a Z of zero.
        /// </summary>
        private Vector3D GetTangetOut()
        {
            return new Vector3D(Math.Cos(this.EndAzimuth), Math.Sin(this.EndAzimuth), 0.0);
        }

        /// <summary>
        /// Detects geometry that cannot form the kind. Straights are degenerate when the two ends
        /// lie within 1e-5 of each other, and arcs when either end lies within 1e-5 of the centre.
        /// Partial transitions are degenerate when both radii are finite and almost equal, which
        /// leaves no change of curvature. Every other kind reports false.
        /// </summary>
        private bool IsDegenerated()
        {
            switch (this.HorizontalAlignmentSegmentKind)
            {
                case HorizontalAlignmentSegmentKind.Straight:
                    return Point3.AlmostEqual(this.StartPoint, this.EndPoint, 1E-05);

                case HorizontalAlignmentSegmentKind.Curve:
                    if (Point3.AlmostEqual(this.StartPoint, this.CenterPoint, 1E-05))
                    {
                        return true;
                    }
                    return Point3.AlmostEqual(this.CenterPoint, this.EndPoint, 1E-05);

                case HorizontalAlignmentSegmentKind.ClothoidPartial:
                case HorizontalAlignmentSegmentKind.CubicParabolaPartial:
                case HorizontalAlignmentSegmentKind.BlossPartial:
                    // A NaN or infinite radius is not compared, so such partial transitions never
                    // count as degenerate here.
                    if (double.IsNaN(this.RadiusIn) || double.IsInfinity(this.RadiusIn) || double.IsNaN(this.RadiusOut) || double.IsInfinity(this.RadiusOut))
                    {
                        return false;
                    }
                    return MathPrecision.AlmostEqual(this.RadiusIn, this.RadiusOut);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Copies X and Y only when the argument has them, so a NaN coordinate keeps the existing
        /// value. Z is always copied, NaN included. A NaN azimuth likewise keeps the current
        /// StartAzimuth.
        /// </summary>
        private void Update(IPoint3 startPoint, double startAzimuth)
        {
            if (!double.IsNaN(startPoint.GetX()))
            {
                this.StartPoint.SetX(startPoint.GetX());
            }

            if (!double.IsNaN(startPoint.GetY()))
            {
                this.StartPoint.SetY(startPoint.GetY());
            }

            this.StartPoint.SetZ(startPoint.GetZ());
            if (!double.IsNaN(startAzimuth))
            {
                this.StartAzimuth = startAzimuth;
            }

            // Recomputes the dependent geometry for the kind. The rules' return values are
            // discarded, so an invalid state stays as it is silently, while the
            // degenerate-geometry exceptions still propagate. An Undefined kind recomputes
            // nothing.
            switch (this.HorizontalAlignmentSegmentKind)
            {
                case HorizontalAlignmentSegmentKind.Straight:
                    // Moves the end point to Length along the new StartAzimuth from the new start.
                    ModifyStraightByAzimuthAndLength(this);
                    return;

                case HorizontalAlignmentSegmentKind.Curve:
                    // Re-derives DeltaAzimuth from Length and Radius, then moves the centre and
                    // end point.
                    ModifyCurveRadiusAndLength(this);
                    return;

                case HorizontalAlignmentSegmentKind.ClothoidIn:
                case HorizontalAlignmentSegmentKind.ClothoidOut:
                case HorizontalAlignmentSegmentKind.ClothoidPartial:
                case HorizontalAlignmentSegmentKind.CubicParabolaIn:
                case HorizontalAlignmentSegmentKind.CubicParabolaOut:
                case HorizontalAlignmentSegmentKind.CubicParabolaPartial:
                case HorizontalAlignmentSegmentKind.BlossIn:
                case HorizontalAlignmentSegmentKind.BlossOut:
                case HorizontalAlignmentSegmentKind.BlossPartial:
                    // Clears the end point and rebuilds the transition from the new start,
                    // azimuth, radii and Length.
                    ModifyTransitionCurveByRadiusAndLength(this);
                    return;
            }
        }
    }
}
