/*
 * Evaluates a one-dimensional curve through the fit points in its collection and returns a value
 * or slope for any position. Inside the key range, FindSegment locates the segment, and the
 * segment is evaluated as a cubic. Akima coefficients stored on the start key take precedence;
 * otherwise a Hermite blend of the two key values and tangents is used, or a held value for Step
 * continuity. Positions outside the range follow PreLoop or PostLoop: hold, linear extrapolation,
 * or mapping back into range by cycle, cycle with value offset, or oscillation. Adding keys
 * computes no tangents, so ComputeTangent or ComputeTangents must run after keys change; the
 * Hermite and Catmull-Rom paths clear stored coefficients, while Akima writes them.
 */
namespace Alrinor.Sprout.Geometry.Evaluators
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Contracts;
    using Math;

    /// <summary>
    /// 3D数据插补器
    /// </summary>
    public sealed class CurveEvaluater
    {
        /// <summary>
        /// Fit points.
        /// </summary>
        private readonly CurveFitPointCollection keys;

        /// <summary>
        /// Current segment start position.
        /// </summary>
        private int segmentIndex;

        /// <summary>
        /// Current evaluated position.
        /// </summary>
        private double segmentPosition;

        /// <summary>
        /// Left post-curve flag.
        /// </summary>
        private CurveLoopKind postLoop;

        /// <summary>
        /// Left pre-curve flag.
        /// </summary>
        private CurveLoopKind preLoop;

        /// <summary>
        /// Initializes a new instance of the CurveEvaluater
        /// </summary>
        public CurveEvaluater()
        {
            // The evaluator owns this collection and hands it out through Keys; the segment cache
            // fields start at index 0 and position 0.
            this.keys = new CurveFitPointCollection();
        }

        /// <summary>
        /// Gets a value indicating whether this curve is constant.
        /// </summary>
        public bool IsConstant
        {
            get
            {
                // With zero keys Evaluate returns 0, and with one key it returns that key's value,
                // whatever the position.
                return this.keys.Count <= 1;
            }
        }

        /// <summary>
        /// Gets the fit points.
        /// </summary>
        public CurveFitPointCollection Keys
        {
            get
            {
                // Callers edit keys through this live collection; nothing here recomputes tangents
                // after such edits.
                return this.keys;
            }
        }

        /// <summary>
        /// Gets or sets the behavior of post-curve.
        /// </summary>
        public CurveLoopKind PostLoop
        {
            get
            {
                return this.postLoop;
            }

            set
            {
                this.postLoop = value;
            }
        }

        /// <summary>
        /// Gets or sets the behavior of pre-curve.
        /// </summary>
        public CurveLoopKind PreLoop
        {
            get
            {
                return this.preLoop;
            }

            set
            {
                this.preLoop = value;
            }
        }

        /// <summary>
        /// 计算指定参考点的切线
        /// </summary>
        /// <param name="keyIndex">参考索引</param>
        /// <param name="tangentType">切线类型</param>
        public void ComputeTangent(int keyIndex, CurveTangentKind tangentType)
        {
            // Uses the same tangent kind for both the incoming and the outgoing side of the key.
            this.ComputeTangent(keyIndex, tangentType, tangentType);
        }

        /// <summary>
        /// 计算指定参考点的切线
        /// </summary>
        /// <param name="keyIndex">参考索引</param>
        /// <param name="tangentInType">入射切线类型</param>
        /// <param name="tangentOutType">出射切线类型</param>
        public void ComputeTangent(int keyIndex, CurveTangentKind tangentInType, CurveTangentKind tangentOutType)
        {
            // Valid indices are 0 to Count - 1, so an empty collection always throws.
            if (this.keys.Count <= keyIndex || keyIndex < 0)
            {
                throw new ArgumentOutOfRangeException("keyIndex");
            }

            // CurveFitPoint is a class, so the tangents assigned below are written into the stored
            // key itself.
            CurveFitPoint key = this.Keys[keyIndex];
            double t0 = key.Position;
            double p0 = key.Value;

            double t1;
            double p1;

            // Calculate the previous point
            if (keyIndex > 0)
            {
                CurveFitPoint prev = this.Keys[keyIndex - 1];
                t1 = prev.Position;
                p1 = prev.Value;
            }
            else
            {
                // This is the first key
                t1 = t0;
                // With no previous key the neighbour collapses onto the key, so a Linear TangentIn
                // becomes 0 and the span used below covers only the next interval.
                p1 = p0;
            }

            double t2;
            double p2;

            // Calculate the next point
            if (keyIndex + 1 < this.keys.Count)
            {
                CurveFitPoint next = this.Keys[keyIndex + 1];
                t2 = next.Position;
                p2 = next.Value;
            }
            else
            {
                // This is the last key
                t2 = t0;
                p2 = p0;
            }

            // The span runs from neighbour to neighbour. Smooth tangents scale the overall slope
            // dp1/dt1 by the length of each adjacent interval, giving tangents per segment as
            // Evaluate's Hermite form expects. Example: keys (0,0),(1,2),(3,6) at index 1 give
            // dt1=3, dp1=6, TangentIn=6*1/3=2 and TangentOut=6*2/3=4.
            double dt1 = t2 - t1;
            double dp1 = p2 - p1;

            if (tangentInType == CurveTangentKind.Linear)
            {
                // Linear: the full value change across the incoming segment, which is 0 for the
                // first key.
                key.TangentIn = p0 - p1;
            }
            else if (tangentInType == CurveTangentKind.Smooth)
            {
                // Tangent In
                if (MathPrecision.AlmostZero(dt1, 1e-12))
                {
                    // dt1 is near zero only when both neighbours coincide in position with each
                    // other, as with a single key.
                    key.TangentIn = 0.0;
                }
                else
                {
                    // Math.Abs(t1 - t0) is the length of the incoming interval.
                    key.TangentIn = dp1 * Math.Abs(t1 - t0) / dt1;
                }
            }
            else
            {
                // Constant
                key.TangentIn = 0.0;
            }

            if (tangentOutType == CurveTangentKind.Linear)
            {
                // Linear: the value change across the outgoing segment, which is 0 for the last
                // key.
                key.TangentOut = p2 - p0;
            }
            else if (tangentOutType == CurveTangentKind.Smooth)
            {
                // Tangent Out
                if (MathPrecision.AlmostZero(dt1, 1e-12))
                {
                    key.TangentOut = 0.0;
                }
                else
                {
                    // Math.Abs(t2 - t0) is the length of the outgoing interval.
                    key.TangentOut = dp1 * Math.Abs(t2 - t0) / dt1;
                }
            }
            else
            {
                // Constant
                key.TangentOut = 0.0;
            }
        }

        /// <summary>
        /// 计算所有参考点的切线
        /// </summary>
        /// <param name="interpolationKind">插值类型</param>
        /// <param name="startTangent">开始切线值</param>
        /// <param name="endTangent">结束切线值</param>
        public void ComputeTangents(InterpolationKind interpolationKind, double startTangent, double endTangent)
        {
            // The Hermite and Catmull-Rom paths clear stored coefficients so that the static
            // Evaluate falls back to the tangent-based Hermite form; the Akima path writes fresh
            // coefficients itself. Any other kind throws ArgumentException.
            switch (interpolationKind)
            {
                case InterpolationKind.Hermite:
                    this.ClearCoefficients();
                    this.ComputeTangents(CurveTangentKind.Smooth, startTangent, CurveTangentKind.Smooth, endTangent);
                    break;
                case InterpolationKind.Akima:
                    this.ComputeAkimaTangents(startTangent, endTangent);
                    break;
                case InterpolationKind.CatmullRom:
                    this.ClearCoefficients();
                    this.ComputeCatmullRomTangents(startTangent, endTangent);
                    break;
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Specified InterpolationKind({0}) is not supported.", interpolationKind), "interpolationKind");
            }
        }

        /// <summary>
        /// 计算所有参考点的切线
        /// </summary>
        /// <param name="tangentInType">入射切线类型</param>
        /// <param name="startTangent">开始切线值</param>
        /// <param name="tangentOutType">出射切线类型</param>
        /// <param name="endTangent">结束切线值</param>
        public void ComputeTangents(CurveTangentKind tangentInType, double startTangent, CurveTangentKind tangentOutType, double endTangent)
        {
            // ComputeTangent reads only positions and values, so the order in which keys are
            // processed does not change the results.
            for (int i = 0; i < this.Keys.Count; i++)
            {
                this.ComputeTangent(i, tangentInType, tangentOutType);
            }

            if (this.Keys.Count > 0)
            {
                // A NaN end tangent keeps the computed value. Only the first key's TangentOut and
                // the last key's TangentIn are overridden, because these are the sides the end
                // segments use. The first key's TangentIn and the last key's TangentOut, which the
                // Linear loops use, stay as computed.
                if (!double.IsNaN(startTangent))
                {
                    this.Keys[0].TangentOut = startTangent;
                }

                if (!double.IsNaN(endTangent))
                {
                    this.Keys[this.Keys.Count - 1].TangentIn = endTangent;
                }
            }
        }

        /// <summary>
        /// Evaluates at the specified position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The evaluated value.</returns>
        public double Evaluate(double position)
        {
            // An empty curve evaluates to 0 everywhere.
            if (this.keys.Count == 0)
            {
                return 0.0;
            }

            CurveFitPoint first = this.keys[0];
            if (this.keys.Count == 1)
            {
                return first.Value;
            }

            CurveFitPoint last = this.keys[this.keys.Count - 1];

            double t = position;
            double cycleOffset = 0.0;
            // TimeRange is the last key position minus the first; the collection caches both
            // values, and InvTimeRange is 0 when the range is not above double.Epsilon.
            double timeRange = this.keys.TimeRange;
            double invTimeRange = this.keys.InvTimeRange;
            if (t < first.Position)
            {
                // PreLoop
                switch (this.PreLoop)
                {
                    case CurveLoopKind.Constant:
                        return first.Value;
                    case CurveLoopKind.Linear:
                        // Extrapolates with first.TangentIn as the slope per unit position.
                        // Example: Value 5, TangentIn 2, Position 0 and t=-1.5 give 5-2*1.5=2.
                        return first.Value - (first.TangentIn * (first.Position - t));
                    default:
                        {
                            // perform Cycle
                            double cycle = this.CalcCycle(t, invTimeRange);
                            // The cycle is a whole count of ranges from the first key, and
                            // relativeTime is the offset within it. Example: keys at 0 and 2 with
                            // t=-3 give (-3)*0.5=-1.5, then -2.5 after the decrement, truncated to
                            // -2; relativeTime is -3-(0-4)=1.
                            double relativeTime = t - (first.Position + (cycle * timeRange));
                            switch (this.PreLoop)
                            {
                                case CurveLoopKind.Cycle:
                                    t = first.Position + relativeTime;
                                    break;
                                case CurveLoopKind.CycleOffset:
                                    t = first.Position + relativeTime;
                                    // Shifts the result by the value change of each whole cycle so
                                    // that repeats continue the trend. A negative cycle lowers the
                                    // result: with a first value of 1, a last value of 4 and cycle
                                    // -2, the offset is -6.
                                    cycleOffset = (last.Value - first.Value) * cycle;
                                    break;
                                // Any other loop kind oscillates. For odd cycles, negative ones
                                // included since (int)-1 & 1 is 1, the position is mirrored by
                                // counting relativeTime back from the last key.
                                default:
                                    // Oscillate
                                    if (((int)cycle & 1) != 0)
                                    {
                                        // go backward
                                        t = last.Position - relativeTime;
                                    }
                                    else
                                    {
                                        // go forward
                                        t = first.Position + relativeTime;
                                    }

                                    break;
                            }

                            break;
                        }
                }
            }
            else if (last.Position < t)
            {
                // PostLoop
                switch (this.PostLoop)
                {
                    case CurveLoopKind.Constant:
                        return last.Value;
                    case CurveLoopKind.Linear:
                        // Equals last.Value + TangentOut*(t - last.Position). Example: Value 3,
                        // TangentOut 0.5 and Position 2 at t=6 give 3+0.5*4=5.
                        return last.Value - (last.TangentOut * (last.Position - t));
                    default:
                        {
                            // perform Cycle
                            double cycle = this.CalcCycle(t, invTimeRange);
                            // Example with keys at 0 and 2: t=5 gives cycle 2 and relativeTime 1,
                            // so Oscillate goes forward to 1; t=7 gives cycle 3 and relativeTime
                            // 1, so it goes backward to 2-1=1.
                            double relativeTime = t - (first.Position + (cycle * timeRange));
                            switch (this.PostLoop)
                            {
                                case CurveLoopKind.Cycle:
                                    t = first.Position + relativeTime;
                                    break;
                                case CurveLoopKind.CycleOffset:
                                    t = first.Position + relativeTime;
                                    cycleOffset = (last.Value - first.Value) * cycle;
                                    break;
                                default:
                                    // Oscillate
                                    if (((int)cycle & 1) != 0)
                                    {
                                        // go backward
                                        t = last.Position - relativeTime;
                                    }
                                    else
                                    {
                                        // go forward
                                        t = first.Position + relativeTime;
                                    }

                                    break;
                            }

                            break;
                        }
                }
            }

            CurveFitPoint k0;
            CurveFitPoint k1;
            // The position here lies within the key range after any loop mapping, and FindSegment
            // returns the fraction 0..1 across the segment k0 to k1.
            double segmentT = this.FindSegment(t, out k0, out k1);
            // cycleOffset is nonzero only for CycleOffset looping.
            return cycleOffset + CurveEvaluater.Evaluate(k0, k1, t, segmentT);
        }

        /// <summary>
        /// Evaluates the specified position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="k0">The start key.</param>
        /// <param name="delta">1.0 / (time between current <c>k0</c> and next key).</param>
        /// <returns>The evaluated value.</returns>
        public double Evaluate(double position, ref CurveFitPoint k0, ref double delta)
        {
            // For streaming evaluation the caller keeps k0 and delta between calls and passes a
            // null k0 to start. The code stores in delta the length of k0's segment and divides by
            // it, so the fraction is computed without searching again.
            double t = position;
            if (k0 == null)
            {
                if (this.keys.Count == 0)
                {
                    return 0.0;
                }

                CurveFitPoint first = this.keys[0];
                if (this.keys.Count == 1)
                {
                    return first.Value;
                }

                // Positions before the first key return without setting k0, so the next call
                // starts a fresh search.
                if (position < first.Position)
                {
                    return this.Evaluate(position);
                }

                CurveFitPoint k1;
                // FindSegment also updates the shared segment cache. Past the last key it leaves
                // k0 on the last key, which sends the call to the full Evaluate below.
                t = this.FindSegment(position, out k0, out k1);
                delta = k1.Position - k0.Position;
            }
            else
            {
                // Walks only forward through Next links until a key at or beyond the position ends
                // the segment; delta follows k0 as it advances.
                for (CurveFitPoint k1 = k0.Next; k1 != null; k1 = k0.Next)
                {
                    if (position <= k1.Position)
                    {
                        t = 0.0;
                        // A zero-length segment yields fraction 0.
                        if (delta > 1e-12)
                        {
                            t = (position - k0.Position) / delta;
                        }

                        break;
                    }

                    k0 = k1;
                    if (k0.Next != null)
                    {
                        // Keeps delta equal to the length of the segment that starts at the new
                        // k0.
                        delta = k0.Next.Position - k0.Position;
                    }
                }
            }

            // k0 without a successor means the position lies past the last key, so the full
            // Evaluate applies PostLoop.
            if (k0.Next == null)
            {
                return this.Evaluate(position);
            }
            else
            {
                return CurveEvaluater.Evaluate(k0, k0.Next, position, t);
            }
        }

        /// <summary>
        /// Gets the tangent at the specified position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The composed tangent.</returns>
        public double GetTangent(double position)
        {
            // Outside the key range the edge tangents are returned as they are, and PreLoop or
            // PostLoop are not applied.
            if (this.keys.Count == 0)
            {
                return 0.0;
            }

            CurveFitPoint first = this.keys[0];
            if (this.keys.Count == 1)
            {
                return first.TangentIn;
            }

            CurveFitPoint last = this.keys[this.keys.Count - 1];

            double t = position;
            if (t < first.Position)
            {
                return first.TangentIn;
            }

            if (last.Position < t)
            {
                return last.TangentOut;
            }

            CurveFitPoint k0, k1;
            t = this.FindSegment(t, out k0, out k1);
            // The result is the derivative with respect to the segment fraction, taken from the
            // Hermite form even when the key holds Akima coefficients.
            return CurveEvaluater.ComputeTangent(k0, k1, t);
        }

        /// <summary>
        /// Evaluate the tangent at the given segment.
        /// </summary>
        /// <param name="k0">Segment start key.</param>
        /// <param name="k1">Segment end key.</param>
        /// <param name="segmentPosition">Relative percentage position in current segment.</param>
        /// <returns>The evaluated tangent.</returns>
        private static double ComputeTangent(CurveFitPoint k0, CurveFitPoint k1, double segmentPosition)
        {
            // Derivatives of the four Hermite basis terms: 2t³-3t²+1 becomes 6t²-6t, t³-2t²+t
            // becomes 3t²-4t+1, and so on.
            if (k0.ContinuityField != CurveContinuityKind.Step)
            {
                // t2 = t * t
                double t2 = segmentPosition * segmentPosition;

                double v0 = k0.Value;
                double v1 = k1.Value;
                double dout = k0.TangentOut;
                double din = k1.TangentIn;

                double s = (v0 * ((6 * t2) - (6 * segmentPosition))) + (v1 * ((-6 * t2) + (6 * segmentPosition))) + (dout * ((3 * t2) - (4 * segmentPosition) + 1)) + (din * ((3 * t2) - (2 * segmentPosition)));
                return s;
            }

            // For Step segments the edge tangents are returned: k0.TangentIn before the end of the
            // segment, and k1.TangentOut at fraction 1 or above.
            if (segmentPosition < 1.0)
            {
                return k0.TangentIn;
            }
            else
            {
                return k1.TangentOut;
            }
        }

        /// <summary>
        /// 三点求导方法
        /// </summary>
        /// <param name="x">参数数组</param>
        /// <param name="y">输出数据数据</param>
        /// <param name="indexT">插值索引</param>
        /// <param name="index0">计算索引0</param>
        /// <param name="index1">计算索引1</param>
        /// <param name="index2">计算索引2</param>
        /// <returns>三点求导方法数据</returns>
        private static double DifferentiateThreePoint(IList<double> x, IList<double> y, int indexT, int index0, int index1, int index2)
        {
            // Fits the quadratic y = y0 + c1·d + c2·d² through three points, with d measured from
            // x[index0], and returns its slope 2·c2·d + c1 at x[indexT]. Example: x=0,1,2 and
            // y=0,1,4 give c2=1 and c1=0, so the slope at index 1 is 2. Repeated x values make the
            // divisions infinite or NaN.
            double y0 = y[index0];
            double y1 = y[index1];
            double y2 = y[index2];

            double t0 = x[indexT] - x[index0];
            double deltaT1 = x[index1] - x[index0];
            double deltaT2 = x[index2] - x[index0];

            double temp = (deltaT2 * deltaT2) - (deltaT1 * deltaT2);
            double c2 = (y2 - y0 - (deltaT2 / deltaT1 * (y1 - y0))) / temp;
            double c1 = (y1 - y0 - (c2 * deltaT1 * deltaT1)) / deltaT1;
            return (2.0 * c2 * t0) + c1;
        }

        /// <summary>
        /// Evaluates at the specified segment.
        /// </summary>
        /// <param name="k0">First key.</param>
        /// <param name="k1">Second key.</param>
        /// <param name="position">The position.</param>
        /// <param name="segmentPosition">Relative position of the specified key's segment.</param>
        /// <returns>The evaluated value.</returns>
        private static double Evaluate(CurveFitPoint k0, CurveFitPoint k1, double position, double segmentPosition)
        {
            // Every continuity other than Step blends the segment smoothly.
            if (k0.ContinuityField != CurveContinuityKind.Step)
            {
                // check for spline coefficients
                if (k0.Coefficients != null)
                {
                    // Akima coefficients are in powers of the absolute offset from k0 and are
                    // evaluated by Horner's rule, not in the segment fraction.
                    double t = position - k0.Position;
                    return k0.Coefficients[0] + (t * (k0.Coefficients[1] + (t * (k0.Coefficients[2] + (t * k0.Coefficients[3])))));
                }

                // t2 = t * t
                double t2 = segmentPosition * segmentPosition;

                // t3 = t * t * t
                double t3 = t2 * segmentPosition;

                double v0 = k0.Value;
                double v1 = k1.Value;
                double dout = k0.TangentOut;
                double din = k1.TangentIn;

                // Hermite blend in the fraction s with tangents per segment. Example: v0=0, v1=1,
                // both tangents 0 and s=0.5 give -2·0.125+3·0.25=0.5.
                double s = (v0 * ((2 * t3) - (3 * t2) + 1)) + (v1 * ((-2 * t3) + (3 * t2))) + (dout * (t3 - (2 * t2) + segmentPosition)) + (din * (t3 - t2));
                return s;
            }

            // Step holds k0's value until the fraction reaches 1, which happens exactly at k1's
            // position.
            if (segmentPosition < 1.0)
            {
                return k0.Value;
            }
            else
            {
                return k1.Value;
            }
        }

        /// <summary>
        /// Computes the cycle index.
        /// </summary>
        /// <param name="t">The position.</param>
        /// <param name="invTimeRange">The inv time range.</param>
        /// <returns>The cycle index.</returns>
        private double CalcCycle(double t, double invTimeRange)
        {
            // Subtracting one before truncation toward zero gives the floor for negative
            // non-integers, such as -1.5 to -2; an exact -1.0 becomes -2, which maps the position
            // onto the last key. An InvTimeRange of 0 makes every cycle 0.
            double cycle = (t - this.keys[0].Position) * invTimeRange;
            if (cycle < 0.0)
            {
                cycle--;
            }

            return (int)cycle;
        }

        /// <summary>
        /// Clears the spline coefficients of all keys.
        /// </summary>
        private void ClearCoefficients()
        {
            // Without coefficients, the static Evaluate uses the tangent-based Hermite form for
            // every segment.
            for (int i = 0; i < this.keys.Count; i++)
            {
                this.keys[i].Coefficients = null;
            }
        }

        /// <summary>
        /// 计算Akima切线
        /// </summary>
        /// <param name="startTangent">开始切线数据</param>
        /// <param name="endTangent">结束切线数据</param>
        private void ComputeAkimaTangents(double startTangent, double endTangent)
        {
            // The indexing below needs at least two keys, and at least three when either end
            // tangent is NaN.
            double[] fvalues = this.Keys.Select(k => k.Value).ToArray();
            double[] fpvalues = this.Keys.Select(k => k.Position).ToArray();
            int ns = fpvalues.Length;
            double[] dvalues = new double[ns];
            double[] wvalues = new double[ns];
            int j;
            for (j = 0; j < ns - 1; j++)
            {
                // dvalues[j] is the slope of segment j per unit position, and its last entry stays
                // 0. Keys sharing a position make the slope infinite or NaN.
                dvalues[j] = (fvalues[j + 1] - fvalues[j]) / (fpvalues[j + 1] - fpvalues[j]);
            }

            for (j = 1; j < ns - 1; j++)
            {
                // wvalues[j] measures how sharply the slope changes at key j; the Akima average
                // below uses it as a weight.
                wvalues[j] = Math.Abs(dvalues[j] - dvalues[j - 1]);
            }

            int first;
            int last;
            CurveFitPoint key;
            if (!double.IsNaN(startTangent))
            {
                // A given start tangent acts as the slope before key 0 for its weight, and
                // averaging starts at key 1.
                wvalues[0] = Math.Abs(dvalues[0] - startTangent);
                key = this.Keys[0];
                key.TangentIn = key.TangentOut = startTangent;
                first = 1;
            }
            else
            {
                key = this.Keys[0];
                // Without a start tangent, keys 0 and 1 take the slope of the quadratic through
                // keys 0 to 2, and averaging starts at key 2.
                key.TangentIn = key.TangentOut = CurveEvaluater.DifferentiateThreePoint(
                    fpvalues,
                    fvalues,
                    0,
                    0,
                    1,
                    2);
                key = this.Keys[1];
                key.TangentIn = key.TangentOut = CurveEvaluater.DifferentiateThreePoint(
                    fpvalues,
                    fvalues,
                    1,
                    0,
                    1,
                    2);
                first = 2;
            }

            if (!double.IsNaN(endTangent))
            {
                // A given end tangent supplies the weight of the last key; interior averaging runs
                // up to key ns-2.
                wvalues[ns - 1] = Math.Abs(endTangent - dvalues[ns - 2]);
                key = this.Keys[ns - 1];
                key.TangentIn = key.TangentOut = endTangent;
                last = ns - 1;
            }
            else
            {
                key = this.Keys[ns - 2];
                // Without an end tangent, the last two keys take the slope of the quadratic
                // through the last three keys, and averaging stops before key ns-2.
                key.TangentIn = key.TangentOut = CurveEvaluater.DifferentiateThreePoint(
                    fpvalues,
                    fvalues,
                    ns - 2,
                    ns - 3,
                    ns - 2,
                    ns - 1);
                key = this.Keys[ns - 1];
                key.TangentIn = key.TangentOut = CurveEvaluater.DifferentiateThreePoint(
                    fpvalues,
                    fvalues,
                    ns - 1,
                    ns - 3,
                    ns - 2,
                    ns - 1);
                last = ns - 2;
            }

            // Each interior tangent weights each neighbouring slope by the slope change on the far
            // side. Example: d[i-1]=1, d[i]=3, w[i-1]=0 and w[i+1]=2 give 1. When both weights are
            // near zero, as on straight runs, the two slopes are averaged by the interval lengths.
            for (int i = first; i < last; i++)
            {
                key = this.Keys[i];
                double sum = wvalues[i + 1] + wvalues[i - 1];
                key.TangentOut = key.TangentIn = MathPrecision.AlmostZero(sum, 1e-12) ? (((fpvalues[i + 1] - fpvalues[i]) * dvalues[i - 1]) + ((fpvalues[i] - fpvalues[i - 1]) * dvalues[i])) / (fpvalues[i + 1] - fpvalues[i - 1]) : ((wvalues[i + 1] * dvalues[i - 1]) + (wvalues[i - 1] * dvalues[i])) / sum;
            }

            // Converts each segment's values and slope tangents into power-form cubic coefficients
            // in the offset from key j. The Next links must be in place, and the last key receives
            // no coefficients.
            for (j = 0; j < ns - 1; j++)
            {
                key = this.Keys[j];
                key.Coefficients = new double[4];
                double t = fpvalues[j + 1] - fpvalues[j];
                double t2 = t * t;
                double t3 = t * t2;

                key.Coefficients[0] = fvalues[j];
                key.Coefficients[1] = key.TangentIn;
                key.Coefficients[2] = ((3.0 * (fvalues[j + 1] - fvalues[j])) - (2.0 * key.TangentIn * t) - (key.Next.TangentIn * t)) / t2;
                key.Coefficients[3] = ((2.0 * (fvalues[j] - fvalues[j + 1])) + (key.TangentIn * t) + (key.Next.TangentIn * t)) / t3;
            }
        }

        /// <summary>
        /// 计算Catmull-Rom切线
        /// </summary>
        /// <param name="startTangent">开始切线数据</param>
        /// <param name="endTangent">结束切线数据</param>
        private void ComputeCatmullRomTangents(double startTangent, double endTangent)
        {
            // Positions are ignored: each tangent is half the value change across the key's
            // neighbours, one-sided at the ends. Example: values 1,3,7 give tangents 1, 3 and 2. A
            // single key throws on Keys[1].
            for (int i = 0; i < this.Keys.Count; i++)
            {
                CurveFitPoint ckey = this.Keys[i];
                if (0 == i)
                {
                    // First key
                    ckey.TangentIn = ckey.TangentOut = 0.5 * (this.Keys[1].Value - ckey.Value);
                }
                else if (i == this.Keys.Count - 1)
                {
                    // Last key
                    ckey.TangentIn = ckey.TangentOut = 0.5 * (ckey.Value - this.Keys[i - 1].Value);
                }
                else
                {
                    // Common key
                    ckey.TangentIn = ckey.TangentOut = 0.5 * (this.Keys[i + 1].Value - this.Keys[i - 1].Value);
                }
            }

            if (this.Keys.Count > 0)
            {
                // As in ComputeTangents, only the first key's TangentOut and the last key's
                // TangentIn are overridden, and NaN leaves the computed value.
                if (!double.IsNaN(startTangent))
                {
                    this.Keys[0].TangentOut = startTangent;
                }

                if (!double.IsNaN(endTangent))
                {
                    this.Keys[this.Keys.Count - 1].TangentIn = endTangent;
                }
            }
        }

        /// <summary>
        /// Finds the key segment.
        /// </summary>
        /// <param name="t">The position.</param>
        /// <param name="k0">Start key.</param>
        /// <param name="k1">End key.</param>
        /// <returns>The position mapped in given segment.</returns>
        private double FindSegment(double t, out CurveFitPoint k0, out CurveFitPoint k1)
        {
            // find the segment nearest the current time.
            if (t < this.segmentPosition || this.segmentIndex >= this.keys.Count || this.keys[this.segmentIndex].Position > t)
            {
                // Scanning starts at the cached segment. A position below the last one found, or a
                // cached key that no longer lies at or before it, restarts from key 0, so rising
                // positions avoid rescanning.
                this.segmentIndex = 0;
            }

            // If no later key lies at or beyond t, as past the last key or with a single key, t
            // itself is returned and both keys end on the last key scanned.
            double delta = t;
            k0 = k1 = this.keys[this.segmentIndex];
            int i;
            for (i = this.segmentIndex + 1; i < this.keys.Count; i++)
            {
                k1 = this.keys[i];
                // A key exactly at t ends the segment before it, with fraction 1.
                if (k1.Position >= t)
                {
                    double time0 = k0.Position;
                    double time1 = k1.Position;
                    double time = t;
                    double timeRange = time1 - time0;
                    delta = 0.0;
                    // A zero-length segment from duplicate positions gives fraction 0.
                    if (timeRange > 1e-12)
                    {
                        delta = (time - time0) / timeRange;
                    }

                    // Caches the segment start and position so that the next call with an equal or
                    // higher position can resume the scan from here.
                    this.segmentIndex = i - 1;
                    this.segmentPosition = t;
                    break;
                }

                k0 = k1;
            }

            return delta;
        }
    }
}
