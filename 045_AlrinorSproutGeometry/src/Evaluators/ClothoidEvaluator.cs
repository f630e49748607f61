/*
 * Samples a clothoid segment by distance along it. Each distance becomes a Fresnel-integral point
 * in the curve's local frame, which ShiftAndTransform then maps into place. The constructor picks
 * one of four private routines by turning direction and by entry versus exit, and every public
 * Evaluate overload goes through that choice. Point lists step along the length by Smoothness,
 * framed by the stored start and end points. The static helpers give the same local point and the
 * tangent angle without the final transform.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using static Alrinor.Sprout.Geometry.Shapes.Clothoid;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Evaluators
{
    public sealed partial class ClothoidEvaluator : IShapeEvaluator
    {
        private readonly ClothoidData dat;
        private readonly IPoint3 end;
        /// <summary>
        /// Fixed in the constructor from IsClockwise and IsExit; both the single-point and the list
        /// evaluations call it.
        /// </summary>
        private readonly EvaluateAt evaluate;
        private readonly IPoint3 start;
        /// <summary>
        /// Step in length units between sampled points; the constructor's default of Length / 90
        /// makes PointCount 91.
        /// </summary>
        private double smoothness;

        public ClothoidEvaluator(Clothoid clothoid)
        {
            if (clothoid == null)
            {
                throw new ArgumentNullException(StringLiterals.ParameterShape);
            }
            this.start = clothoid.Start;
            this.end = clothoid.End;
            this.dat = clothoid.Parameters;
            this.smoothness = this.dat.Length / 90.0;
            if (this.dat.IsClockwise)
            {
                this.evaluate = this.dat.IsExit ? new EvaluateAt(this.EvaluateExitCW) : new EvaluateAt(this.EvaluateEntryCW);
            }
            else
            {
                this.evaluate = this.dat.IsExit ? new EvaluateAt(this.EvaluateExitCCW) : new EvaluateAt(this.EvaluateEntryCCW);
            }
        }

        public int PointCount
        {
            get
            {
                // Counts the start plus one point per step, e.g. Length 45 with Smoothness 0.5
                // gives 90 + 1 = 91.
                return (int)System.Math.Round(this.dat.Length / this.Smoothness) + 1;
            }
        }

        public double Smoothness
        {
            get
            {
                return this.smoothness;
            }
            set
            {
                // Rejects zero and negatives so the sampling loops always advance.
                if (value <= 0.0)
                {
                    throw new ArgumentException(StringLiterals.ParameterSmoothness, StringLiterals.ParameterShapeevaluatorSmoothness);
                }
                this.smoothness = value;
            }
        }

        public void Evaluate(double parameter, out Vector3D point)
        {
            this.evaluate.Invoke(parameter, out point);
        }

        public IEnumerable<IPoint3> Evaluate()
        {
            yield return this.start;
            // Stops a thousandth of a step short of the length, so accumulated rounding cannot add
            // an interior point almost on the end point; with Length 90 and step 1 the loop emits
            // 1 to 89 and the end supplies the 91st point.
            var length_NEW = this.dat.Length - this.smoothness * 0.001;
            for (double position = this.smoothness; position < length_NEW; position += this.smoothness)
            {
                Vector3D vector;
                this.evaluate.Invoke(position, out vector);
                yield return new Point3(vector, DimensionKind.XYZ);
            }
            yield return this.end;
        }

        public void Evaluate(ICollection<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(StringLiterals.ParameterPoints);
            }
            points.Add(this.start);
            // Same cutoff as the enumerator overload, so both produce the same points.
            var length_NEW = this.dat.Length - this.smoothness * 0.001;
            for (double position = this.smoothness; position < length_NEW; position += this.smoothness)
            {
                Vector3D vector;
                this.evaluate.Invoke(position, out vector);
                points.Add(new Point3(vector, DimensionKind.XYZ));
            }
            points.Add(this.end);
        }

        /// <summary>
        /// Tangent angle l² / (2 · Radius · Length0), where l runs forward from the offset P0 on
        /// entry and back from Length0 on exit, with the exit result negated.
        /// </summary>
        internal static double DirectionAtLength(ClothoidData dat, double position)
        {
            if (dat.IsExit)
            {
                double v = dat.Length0 - position;
                return -v * v / (2 * dat.Radius * dat.Length0);
            }
            else
            {
                double v = dat.P0 + position;
                return v * v / (2 * dat.Radius * dat.Length0);
            }
        }

        internal static void Evaluate(ClothoidData dat, double position, out Vector3D point)
        {
            if (dat.IsExit)
            {
                position = dat.Length0 - position;
            }
            else
            {
                position += dat.P0;
            }
            ClothoidEvaluator.EvaluateFresnelIntegral(position, dat.A, out point);
            // Clockwise mirrors across the X axis and exit across the Y axis; no ShiftAndTransform
            // follows, so the point stays in the clothoid's local frame.
            if (dat.IsClockwise)
            {
                point.Y *= -1.0;
            }
            if (dat.IsExit)
            {
                point.X *= -1.0;
            }
        }

        internal static void EvaluateFresnelIntegral(double position, double a, out Vector3D point)
        {
            // Scales the argument by a and divides the result by a, so position is a length and
            // the point returns in length units; Z is always 0.
            MathUtil.FresnelIntegral(a * position, out point.X, out point.Y);
            point.X /= a;
            point.Y /= a;
            point.Z = 0.0;
        }

        private void EvaluateEntryCCW(double position, out Vector3D point)
        {
            ClothoidEvaluator.EvaluateFresnelIntegral(this.dat.P0 + position, this.dat.A, out point);
            this.dat.ShiftAndTransform(ref point);
        }

        private void EvaluateEntryCW(double position, out Vector3D point)
        {
            ClothoidEvaluator.EvaluateFresnelIntegral(this.dat.P0 + position, this.dat.A, out point);
            point.Y *= -1.0;
            this.dat.ShiftAndTransform(ref point);
        }

        private void EvaluateExitCCW(double position, out Vector3D point)
        {
            // The exit distance is counted back from Length0 and X is flipped, as in the static
            // Evaluate.
            ClothoidEvaluator.EvaluateFresnelIntegral(this.dat.Length0 - position, this.dat.A, out point);
            point.X *= -1.0;
            this.dat.ShiftAndTransform(ref point);
        }

        private void EvaluateExitCW(double position, out Vector3D point)
        {
            // Passes the negated exit distance instead of flipping X and Y; for an odd Fresnel
            // integral that negates both coordinates, matching the two flips the static Evaluate
            // applies to a clockwise exit.
            ClothoidEvaluator.EvaluateFresnelIntegral(position - this.dat.Length0, this.dat.A, out point);
            this.dat.ShiftAndTransform(ref point);
        }
    }
}
