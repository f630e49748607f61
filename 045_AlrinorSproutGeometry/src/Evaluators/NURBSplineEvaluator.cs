/*
 * Samples NURBS curves, rational or not, by evaluating weighted B-spline basis functions over a
 * knot vector taken from a NURBSpline or built as a clamped uniform default. The constructor
 * copies the spline data and sizes two scratch basis arrays that every evaluation overwrites, so
 * one instance must not be evaluated from several threads at once. Single-parameter evaluation
 * locates the knot span by binary search, while the sampling methods walk a span index forward as
 * the parameter grows. Start and End are computed lazily and cached.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geometry.Evaluators
{
    public sealed class NURBSplineEvaluator : SplineEvaluatorBase
    {
        #region fields

        /// <summary>
        /// Copied from the spline, so later changes to the spline's list do not reach this
        /// evaluator.
        /// </summary>
        private readonly List<IPoint3> controlPoints;
        private readonly int degree;
        private readonly double endParam;
        private readonly bool isClosed;
        private readonly double startParam;

        /// <summary>
        /// Scratch array holding the basis values of the current level; after CalculateBasis it
        /// holds the weighted basis values for each control point.
        /// </summary>
        private double[] basis;
        /// <summary>
        /// Scratch array holding the previous recursion level's values, read by the per-entry
        /// CalculateBasis.
        /// </summary>
        private double[] basis1;
        private IPoint3 end;
        /// <summary>
        /// Its length is expected to be control point count + degree + 1, which also fixes the size
        /// of the basis arrays.
        /// </summary>
        private double[] knots;
        private IPoint3 start;
        /// <summary>
        /// May be null, in which case every weight counts as 1 and the curve is a plain B-spline.
        /// </summary>
        private double[] weights;

        #endregion fields

        #region constructors

        public NURBSplineEvaluator(NURBSpline nurbSpline)
        {
            controlPoints = new List<IPoint3>();
            if (nurbSpline == null)
            {
                throw new ArgumentNullException(nameof(nurbSpline));
            }

            controlPoints.AddRange(nurbSpline.ControlPoints);
            knots = nurbSpline.KnotVector;
            weights = nurbSpline.Weights;
            degree = nurbSpline.Degree;
            isClosed = nurbSpline.IsClosed;

            if (knots == null)
            {
                knots = DefaultKnotVector(controlPoints, degree);
            }
            // The valid parameter range runs from the first knot to the last one; with the default
            // knots, 4 control points of degree 2 give a range of 0 to 2.
            startParam = knots[0];
            endParam = knots[knots.Length - 1];

            // One slot per knot, so the recursion can read the entry at index i + 1 for every
            // control point.
            basis = new double[controlPoints.Count + degree + 1];
            basis1 = new double[basis.Length];
        }

        #endregion constructors

        #region properties

        public IPoint3 End
        {
            get
            {
                // A closed curve ends where it starts, so the start point is reused.
                if (isClosed)
                {
                    return Start;
                }
                else if (end == null)
                {
                    Evaluate(endParam, out var point);
                    end = new Point3(point, DimensionKind.XYZ);
                }
                return end;
            }
        }
        public override int PointCount
        {
            get
            {
                if (controlPoints.Count <= 1)
                {
                    return 2;
                }
                // The curve is sampled Smoothness times per control point interval and capped at
                // 2048; with 5 points and the default 64 this gives 4 * 64 + 1 = 257.
                return System.Math.Min((controlPoints.Count - 1) * (int)System.Math.Round(Smoothness) + 1, 2048);
            }
        }
        public IPoint3 Start
        {
            get
            {
                if (start == null)
                {
                    Evaluate(startParam, out var point);
                    start = new Point3(point, DimensionKind.XYZ);
                }
                return start;
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Builds a throwaway evaluator to get only the two end points, without keeping caches.
        /// </summary>
        public static void CalculateStartAndEndPoint(NURBSpline nurbSpline, out Vector3D start, out Vector3D end)
        {
            if (nurbSpline == null)
            {
                throw new ArgumentNullException(nameof(nurbSpline));
            }

            var evaluator = new NURBSplineEvaluator(nurbSpline);
            evaluator.Evaluate(evaluator.startParam, out start);
            evaluator.Evaluate(evaluator.endParam, out end);
        }

        /// <summary>
        /// Rational evaluation: each control point is scaled by its weighted basis value, and the
        /// sum is divided by the sum of those values. With all weights 1 the divisor is 1.
        /// </summary>
        public override void Evaluate(double parameter, out Vector3D point)
        {
            point = Vector3D.Zero;
            // Returns -1 below the first knot and knots.Length at or past the last knot, which
            // CalculateBasis turns into the first or last control point.
            var ki = FindKnotIndex(ref knots, parameter);
            CalculateBasis(ref basis, ref basis1, parameter, degree, ref knots, ref weights, ki);

            double weight = 0;
            for (var i = 0; i < controlPoints.Count; ++i)
            {
                var p = controlPoints[i];
                var bas = basis[i];
                point.X += p.GetX() * bas;
                point.Y += p.GetY() * bas;
                point.Z += p.GetZ() * bas;
                weight += bas;
            }
            point = point / weight;
        }

        public override IEnumerable<IPoint3> Evaluate()
        {
            yield return Start;

            // The parameter step splits the range into PointCount equal parts; the end points come
            // from the cached properties, and the loop stops before endParam.
            var u = (endParam - startParam) / PointCount;
            // Span cursor shared with the private Evaluate overload; it only moves forward, which
            // works because positions only increase.
            var ki = 0;
            for (var position = startParam + u; position < endParam; position += u)
            {
                yield return Evaluate(position, ref ki);
            }

            yield return End;
        }

        public override void Evaluate(ICollection<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }

            points.Add(Start);

            // Same sampling as the enumerator version, but it adds the points to the caller's
            // collection at once.
            var u = (endParam - startParam) / PointCount;
            var ki = 0;
            for (var position = startParam + u; position < endParam; position += u)
            {
                points.Add(Evaluate(position, ref ki));
            }

            points.Add(End);
        }

        /// <summary>
        /// Cox–de Boor recursion: starts from degree 0 (1 in span ki, 0 elsewhere) and raises the
        /// degree one level at a time, keeping the previous level in basis1. Out-of-range spans and
        /// degree 0 are handled directly.
        /// </summary>
        private static void CalculateBasis(ref double[] basis, ref double[] basis1, double position, int degree, ref double[] knots, ref double[] weights, int ki)
        {
            if (ki < 0)
            {
                for (var i = 1; i < basis.Length; ++i)
                {
                    basis[i] = 0;
                }
                basis[0] = weights?[0] ?? 1;
                return;
            }
            if (ki >= knots.Length - 1)
            {
                for (var i = 0; i < basis.Length - 1; ++i)
                {
                    basis[i] = 0;
                }
                // knots.Length - degree - 2 is the index of the last control point, since the knot
                // count is control points + degree + 1.
                basis[knots.Length - degree - 2] = weights?[knots.Length - degree - 2] ?? 1;
                return;
            }
            if (degree == 0)
            {
                for (var i = 0; i < basis.Length; ++i)
                {
                    basis[i] = 0;
                }
                basis[ki] = weights?[ki] ?? 1;
                return;
            }
            for (var i = 0; i < basis.Length; ++i)
            {
                basis1[i] = 0;
            }
            basis1[ki] = 1;

            for (var k = 1; k <= degree; ++k)
            {
                // Each level has one fewer nonzero-capable entry, so the upper limit shrinks with
                // k and the index i + k + 1 stays inside the knot array.
                for (var i = 0; i < basis.Length - k - 1; ++i)
                {
                    basis[i] = CalculateBasis(i, position, ref knots, ref basis1, k);
                }
                for (var i = 0; i < basis.Length; ++i)
                {
                    basis1[i] = basis[i];
                }
            }

            // Applying weights last makes the values weighted basis terms, and Evaluate normalises
            // them by their sum.
            if (weights != null)
            {
                for (var i = 0; i < weights.Length; ++i)
                {
                    basis[i] *= weights[i];
                }
            }

        }

        /// <summary>
        /// Computes N(i,k) at t from N(i,k-1) and N(i+1,k-1) in basis1.
        /// </summary>
        private static double CalculateBasis(int i, double t, ref double[] knots, ref double[] basis1, int k)
        {
            var divider = (knots[i + k] - knots[i]);
            var left = (((t - knots[i]) * basis1[i]) / divider);
            // A repeated knot gives a zero divider, and 0 / 0 gives NaN; that term is dropped,
            // following the convention that such terms are zero.
            if (double.IsNaN(left))
            {
                left = 0;
            }

            var divider2 = (knots[i + k + 1] - knots[i + 1]);
            var right = ((knots[i + k + 1] - t) * basis1[i + 1]) / divider2;
            if (double.IsNaN(right))
            {
                return left;
            }
            return left + right;
        }

        /// <summary>
        /// Builds a clamped uniform knot vector: degree + 1 zeros, then the integers 1, 2, …, then
        /// degree + 1 copies of the next integer. For 4 points and degree 2 this gives
        /// 0,0,0,1,2,2,2.
        /// </summary>
        private static double[] DefaultKnotVector(ICollection controlPoints, int degree)
        {
            var knots = new double[controlPoints.Count + degree + 1];
            double value = 0;
            var j = 0;
            for (var i = 0; i <= degree; ++i)
            {
                knots[j++] = value;
            }

            for (var i = 0; i < knots.Length - (degree + 1) * 2; ++i)
            {
                knots[j++] = ++value;
            }
            ++value;

            for (var i = 0; i <= degree; ++i)
            {
                knots[j++] = value;
            }

            return knots;
        }

        /// <summary>
        /// Binary search for the span i with knots[i] &lt;= position &lt; knots[i + 1]; with knots
        /// 0,0,0,1,2,2,2 and position 1.5 the first probe at index 3 already satisfies it.
        /// </summary>
        private static int FindKnotIndex(ref double[] knots, double position)
        {
            if (position >= knots[knots.Length - 1])
            {
                return knots.Length;
            }
            else if (position < knots[0])
            {
                return -1;
            }

            int low = 0;
            int high = knots.Length - 1;
            int index = (low + high) / 2;

            while (position < knots[index] || position >= knots[index + 1])
            {
                if (position < knots[index])
                {
                    high = index;
                }
                else
                {
                    low = index;
                }
                index = (low + high) / 2;
            }
            return index;
        }

        /// <summary>
        /// Finds the span by a linear walk from the caller's cursor instead of a binary search.
        /// Callers must start at 0 and pass nondecreasing parameters below the last knot, or the
        /// walk runs past the array.
        /// </summary>
        private Point3 Evaluate(double parameter, ref int ki)
        {
            while (parameter < knots[ki] || parameter >= knots[ki + 1])
            {
                ++ki;
            }
            CalculateBasis(ref basis, ref basis1, parameter, degree, ref knots, ref weights, ki);
            double x = 0, y = 0, z = 0;
            double weight = 0;
            for (var i = 0; i < controlPoints.Count; ++i)
            {
                var p = controlPoints[i];
                var bas = basis[i];
                x += p.GetX() * bas;
                y += p.GetY() * bas;
                z += p.GetZ() * bas;
                weight += bas;
            }
            return new Point3(x / weight, y / weight, z / weight, DimensionKind.XYZ);
        }

        #endregion methods
    }
}
