/*
 * Evaluates a parabolic curve that is defined in a local plane by its horizontal length and its
 * entry and exit slopes, and then maps it into space. The constructor stores the start point in a
 * frame where the plane normal is Z, plus the rotation back to the real normal. Each sample is
 * built locally as (x, y, 0), shifted by that start, and rotated. Sampling walks x in steps of
 * Smoothness in the direction of the horizontal length's sign, and tangent helpers derive
 * directions from the same slope formula.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geometry.Evaluators
{
    public sealed class ParabolaEvaluator : IShapeEvaluator
    {
        #region fields

        private readonly IPoint3 end;
        /// <summary>
        /// Signed: a negative value makes the curve run toward negative local x.
        /// </summary>
        private readonly double horizontalLength;
        private readonly bool isUnitZ;
        private readonly Quaternion4D rotation;
        private readonly double slopeIn;
        private readonly double slopeOut;
        private readonly IPoint3 start;
        /// <summary>
        /// Start point expressed in the local frame, so adding it to a local sample and then
        /// rotating gives world coordinates.
        /// </summary>
        private readonly Vector3D startUnitZ;
        private double smoothness;

        #endregion fields

        #region constructors

        public ParabolaEvaluator(Parabola parabola)
        {
            if (parabola == null)
            {
                throw new ArgumentNullException(nameof(parabola));
            }

            start = parabola.Start;
            end = parabola.End;

            horizontalLength = parabola.HorizontalLength;
            slopeIn = parabola.SlopeIn;
            slopeOut = parabola.SlopeOut;
            var normal = parabola.Normal;

            // The Z normal needs no rotation, which lets evaluation skip the transform.
            if (Vector3D.UnitZ.Equals(normal))
            {
                rotation = Quaternion4D.Identity;
                Point3.ToVector3(start, out startUnitZ);
                isUnitZ = true;
            }
            else
            {
                // Rotates local samples from the Z-normal frame into the parabola's plane; the
                // inverse is used only to bring the start point into the local frame.
                rotation = Quaternion4D.CreateFromVectors(Vector3D.UnitZ, normal);
                var inverseRotation = Quaternion4D.CreateFromVectors(normal, Vector3D.UnitZ);
                startUnitZ = Vector3D.Transform(Point3.ToVector3(start), inverseRotation);
                isUnitZ = false;
            }
            smoothness = horizontalLength / 90.0; // 90 segments
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// With the default step this is 91. If the horizontal length is negative, the default step
        /// is negative too, so the count is still positive.
        /// </summary>
        public int PointCount => (int)System.Math.Round(horizontalLength / Smoothness) + 1;

        public double Smoothness
        {
            get => smoothness;

            set
            {
                // Only positive steps can be set; the evaluation for a negative length takes the
                // absolute value of the step.
                if (value <= 0.0)
                {
                    throw new ArgumentException("Smoothness must be greater than zero.", nameof(value));
                }

                smoothness = value;
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// The parameter is the horizontal distance from the start along local x, not a normalised
        /// value.
        /// </summary>
        public void Evaluate(double parameter, out Vector3D point)
        {
            point.X = parameter;

            Evaluate(horizontalLength, slopeIn, slopeOut, parameter, out point.Y);

            point.Z = 0;
            point = point + startUnitZ;

            if (!isUnitZ)
            {
                point = Vector3D.Transform(point, rotation);
            }
        }

        public IEnumerable<IPoint3> Evaluate()
        {
            if (horizontalLength > 0)
            {
                yield return start;

                // Stops a thousandth of a step short of the end, so a sample that floating-point
                // drift places almost at the end does not appear right before the exact end point.
                var upperBound = horizontalLength - (smoothness * 0.001);

                for (var x = smoothness; x < upperBound; x += smoothness)
                {
                    Evaluate(x, out var point);
                    yield return new Point3(point, DimensionKind.XYZ);
                }

                yield return end;
            }
            else if (horizontalLength < 0)
            {
                yield return start;

                // Forces a negative step even if the stored step is positive, so x moves from 0
                // toward the negative length.
                var step = -System.Math.Abs(smoothness);
                var upperBound = horizontalLength - (step * 0.001);

                for (var x = step; x > upperBound; x += step)
                {
                    Evaluate(x, out var point);
                    yield return new Point3(point, DimensionKind.XYZ);
                }

                yield return end;
            }
        }

        public void Evaluate(ICollection<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }

            // A zero horizontal length adds no points.
            if (horizontalLength > 0)
            {
                points.Add(start);

                var upperBound = horizontalLength - (smoothness * 0.001);

                for (var x = smoothness; x < upperBound; x += smoothness)
                {
                    Evaluate(x, out var point);
                    points.Add(new Point3(point, DimensionKind.XYZ));
                }

                points.Add(end);
            }
            else if (horizontalLength < 0)
            {
                points.Add(start);

                var step = -System.Math.Abs(smoothness);
                var upperBound = horizontalLength - (step * 0.001);

                for (var x = step; x > upperBound; x += step)
                {
                    Evaluate(x, out var point);
                    points.Add(new Point3(point, DimensionKind.XYZ));
                }

                points.Add(end);
            }
        }

        /// <summary>
        /// Slope is slopeIn + (slopeOut - slopeIn) * x / horizontalLength, so it equals slopeIn at
        /// 0 and slopeOut at the full length. With length 10, slopes 0 and 0.2, y(10) = 0.2 / 20 *
        /// 100 = 1.
        /// </summary>
        internal static void Evaluate(double horizontalLength, double slopeIn, double slopeOut, double x, out double y)
        {
            y = slopeIn * x + (slopeOut - slopeIn) / horizontalLength / 2 * x * x;
        }

        internal static void EvaluateAtHorizontalDistance(Parabola parabola, double x, out Vector3D point)
        {
            var evaluator = new ParabolaEvaluator(parabola);
            evaluator.Evaluate(x, out point);
        }

        /// <summary>
        /// The direction at the start, based on the entry slope; the sign makes it point along the
        /// direction of travel.
        /// </summary>
        internal Vector3D GetTangentIn()
        {
            var sign = System.Math.Sign(horizontalLength);
            var tangent = new Vector3D(sign, sign * slopeIn, 0);

            if (!isUnitZ)
            {
                tangent = Vector3D.Transform(tangent, rotation);
            }

            Vector3D.Normalize(ref tangent, out tangent);
            return tangent;
        }

        /// <summary>
        /// The direction at the end, using the exit slope.
        /// </summary>
        internal Vector3D GetTangentOut()
        {
            var sign = System.Math.Sign(horizontalLength);
            var tangent = new Vector3D(sign, sign * slopeOut, 0);

            if (!isUnitZ)
            {
                tangent = Vector3D.Transform(tangent, rotation);
            }

            Vector3D.Normalize(ref tangent, out tangent);
            return tangent;
        }

        /// <summary>
        /// Uses the derivative 2mx + n of the same formula, so at x = 0 and x = horizontalLength it
        /// matches GetTangentIn and GetTangentOut.
        /// </summary>
        internal Vector3D GetTangent(double x)
        {
            var sign = System.Math.Sign(horizontalLength);
            var m = (slopeOut - slopeIn) / (2 * horizontalLength);
            var n = slopeIn;
            var tangent = new Vector3D(sign, sign * (2 * m * x + n), 0);

            if (!isUnitZ)
            {
                tangent = Vector3D.Transform(tangent, rotation);
            }

            Vector3D.Normalize(ref tangent, out tangent);
            return tangent;
        }

        #endregion methods
    }
}
