#region namespace

using System;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

#endregion

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// A cone consists of:
    /// - an axis from start point to end point
    /// - attached at start point is a circle with <see cref="StartRadius"/>, perpendicular to the cone's axis
    /// - attached at end point is a circle with <see cref="EndRadius"/>, perpendicular to the cone's axis
    /// </summary>
    [Serializable]
    public struct Cone
    {
        #region Constructors
        public Cone(
            [NotNull] Vector3D start, [NotNull] Vector3D end,
            double startRadius, double endRadius) : this()
        {
            Start = start;
            End = end;
            StartRadius = startRadius;
            EndRadius = endRadius;

            Axis = End - Start;
            Height = Axis.Length;

            // The box is grown by the larger radius; Height is added so the estimate stays
            // positive when both radii are zero, e.g. Height 10, radii 2 and 3 gives 16.
            var maxRadius = System.Math.Max(StartRadius, EndRadius);

            // min:  maxRadius * 2
            // max:  Height + max(start.radius + end.radius)
            // ReSharper disable once CompareOfFloatsByEqualityOperator
            var sizeEstimate = maxRadius == 0 ? Height : Height + 2 * maxRadius;
            BoundingBox = new AxisAlignedBox(
                Start.X, Start.Y, Start.Z, End.X, End.Y, End.Z).Extend(sizeEstimate);
        }

        public Vector3D Axis { get; }

        public AxisAlignedBox BoundingBox { get; }

        public Vector3D End { get; }

        public double EndRadius { get; }

        public double Height { get; }

        public Vector3D Start { get; }

        public double StartRadius { get; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Compares with tolerance, while GetHashCode hashes exact values, so cones equal here can
        /// still hash differently.
        /// </summary>
        public static bool AreEqual(Cone left, Cone right)
        {
            return
                Vector3D.AreEqual(left.Start, right.Start) &&
                Vector3D.AreEqual(left.End, right.End) &&
                Math2.AreEqual(left.StartRadius, right.StartRadius) &&
                Math2.AreEqual(left.EndRadius, right.EndRadius);
        }

        public static bool operator ==(Cone left, Cone right)
        {
            return AreEqual(left, right);
        }

        public static bool operator !=(Cone left, Cone right)
        {
            return !AreEqual(left, right);
        }

        public bool Contains(Vector3D point)
        {
            var v01 = End - Start;
            var v = point - Start;
            var d = Vector3D.InnerProduct(v01, v);
            // f is the projection parameter of the point on the axis: 0 at Start, 1 at End. A
            // zero-length axis divides by zero here.
            var f = d / v01.LengthSquared;

            // 1. check if the vertex is before/behind the axis
            if (f < 0 || f > 1)
            {
                return false;
            }

            // 2. calculate the distance of the v and the axis
            var d2 = v.LengthSquared - f * d;
            // the cap is 'higher', make sure that d2 is positive
            // due to floating-point errors, d2 might have a very small negetive value, we correct it to 0
            if (d2 < 0)
            {
                d2 = 0;
            }

            // 3. linear interpolation to calcultate the radius at the same position as the vertex
            var r = Math2.LinearInterpolate(StartRadius, EndRadius, f);

            // 4, check if the vertex is inside the cap
            // ReSharper disable once CompareOfFloatsByEqualityOperator
            if (r == 0)
            {
                return v.LengthSquared <= double.Epsilon;
            }
            return d2 <= r * r;
        }
        #endregion

        #region Hash-Code/Equals overrides

        public bool Equals(Cone other)
        {
            return AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return obj is Cone && AreEqual(this, (Cone)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = Start.GetHashCode();
                result = (result * 397) ^ End.GetHashCode();
                result = (result * 397) ^ StartRadius.GetHashCode();
                result = (result * 397) ^ EndRadius.GetHashCode();
                return result;
            }
        }

        #endregion
    }
}
