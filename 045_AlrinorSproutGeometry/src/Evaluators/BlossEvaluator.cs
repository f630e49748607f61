/*
 * Samples a transition curve whose curvature changes smoothly from a start value to an end value
 * along its length, turning arc-length positions into 3D points. The constructor picks one of four
 * instance evaluators from the shape's IsPartial and IsExit flags and stores it in the evaluate
 * delegate, which every public Evaluate overload calls. Each of those evaluators maps the position
 * and radii onto the shared series routine, which builds a point in local coordinates, and then
 * passes that point through dat.ShiftAndTransform. The stored Start and End points bound each
 * sampled sequence instead of being recomputed.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Evaluators
{
    public sealed partial class BlossEvaluator : IShapeEvaluator
    {
        private readonly Bloss.BlossData dat;
        private readonly IPoint3 end;
        private readonly EvaluateAt evaluate;
        private readonly IPoint3 start;
        /// <summary>
        /// Sampling step along the length; it defaults to a 90th of the length, so a fresh
        /// evaluator reports 91 points (length 180 gives step 2).
        /// </summary>
        private double smoothness;

        public BlossEvaluator([NotNull] Bloss bloss)
        {
            if (bloss == null)
                throw new ArgumentNullException("bloss");

            start = bloss.Start;
            end = bloss.End;
            dat = bloss.Parameters;
            smoothness = dat.Length / 90.0;

            // Exit curves are evaluated backwards from the far end with mirrored radii; partial
            // curves start at a non-zero curvature instead of zero.
            if (bloss.IsPartial)
                evaluate = dat.IsExit ? EvaluatePartialExit : (EvaluateAt)EvaluatePartialEntry;
            else
                evaluate = dat.IsExit ? EvaluateFullExit : (EvaluateAt)EvaluateFullEntry;
        }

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

        public void Evaluate(double parameter, out Vector3D point)
        {
            evaluate(parameter, out point);
        }

        public IEnumerable<IPoint3> Evaluate()
        {
            yield return start;

            // Stopping a thousandth of a step short of the length keeps accumulated rounding from
            // emitting a point that coincides with end; length 9 with step 3 yields interior
            // points at 3 and 6 only.
            double otherEnd = dat.Length - smoothness * 1e-3;
            for (double position = smoothness; position < otherEnd; position += smoothness)
            {
                Vector3D point;
                evaluate(position, out point);
                yield return new Point3(point, DimensionKind.XYZ);
            }

            yield return end;
        }

        public void Evaluate(ICollection<IPoint3> points)
        {
            if (points == null)
                throw new ArgumentNullException("points");

            //calculate regular points
            points.Add(start);
            // Same cut-off as the iterator above, but the points are appended at once to the
            // caller's collection.
            double otherEnd = dat.Length - smoothness * 1e-3;
            for (double position = smoothness; position < otherEnd; position += smoothness)
            {
                Vector3D point;
                evaluate(position, out point);
                points.Add(new Point3(point, DimensionKind.XYZ));
            }

            points.Add(end);
        }

        /// <summary>
        /// Returns the heading angle as the integral of the curvature, a0·s + a1·s³ + a2·s⁴. Its
        /// derivative runs from 1/rIn at s = 0 to 1/rOut at s = Length, with zero slope at both
        /// ends. An infinite or near-zero input radius counts as zero curvature, and exit curves
        /// measure s from the far end with the radii swapped and negated.
        /// </summary>
        internal static double DirectionAtLength(Bloss.BlossData dat, double position)
        {
            double rIn, rOut;
            if (dat.IsExit)
            {
                position = dat.Length - position;
                rIn = Double.IsInfinity(dat.RadiusOut) ? 0 : -dat.RadiusOut;
                rOut = -dat.RadiusIn;
            }
            else
            {
                rIn = Double.IsInfinity(dat.RadiusIn) ? 0 : dat.RadiusIn;
                rOut = dat.RadiusOut;
            }

            double cIn = (System.Math.Abs(rIn) > 1e-6) ? 1d / rIn : 0;
            double cOut = 1d / rOut;

            double a0 = cIn;
            // Check at s = L with Δ = cOut − cIn: cIn + 3·a1·L² + 4·a2·L³ = cIn + 3Δ − 2Δ = cOut.
            double a1 = (cOut - cIn) / (dat.Length * dat.Length);
            double a2 = -(cOut - cIn) / 2d / (dat.Length * dat.Length * dat.Length);

            double t = position * position * position;

            return a0 * position + a1 * t + a2 * t * position;
        }

        /// <summary>
        /// Same case split as the instance evaluators, but leaves the point in local coordinates
        /// without ShiftAndTransform; the exit cases run backwards from Length and negate X and Y,
        /// turning the curve by half a turn.
        /// </summary>
        internal static void Evaluate(Bloss.BlossData dat, double position, out Vector3D point)
        {
            if (dat.IsPartial)
            {
                if (dat.IsExit)
                {
                    Evaluate(dat.Length - position, dat.Length, -dat.RadiusOut, -dat.RadiusIn, out point);
                    point.X *= -1;
                    point.Y *= -1;
                }
                else
                {
                    Evaluate(position, dat.Length, dat.RadiusIn, dat.RadiusOut, out point);
                }
            }
            else
            {
                if (dat.IsExit)
                {
                    Evaluate(dat.Length - position, dat.Length, 0, -dat.RadiusIn, out point);
                    point.X *= -1;
                    point.Y *= -1;
                }
                else
                {
                    Evaluate(position, dat.Length, 0, dat.RadiusOut, out point);
                }
            }
        }

        /// <summary>
        /// Integrates cos θ and sin θ along the curve by power series, where θ(s) = Σ a[k]·s^k is
        /// the heading polynomial described above; X collects the cosine terms and Y the sine
        /// terms.
        /// </summary>
        private static void Evaluate(double distance, double length, double radiusIn, double radiusOut,
            out Vector3D point)
        {
            var a = new double[5]
            {
                0,
                0,
                0,
                0,
                0
            };
            // array2 holds the coefficients of θ^(n−1) indexed by power of s, and array3 holds
            // those of θ^n; degree 4n stays below 81 within the 12-term limit.
            var array2 = new double[81];
            var array3 = new double[81];

            var rvOut = System.Math.Abs(radiusIn) > 1e-6 ? 1d / radiusIn : 0;
            var rvIn = 1d / radiusOut;

            a[1] = array2[1] = rvOut;
            a[2] = array2[2] = 0;
            a[3] = array2[3] = (rvIn - rvOut) / (length * length);
            a[4] = array2[4] = -(rvIn - rvOut) / 2 / (length * length * length);

            // The zeroth term of ∫cos θ is the distance itself; the loop below adds the first
            // term, ∫θ, to Y.
            point = new Vector3D(distance, 0.0, 0.0);

            bool flag = false;
            int num2 = 1;
            int n = 1;
            for (int k = 1; k <= 4; k++)
            {
                point.Y += array2[k] * MathUtil.Pow(distance, k + 1) / (k + 1);
            }

            // Each pass raises θ to the next power n, integrates it into num7, and adds ±num7/n!
            // to X for even n or to Y for odd n, giving cos = 1 − θ²/2! + … and sin = θ − θ³/3! +
            // …. It stops once a term falls below 1e-6 and throws if that needs more than 12
            // terms.
            while (true)
            {
                n++;
                if (n > 12)
                {
                    throw new ArithmeticException("converging error");
                }

                num2 *= n;
                double num7 = 0;
                flag = !flag;
                // Multiplies θ^(n−1), whose powers run from n−1 to 4(n−1), by θ; num5 and num6
                // clip i so that m−i stays in that range.
                for (int m = n; m <= 4 * n; m++)
                {
                    if (m >= 81)
                    {
                        throw new ArithmeticException("converging error");
                    }

                    array3[m] = 0;
                    int num5 = 1;
                    int num6 = 4;

                    if (m >= 4 * n - 2)
                    {
                        num5 = m - 4 * n + 4;
                    }

                    if (m <= n + 2)
                    {
                        num6 = m - n + 1;
                    }

                    if (m >= 81)
                    {
                        throw new ArithmeticException("converging error");
                    }

                    for (int i = num5; i <= num6; i++)
                    {
                        if (i < 0 || i >= 5 || (m - i) < 0 || (m - i) >= 81)
                        {
                            throw new ArithmeticException("converging error");
                        }

                        array3[m] = array3[m] + array2[m - i] * a[i];
                    }

                    num7 = num7 + array3[m] * MathUtil.Pow(distance, m + 1) / (m + 1);
                }
                if (flag)
                {
                    point.X = (point.X + MathUtil.Pow(-1d, n / 2) / num2 * num7);
                }
                else
                {
                    point.Y = (point.Y + MathUtil.Pow(-1d, (n - 1) / 2) / num2 * num7);
                }
                // With radiusIn 0 and an infinite radiusOut every coefficient is zero, so num7 is
                // 0 at n = 2 and the point stays (distance, 0).
                if (System.Math.Abs(num7 / num2) < 0.000001)
                {
                    break;
                }

                for (int j = n; j <= 4 * n; j++)
                {
                    if (j < 0 || j >= 81)
                    {
                        throw new ArithmeticException("converging error");
                    }

                    array2[j] = array3[j];
                }
            }
        }

        /// <summary>
        /// Full curves start with zero curvature, so 0 is passed as the start radius.
        /// </summary>
        private void EvaluateFullEntry(double position, out Vector3D point)
        {
            Evaluate(position, dat.Length, 0, dat.RadiusOut, out point);
            dat.ShiftAndTransform(ref point);
        }

        private void EvaluateFullExit(double position, out Vector3D point)
        {
            Evaluate(dat.Length - position, dat.Length, 0, -dat.RadiusIn, out point);
            point.X *= -1;
            point.Y *= -1;
            dat.ShiftAndTransform(ref point);
        }

        private void EvaluatePartialEntry(double position, out Vector3D point)
        {
            Evaluate(position, dat.Length, dat.RadiusIn, dat.RadiusOut, out point);
            dat.ShiftAndTransform(ref point);
        }

        /// <summary>
        /// Walks from the far end with the radii swapped and negated, then negates X and Y before
        /// placing the point.
        /// </summary>
        private void EvaluatePartialExit(double position, out Vector3D point)
        {
            Evaluate(dat.Length - position, dat.Length, -dat.RadiusOut, -dat.RadiusIn, out point);
            point.X *= -1;
            point.Y *= -1;
            dat.ShiftAndTransform(ref point);
        }
    }
}
