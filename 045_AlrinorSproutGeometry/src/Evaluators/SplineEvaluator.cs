/*
 * Interpolates a spline through its fit points with three independent one-dimensional curve
 * evaluators, one per coordinate, all keyed by cumulative chord length from the first fit point.
 * The constructor builds the keys, then adds wrap-around keys for a closed spline or end tangents
 * for an open one, and lets each axis compute its interpolation tangents in parallel. Sampling
 * walks the key intervals one by one, placing points at precomputed fractions of each interval
 * that bunch up near the keys; Smoothness sets how many fractions there are. Single-point
 * evaluation and tangents take a chord-length parameter between 0 and the total length.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Evaluators
{
    public sealed class SplineEvaluator : SplineEvaluatorBase
    {
        /// <summary>
        /// Fractions for a smoothness of 64, computed once and copied into each instance that uses
        /// that value.
        /// </summary>
        private static readonly double[] DefautSegmentFactors;

        private readonly CurveEvaluater evaluaterX;
        private readonly CurveEvaluater evaluaterY;
        private readonly CurveEvaluater evaluaterZ;
        /// <summary>
        /// Total chord length through the fit points, which is the last key's parameter before
        /// closing; sampling stops here.
        /// </summary>
        private readonly double endParam;
        private readonly bool isClosed;

        private readonly IPoint3 start;

        /// <summary>
        /// Fractions in (0, 1] of a key interval at which points are placed, ending with exactly 1.
        /// </summary>
        private double[] segmentFactors;

        static SplineEvaluator()
        {
            DefautSegmentFactors = CalcSegmentFactors(64);
        }

        public SplineEvaluator(Spline spline)
        {
            this.evaluaterX = new CurveEvaluater();
            this.evaluaterY = new CurveEvaluater();
            this.evaluaterZ = new CurveEvaluater();
            if (spline == null)
            {
                throw new ArgumentNullException(StringLiterals.ParameterSpline);
            }
            var keysX = this.evaluaterX.Keys;
            var keysY = this.evaluaterY.Keys;
            var keysZ = this.evaluaterZ.Keys;
            var fitPointsEnumerator = spline.FitPoints.GetEnumerator();
            // With no fit points nothing is keyed and start stays null.
            if (fitPointsEnumerator.MoveNext())
            {
                Vector3D v;
                Point3.ToVector3(fitPointsEnumerator.Current, out v);
                this.start = fitPointsEnumerator.Current;
                // The first key sits at parameter 0, since nothing has been added to endParam yet.
                keysX.PushBack(new CurveFitPoint(this.endParam, v.X));
                keysY.PushBack(new CurveFitPoint(this.endParam, v.Y));
                keysZ.PushBack(new CurveFitPoint(this.endParam, v.Z));
                Vector3D v2 = v;
                Vector3D v3;
                while (fitPointsEnumerator.MoveNext())
                {
                    Point3.ToVector3(fitPointsEnumerator.Current, out v3);
                    Vector3D v4 = v3 - v2;
                    // A NaN Z difference counts as 0, so the chord length then uses only X and Y.
                    if (double.IsNaN(v4.Z))
                    {
                        v4.Z = 0.0;
                    }
                    this.endParam += v4.Length();
                    keysX.PushBack(new CurveFitPoint(this.endParam, v3.X));
                    keysY.PushBack(new CurveFitPoint(this.endParam, v3.Y));
                    keysZ.PushBack(new CurveFitPoint(this.endParam, v3.Z));
                    v2 = v3;
                }
                // Interpolation tangents are only computed when there are at least two keys.
                if (keysX.Count > 1)
                {
                    Vector3D startTangent = default(Vector3D);
                    Vector3D endTangent = default(Vector3D);
                    startTangent = Vector3D.NaN;
                    endTangent = Vector3D.NaN;
                    if (spline.IsClosed)
                    {
                        this.isClosed = true;
                        // Example: keys at 0, 3, 7, 12 give a front key at 7 - 12 = -5 holding the
                        // value at 7, and a back key at 12 + 3 = 15 holding the value at 3. These
                        // mirror the last and first chords around the ends. The index and
                        // newEndParam are read before PushFront shifts positions, which is why the
                        // back key then reads index 2.
                        int index = keysX.Count - 2;
                        double position = keysX[index].Position - keysX[index + 1].Position;
                        double newEndParam = this.endParam + keysX[1].Position;
                        keysX.PushFront(new CurveFitPoint(position, keysX[index].Value));
                        keysY.PushFront(new CurveFitPoint(position, keysY[index].Value));
                        keysZ.PushFront(new CurveFitPoint(position, keysZ[index].Value));
                        keysX.PushBack(new CurveFitPoint(newEndParam, keysX[2].Value));
                        keysY.PushBack(new CurveFitPoint(newEndParam, keysY[2].Value));
                        keysZ.PushBack(new CurveFitPoint(newEndParam, keysZ[2].Value));
                    }
                    else
                    {
                        // An explicit tangent wins; otherwise the tangent comes from the
                        // neighbouring shape's outgoing tangent, or from the direction running
                        // from a neighbouring point to the first fit point.
                        if (spline.TangentIn.HasValue)
                        {
                            startTangent = spline.TangentIn.Value;
                        }
                        else if (spline.PreviousShape != null)
                        {
                            if (spline.PreviousShape is ICurve)
                            {
                                startTangent = (spline.PreviousShape as ICurve).GetTangentOut();
                            }
                            else if (spline.PreviousShape is IPoint3)
                            {
                                Point3.ToVector3(spline.PreviousShape as IPoint3, out v3);
                                startTangent = v - v3;
                            }
                            else if (spline.PreviousShape is IPoint2)
                            {
                                Point3.ToVector3(spline.PreviousShape as IPoint2, out v3);
                                startTangent = v - v3;
                            }
                        }
                        if (spline.TangentOut.HasValue)
                        {
                            endTangent = spline.TangentOut.Value;
                        }
                        else if (spline.NextShape != null)
                        {
                            if (spline.NextShape is ICurve)
                            {
                                endTangent = (spline.NextShape as ICurve).GetTangentIn();
                            }
                            else if (spline.NextShape is IPoint3)
                            {
                                Point3.ToVector3(spline.NextShape as IPoint3, out v3);
                                // v2 still holds the last fit point after the loop, so this is the
                                // direction from it to the next point.
                                endTangent = v3 - v2;
                            }
                            else if (spline.NextShape is IPoint2)
                            {
                                Point3.ToVector3(spline.NextShape as IPoint2, out v3);
                                endTangent = v3 - v2;
                            }
                        }
                        // Tangents that stay NaN are passed on unchanged; found ones are scaled to
                        // 0.8 times the adjacent chord, e.g. a first chord of 5 gives a start
                        // tangent of length 4.
                        if (!startTangent.Equals(Vector3D.NaN))
                        {
                            Vector3D.Lengthen(ref startTangent, keysX[1].Position * 0.8, out startTangent);
                        }
                        if (!endTangent.Equals(Vector3D.NaN))
                        {
                            Vector3D.Lengthen(ref endTangent, (keysX[keysX.Count - 1].Position - keysX[keysX.Count - 2].Position) * 0.8, out endTangent);
                        }
                    }
                    var interpolationKind = spline.InterpolationKind;
                    // The three axes share no keys, so their tangent computations run
                    // concurrently; Parallel.Invoke returns only after all three finish.
                    System.Threading.Tasks.Parallel.Invoke(() => this.evaluaterX.ComputeTangents(interpolationKind, startTangent.X, endTangent.X),
                                                () => this.evaluaterY.ComputeTangents(interpolationKind, startTangent.Y, endTangent.Y),
                                                () => this.evaluaterZ.ComputeTangents(interpolationKind, startTangent.Z, endTangent.Z));
                }
            }
        }

        public override int PointCount
        {
            get
            {
                if (this.evaluaterX.Keys.Count <= 1)
                {
                    return 1;
                }
                // One point per segment factor for every segment, plus the start. E.g. 5 keys at
                // smoothness 64 give 257.
                // A closed spline's two wrap-around keys add no evaluated segments.
                return (this.evaluaterX.Keys.Count - (this.isClosed ? 3 : 1)) * (int)System.Math.Round(this.Smoothness) + 1;
            }
        }

        /// <summary>
        /// Only the setter is overridden. It rebuilds the fractions before storing the value, so a
        /// value of 2 or less throws from CalcSegmentFactors and leaves both the fractions and the
        /// old smoothness in place.
        /// </summary>
        public override double Smoothness
        {
            set
            {
                // A value of 64 reuses the precomputed table, copied so this instance never holds
                // the static array itself.
                if (MathPrecision.AlmostEqual(value, 64.0))
                {
                    this.segmentFactors = new double[SplineEvaluator.DefautSegmentFactors.Length];
                    Array.Copy(SplineEvaluator.DefautSegmentFactors, this.segmentFactors, SplineEvaluator.DefautSegmentFactors.Length);
                }
                else
                {
                    this.segmentFactors = CalcSegmentFactors(value);
                }
                base.Smoothness = value;
            }
        }

        public override void Evaluate(double parameter, out Vector3D point)
        {
            // The parameter is chord length from the first fit point; each axis is interpolated
            // separately.
            point.X = this.evaluaterX.Evaluate(parameter);
            point.Y = this.evaluaterY.Evaluate(parameter);
            point.Z = this.evaluaterZ.Evaluate(parameter);
        }

        public override IEnumerable<IPoint3> Evaluate()
        {
            CurveFitPoint previous = null;
            CurveFitPoint next = null;
            CurveFitPoint current = null;
            double segmentLength = 0.0;
            yield return this.start;
            // Primes the X cursor and the first interval length at the smallest positive
            // parameter, just past the key at 0.
            this.evaluaterX.Evaluate(double.Epsilon, ref previous, ref segmentLength);
            double length = 0.0;
            double t0 = 0.0;
            while (t0 < this.endParam)
            {
                // Because the last fraction is exactly 1, each interval's final point lands on its
                // end key, and the next interval starts where it stopped.
                foreach (double f in this.segmentFactors)
                {
                    length = segmentLength * f;
                    double t = t0 + length;
                    // Each axis keeps its own cursor (previous, next and current), but all three
                    // share segmentLength.
                    yield return new Point3(this.evaluaterX.Evaluate(t, ref previous, ref segmentLength), this.evaluaterY.Evaluate(t, ref next, ref segmentLength), this.evaluaterZ.Evaluate(t, ref current, ref segmentLength), DimensionKind.XYZ);
                }
                // Takes the length of the interval after the cursor's next key as the next
                // interval's length when that key exists; otherwise the previous length is kept.
                if (previous.Next?.Next != null)
                {
                    segmentLength = previous.Next.Next.Position - previous.Next.Position;
                }
                // length now equals the whole interval, since the last fraction is 1.
                t0 += length;
            }
        }

        public override void Evaluate(ICollection<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(StringLiterals.ParameterPoints);
            }
            CurveFitPoint previous = null;
            CurveFitPoint next = null;
            CurveFitPoint current = null;
            double segmentLength = 0.0;
            points.Add(this.start);
            this.evaluaterX.Evaluate(double.Epsilon, ref previous, ref segmentLength);
            double length = 0.0;
            double t0 = 0.0;
            while (t0 < this.endParam)
            {
                foreach (double f in this.segmentFactors)
                {
                    length = segmentLength * f;
                    double t = t0 + length;
                    // Same walk as the enumerator overload, adding to the collection instead of
                    // yielding.
                    points.Add(new Point3(this.evaluaterX.Evaluate(t, ref previous, ref segmentLength), this.evaluaterY.Evaluate(t, ref next, ref segmentLength), this.evaluaterZ.Evaluate(t, ref current, ref segmentLength), DimensionKind.XYZ));
                }
                if (previous.Next?.Next != null)
                {
                    segmentLength = previous.Next.Next.Position - previous.Next.Position;
                }
                t0 += length;
            }
        }

        public void GetTangent(double parameter, out Vector3D tangent)
        {
            tangent.X = this.evaluaterX.GetTangent(parameter);
            tangent.Y = this.evaluaterY.GetTangent(parameter);
            tangent.Z = this.evaluaterZ.GetTangent(parameter);
            // The per-axis derivatives are normalized, so only the direction is returned.
            Vector3D.Normalize(ref tangent, out tangent);
        }

        private static double[] CalcSegmentFactors(double smoothness)
        {
            if (smoothness <= 2.0)
            {
                throw new ArgumentException(StringLiterals.ParameterSmoothness, StringLiterals.ParameterShapeevaluatorSmoothness);
            }
            // Example: smoothness 4 gives angles -π/4, 0, π/4 and π/2, hence fractions of about
            // 0.146, 0.5, 0.854 and 1, spaced more densely near both ends of the interval.
            int count = (int)System.Math.Round(smoothness);
            double[] factors = new double[count];
            int index = 0;
            for (double factor = -System.Math.PI / 2 + System.Math.PI / count; factor <= System.Math.PI / 2; factor += System.Math.PI / count)
            {
                factors[index++] = (System.Math.Sin(factor) + 1.0) * 0.5;
            }
            // Forces the last fraction to exactly 1, whatever rounding the stepped angle picked
            // up.
            factors[count - 1] = 1.0;
            return factors;
        }
    }
}
