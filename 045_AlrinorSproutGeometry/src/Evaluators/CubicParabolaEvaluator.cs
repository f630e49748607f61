/*
 * Samples a cubic parabola y = m·x³ by arc length and solves for its parameters from given radii
 * and lengths. Positions along the shape become arc lengths from the parabola's origin: offset by
 * P0 for entry curves, or counted back from Length0 for exit curves. Each arc length is turned
 * into x by inverting a numerical arc-length integral, and the instance evaluators then place the
 * point through dat.ShiftAndTransform. The constructor binds one evaluator to the evaluate
 * delegate used by the public Evaluate overloads, and the stored Start and End points bound the
 * sampled sequences. The TryCalculate methods iterate m and x until the arc length matches a
 * requested length within an accuracy.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using MathNet.Numerics;
using MathNet.Numerics.Integration;

namespace Alrinor.Sprout.Geometry.Evaluators
{
    public sealed partial class CubicParabolaEvaluator : IShapeEvaluator
    {
        #region Fields

        private readonly CubicParabola.CubicParabolaData dat;
        private readonly IPoint3 end;
        private readonly EvaluateAt evaluate;
        private readonly IPoint3 start;
        /// <summary>
        /// Sampling step along the length; it defaults to a 90th of the length, giving 91 points
        /// from PointCount.
        /// </summary>
        private double smoothness;

        #endregion

        #region Constructors

        public CubicParabolaEvaluator([NotNull] CubicParabola cubicParabola)
        {
            if (cubicParabola == null)
            {
                throw new ArgumentNullException("cubicParabola");
            }

            start = cubicParabola.Start;
            end = cubicParabola.End;
            
            dat = cubicParabola.Parameters;
            smoothness = dat.Length / 90;

            // Exit shapes get EvaluateExit and all others get EvaluateEntry.
            evaluate = dat.IsClockwise
                       ? (dat.IsExit ? new EvaluateAt(EvaluateExit) : EvaluateEntry)
                       : (dat.IsExit ? new EvaluateAt(EvaluateExit) : EvaluateEntry);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Counts whole steps plus one; length 100 with step 3 gives Round(33.3) + 1 = 34.
        /// </summary>
        public int PointCount => (int)System.Math.Round(dat.Length / Smoothness) + 1;
        public double Smoothness
        {
            get
            {
                return smoothness;
            }
            set
            {
                // A zero or negative step would keep the sampling loops below from ever reaching
                // the end.
                if (value <= 0)
                {
                    throw new ArgumentException(Messages.GeometryInvalidValue, nameof(value));
                }

                smoothness = value;
            }
        }

        #endregion

        #region Methods

        #region Public

        public void Evaluate(double parameter, out Vector3D point)
        {
            evaluate(parameter, out point);
        }

        public IEnumerable<IPoint3> Evaluate()
        {
            yield return start;

            // Stopping a thousandth of a step short of the length avoids a near-duplicate of the
            // end point. This local end hides the field, so the final point is read through
            // this.end.
            double end = dat.Length - smoothness * 1e-3;
            for (var position = smoothness; position < end; position += smoothness)
            {
                Vector3D point;
                evaluate(position, out point);
                yield return new Point3(point, DimensionKind.XYZ);
            }

            yield return this.end;
        }

        public void Evaluate(ICollection<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }

            //calculate regular points
            points.Add(start);
            // Same cut-off and field hiding as the iterator above, but the points are appended at
            // once to the caller's collection.
            double end = dat.Length - smoothness * 1e-3;
            for (var position = smoothness; position < end; position += smoothness)
            {
                Vector3D point;
                evaluate(position, out point);
                points.Add(new Point3(point, DimensionKind.XYZ));
            }

            points.Add(this.end);
        }

        #endregion

        #region Static

        /// <summary>
        /// Tangent angle of y = m·x³ at x, from the slope 3·m·x²; the sign is dropped here and
        /// restored by DirectionAtLength.
        /// </summary>
        internal static double CalculateDeflection(double x, double m)
        {
            return System.Math.Abs(System.Math.Atan(3 * m * x * x));
        }

        /// <summary>
        /// Arc length from 0 to x, integrating √(1 + (3·m·l)²)… more precisely √(1 + (3·m·l²)²),
        /// with MathNet's double-exponential rule to a target error of 1e-8.
        /// </summary>
        internal static double CalculateLength(double x, double m)
        {
            return
                DoubleExponentialTransformation.Integrate(
                    l =>
                    {
                        var laenge = 3 * m * l * l;
                        return System.Math.Sqrt(1 + laenge * laenge);
                    },
                    0,
                    x,
                    1E-8);
        }

        /// <summary>
        /// Inverts CalculateLength by root finding on [0, 0.998·position]; since arc length is
        /// never shorter than x, x lies at or below position. Position 0 is answered directly
        /// because the bracket would be empty.
        /// </summary>
        internal static double CalculateX(double position, double m)
        {
            return position == 0
                   ? 0
                   : FindRoots.OfFunction(x => CalculateLength(x, m) - position, 0, 0.998 * position);
        }

        internal static double CalculateY(double x, double m)
        {
            return m * x * x * x;
        }

        /// <summary>
        /// Maps the position onto arc length from the origin like Evaluate below, then signs the
        /// tangent angle by curve side: entry curves become negative for negative M, and exit
        /// curves for positive M.
        /// </summary>
        internal static double DirectionAtLength(CubicParabola.CubicParabolaData dat, double position)
        {
            if (dat.IsExit)
            {
                position = dat.Length0 - position;
            }
            else
            {
                position += dat.P0;
            }

            double direction = CalculateDeflection(CalculateX(position, dat.M), dat.M);

            if (dat.IsExit)
            {
                if (dat.M > 0)
                    direction = -direction;
            }
            else
            {
                if (dat.M < 0)
                    direction = -direction;
            }

            return direction;
        }

        /// <summary>
        /// Local-coordinate version of the instance evaluators: no ShiftAndTransform is applied,
        /// and exit curves only mirror X.
        /// </summary>
        internal static void Evaluate(CubicParabola.CubicParabolaData dat, double position, out Vector3D point)
        {
            if (dat.IsExit)
            {
                position = dat.Length0 - position;
            }
            else
            {
                position += dat.P0;
            }

            Evaluate(position, dat.M, out point);

            if (dat.IsExit)
            {
                point.X *= -1;
            }
        }

        /// <summary>
        /// Finds x and m so that the curve from the origin to x ends at the given radius and has
        /// the given arc length. Each pass fits m to the radius at the current x, measures the arc
        /// length, and shifts x by the shortfall, for at most 101 passes. Returns false when m
        /// cannot be fitted, the length is NaN, or the passes run out.
        /// </summary>
        internal static bool TryCalculateFullCubicParabola(double radius,
                                                                  double length,
                                                                  double accuracy,
                                                                  out double x,
                                                                  out double m)
        {
            accuracy = System.Math.Abs(accuracy);
            radius = System.Math.Abs(radius);
            
            //initial values
            m = 0.000004;
            // The first pass fits m to the radius at this x, overwriting the initial m above.
            x = length;

            //prepare for loop
            for (int i = 0; i <= 100; i++)
            {
                //iterate m and x
                if (!TryCalculateM(radius, x, out m)) { return false; }
                double curlen = CalculateLength(x, m);
                if (Double.IsNaN(curlen)) { return false; }

                //check result
                if (System.Math.Abs(curlen - length) < accuracy)
                {
                    return true;
                }

                // extend x
                x = x + length - curlen;
            }

            return false;
        }

        /// <summary>
        /// Finds the span x1..x2 of one parabola over which the radius falls from the larger radius
        /// to the smaller, with arc length equal to length. The radii are made positive and
        /// ordered, because near the origin the radius of y = m·x³ shrinks as x grows.
        /// </summary>
        internal static bool TryCalculatePartialCubicParabola(double radius1,
                                                                     double radius2,
                                                                     double length,
                                                                     double accuracy,
                                                                     out double x1,
                                                                     out double x2,
                                                                     out double m)
        {
            x1 = Double.NaN;
            x2 = Double.NaN;
            m = Double.NaN;

            radius1 = System.Math.Abs(radius1);
            radius2 = System.Math.Abs(radius2);

            //radius check
            if (radius1 == 0 || radius2 == 0 || radius1 == radius2)
            {
                return false;
            }

            // ensure radiusIn bigger than radiusOut
            if (radius1 < radius2)
            {
                double temp = radius1;
                radius1 = radius2;
                radius2 = temp;
            }

            // get phantom length
            x1 = CalculateApproximatePhantomLength(radius1, radius2, length);

            //calculate initial values
            if (!TryCalculateM(radius1, x1, out m)) { return false; }
            // Starts from the phantom-length estimate x1 and an m fitted to the larger radius
            // there, raised by a tenth; x2 is then where that m reaches the smaller radius.
            m *= 1.1;
            x2 = CalculateXFromRadius(m, radius2);
            if (Double.IsNaN(x2)) { return false; }

            // loop iteration for new x and m
            for (short i = 0; i < 100; i++)
            {
                // Both lengths are measured from the origin, so their difference is the arc
                // between x1 and x2. Each miss extends x2 by the shortfall, refits m to the
                // smaller radius at x2, and moves x1 to where the larger radius occurs.
                double l2 = CalculateLength(x2, m);
                double l1 = CalculateLength(x1, m);
                double l = l2 - l1;

                // check precision
                if (System.Math.Abs(l - length) < accuracy)
                    return true;

                // extend x
                x2 = x2 + length - l;
                if (!TryCalculateM(radius2, x2, out m)) { return false; }
                x1 = CalculateXFromRadius(m, radius1);
            }

            return false;
        }

        /// <summary>
        /// Estimates the arc length from the origin to the point of radius radiusIn. On a clothoid,
        /// where radius times arc length is constant, that length is r2·L/(r1 − r2), and the result
        /// is divided by a correction factor chosen by di = (r1 − r2)/L. For example, r1 = 600, r2
        /// = 400 and L = 100 give 200 and di = 2, so korr is 1.44 and the result is about 138.9;
        /// above di = 22, korr stays 1.
        /// </summary>
        private static double CalculateApproximatePhantomLength(double radiusIn, double radiusOut, double length)
        {
            radiusIn = System.Math.Abs(radiusIn);
            radiusOut = System.Math.Abs(radiusOut);

            //Catch invalid radii
            if (radiusIn == 0 || radiusOut == 0 || radiusIn == radiusOut)
                return Double.NaN;

            // correct when radiusIn smaller than radiusOut
            if (radiusIn < radiusOut)
            {
                double temp = radiusIn;
                radiusIn = radiusOut;
                radiusOut = temp;
            }

            double r1 = radiusIn;
            double r2 = radiusOut;

            double x2 = r2 * length / (r1 - r2);
            double di = (r1 - r2) / length;

            double korr = 1;
            if (di <= 2.7)
            {
                korr = 1.44;
            }
            else if (di >= 2.7 && di <= 6.8)
            {
                korr = 1.17 + ((6.8 - di) / 1.107);
            }
            else if (di >= 6.8 && di <= 22.0)
            {
                korr = 1.03 + ((22 - di) / 2.128);
            }

            return x2 / korr;
        }

        /// <summary>
        /// Radius of curvature of y = m·x³, computed as (1 + (3·m·x²)²)^(3/2) / (6·m·x); a nearly
        /// zero m gives NaN and x = 0 gives an infinite radius.
        /// </summary>
        private static double CalculateRadius(double x,
                                                   double m)
        {
            m = System.Math.Abs(m);
            x = System.Math.Abs(x);

            if (m < 1E-12)
                return Double.NaN;
            if (x == 0)
                return Double.PositiveInfinity;

            double radius = 3 * m * x * x;
            radius = System.Math.Sqrt(1 + radius * radius);
            radius = radius * radius * radius / (6 * x * m);

            return radius;
        }

        /// <summary>
        /// The radius is smallest where 45·m²·x⁴ = 1, which is lCoarse. On [0, lCoarse] the radius
        /// falls from infinity to that minimum, so the bracket holds one root when radius is not
        /// below the minimum.
        /// </summary>
        private static double CalculateXFromRadius(double m, double radius)
        {
            double lCoarse = System.Math.Pow(1.0 / (45 * m * m), 0.25);

            return FindRoots.OfFunction(x => CalculateRadius(x, m) - radius, 0, lCoarse);
        }

        /// <summary>
        /// x comes from inverting the arc length l, then y = m·x³ in the plane Z = 0.
        /// </summary>
        private static void Evaluate(double l,
                                          double m,
                                          out Vector3D point)
        {
            point.X = CalculateX(l, m);
            point.Y = CalculateY(point.X, m);
            point.Z = 0;
        }

        /// <summary>
        /// Solves for m so that the radius at x equals radius. With h as the sine of the tangent
        /// angle, the radius formula reduces to h³ − h + x/(2·radius) = 0, solved by the
        /// trigonometric cubic formula. The chosen root is the small one, lying in [0, 1/√3] and
        /// close to x/(2·radius). Real roots need w ≥ −1, that is x at most about 0.77·radius; for
        /// example, x = 10 and radius = 100 give h ≈ 0.0501 and m ≈ 1.67e-4.
        /// </summary>
        private static bool TryCalculateM(double radius,
                                               double x,
                                               out double m)
        {
            m = Double.NaN;

            if (radius == 0 || x == 0)
                return false;

            radius = System.Math.Abs(radius);
            x = System.Math.Abs(x);

            var w = -0.75 * System.Math.Sqrt(3.0) * x / radius;

            if (Double.IsNaN(w) || w < -1)
                return false;

            var h = 2 / System.Math.Sqrt(3.0) *
                    System.Math.Cos((System.Math.Acos(w) + 4 * System.Math.PI) / 3.0);

            if (System.Math.Abs(w) > 1)
                return false;

            m = System.Math.Tan(System.Math.Asin(h)) / (3 * x * x);
            return !Double.IsNaN(m);
        }

        #endregion

        /// <summary>
        /// Entry positions count from P0, the arc length at which the shape starts on the parabola.
        /// </summary>
        private void EvaluateEntry(double position, out Vector3D point)
        {
            Evaluate(dat.P0 + position, dat.M, out point);
            dat.ShiftAndTransform(ref point);
        }

        /// <summary>
        /// Exit positions count back from Length0, and X is mirrored so the curve runs toward the
        /// origin.
        /// </summary>
        private void EvaluateExit(double position, out Vector3D point)
        {
            Evaluate(dat.Length0 - position, dat.M, out point);
            point.X *= -1;
            dat.ShiftAndTransform(ref point);
        }

        #endregion
    }
}
