namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using System;

    /// <summary>
    /// Offset transformation for optimizing floating point inaccurancies. 
    /// </summary>
    public sealed partial class XnaDrawTransformation : IEquatable<XnaDrawTransformation>
    {
        /// <summary>
        /// This instance has a zero offset and unit scale, but SwapXY is still true. It only leaves
        /// Z unchanged; X and Y are exchanged.
        /// </summary>
        public static readonly XnaDrawTransformation IdentityTransformation = new XnaDrawTransformation(Vector3D.Zero);

        /// <summary>
        /// Bounding Box with offset applied.
        /// </summary>
        private readonly AxisAlignedBox boundingBox;
        /// <summary>
        /// Maximum resulting extend with offset applied.
        /// </summary>
        private readonly double maxExtend;

        /// <summary>
        /// Initial and applicable offset vector.
        /// </summary>
        private readonly Vector3D offset;

        /// <summary>
        /// The stored scale vector.
        /// </summary>
        private Vector3D scale;

        /// <summary>
        /// False for x being the horizontal axis, true for swapping both axes.
        /// </summary>
        private bool swapXY;

        /// <summary>
        /// Initiates the transformation with the corresponding offset-vector.
        /// </summary>
        /// <param name="offset"> Start offset. </param>
        private XnaDrawTransformation(Vector3D offset)
        {
            this.offset = offset;
            // New instances start with unit scale and with the horizontal axes swapped.
            this.Scale = Vector3D.One;
            this.SwapXY = true;
        }

        /// <summary>
        /// Gets the bounding box of the drawing.
        /// </summary>
        /// <value>
        /// The bounding box.
        /// </value>
        public AxisAlignedBox BoundingBox
        {
            get
            {
                return this.boundingBox;
            }
        }

        /// <summary>
        /// Gets the maximum extend of the draw-transformation.
        /// </summary>
        /// <value>
        /// The max extend.
        /// </value>
        public double MaxExtend
        {
            get { return this.maxExtend; }
        }

        /// <summary>
        /// Gets the offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public Vector3D Offset
        {
            get { return this.offset; }
        }

        /// <summary>
        /// Gets or sets the scale-vector.
        /// </summary>
        /// <value>
        /// The scale.
        /// </value>
        public Vector3D Scale
        {
            get { return this.scale; }
            set
            {
                // Scale is mutable after construction. The Reverse methods divide by each of its
                // components.
                this.scale = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [swap xy].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [swap xy]; otherwise, <c>false</c>.
        /// </value>
        public bool SwapXY
        {
            get
            {
                return this.swapXY;
            }
            set
            {
                this.swapXY = value;
            }
        }

        /// <summary>
        /// Creates the transformation with the offset of the bounding box.
        /// </summary>
        /// <param name="boundingBox"> The bounding box. </param>
        /// <returns> The offset transformation. </returns>
        public static XnaDrawTransformation CreateFromBoundingBox(AxisAlignedBox boundingBox)
        {
            return new XnaDrawTransformation(boundingBox);
        }

        /// <summary>
        /// Applies the draw transformation to the specified point.
        /// </summary>
        /// <param name="vector">The point.</param>
        public void Apply(ref Vector3D vector)
        {
            // Order is offset, then scale, then swap, and Reverse undoes the steps in the opposite
            // order. For example, offset (-100,-200,0), scale (2,1,1) and point (101,203,5) give
            // (1,3,5), then (2,3,5), then (3,2,5) after the swap.
            vector = vector + this.Offset;
            vector = vector * this.Scale;

            if (this.SwapXY)
            {
                double temp = vector.Y;
                vector.Y = vector.X;
                vector.X = temp;
            }
        }

        /// <summary>
        /// Applies the draw-transformation to the ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        public void Apply(ref Ray3 ray)
        {
            // The position gets the full point transformation. The direction is never offset,
            // because a direction does not depend on translation.
            this.Apply(ref ray.Position);

            // The direction is scaled before it is swapped, in the same order as a point. So with
            // SwapXY set, Scale.X multiplies the direction's former X component.
            ray.Direction *= this.Scale;

            if (this.SwapXY)
            {
                double temp = ray.Direction.Y;
                ray.Direction.Y = ray.Direction.X;
                ray.Direction.X = temp;
            }
        }

        /// <summary>
        /// Applies the offset to the specified plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        public void Apply(ref Plane3 plane)
        {
            // The shift of D uses the normal before it is scaled. Each component of the normal
            // multiplies the negated offset on the same axis.
            plane.D +=
                plane.Normal.X * -this.Offset.X +
                plane.Normal.Y * -this.Offset.Y +
                plane.Normal.Z * -this.Offset.Z;

            // The normal is divided by the scale before the swap, which matches the order used for points.
            plane.Normal /= this.Scale;

            if (this.SwapXY)
            {
                double temp = plane.Normal.Y;
                plane.Normal.Y = plane.Normal.X;
                plane.Normal.X = temp;
            }
        }

        /// <summary>
        /// Applies the offset to the specified bounding box.
        /// </summary>
        /// <param name="boundingBox">The bounding box.</param>
        public void Apply(ref AxisAlignedBox boundingBox)
        {
            // Min and Max are transformed one at a time and are not re-sorted afterwards. After a
            // swap or a negative scale, a Min component may end up larger than the Max component
            // on the same axis.
            this.Apply(ref boundingBox.Min);
            this.Apply(ref boundingBox.Max);
        }

        /// <summary>
        /// Applies the offset to the specified point.
        /// </summary>
        /// <param name="point"> The point. </param>
        /// <param name="vector"> The point with the offset applied. </param>
        public void Apply(IPoint3 point, out SharpDX.Vector3 vector)
        {
            float x, y;
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            DimensionKind dimensions = point.GetDimension();
            if (dimensions == DimensionKind.XY || dimensions == DimensionKind.XYH || dimensions == DimensionKind.XYZ)
            {
                // The values are computed in double and cast to float only at the end. This keeps
                // the offset subtraction in full precision.
                x = (float)((point.GetX() + this.Offset.X) * this.Scale.X);
                y = (float)((point.GetY() + this.Offset.Y) * this.Scale.Y);

                vector.X = this.SwapXY ? y : x;
                vector.Y = this.SwapXY ? x : y;
            }
            else
            {
                // X and Y are NaN whenever the dimension is not Two, TwoAndHalf or Three.
                vector.X = vector.Y = float.NaN;
            }

            if (dimensions == DimensionKind.XYH || dimensions == DimensionKind.XYZ || dimensions == DimensionKind.Z)
            {
                vector.Z = (float)((point.GetZ() + this.Offset.Z) * this.Scale.Z);
            }
            else
            {
                // A point without Z gets float.MaxValue instead of NaN.
                vector.Z = float.MaxValue;
            }

            // A NaN Z coming from the point is also replaced, so Z of the float result is never
            // NaN.
            if (float.IsNaN(vector.Z))
            {
                vector.Z = float.MaxValue;
            }
        }

        /// <summary>
        /// Applies the offset to the specified point.
        /// </summary>
        /// <param name="point"> The point. </param>
        /// <param name="vector"> The point with the offset applied. </param>
        public void Apply(IPoint3 point, out Vector3D vector)
        {
            double x, y;
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            DimensionKind dimensions = point.GetDimension();
            if (dimensions == DimensionKind.XY || dimensions == DimensionKind.XYH || dimensions == DimensionKind.XYZ)
            {
                x = (point.GetX() + this.Offset.X) * this.Scale.X;
                y = (point.GetY() + this.Offset.Y) * this.Scale.Y;

                vector.X = this.SwapXY ? y : x;
                vector.Y = this.SwapXY ? x : y;
            }
            else
            {
                // Unlike the float overload, missing coordinates stay NaN here, including Z.
                vector.Y = vector.X = double.NaN;
            }

            if (dimensions == DimensionKind.XYH || dimensions == DimensionKind.XYZ || dimensions == DimensionKind.Z)
            {
                vector.Z = (point.GetZ() + this.Offset.Z) * this.Scale.Z;
            }
            else
            {
                vector.Z = double.NaN;
            }
        }

        /// <summary>
        /// Equals operation. Checks the contents.
        /// </summary>
        /// <param name="other"> The other offset-transformation. </param>
        /// <returns> True iff contents are equal. </returns>
        public bool Equals(XnaDrawTransformation other)
        {
            if (other == null)
            {
                return false;
            }

            // Only SwapXY, Offset and Scale are compared. BoundingBox and MaxExtend take no part
            // in equality.
            if (this.SwapXY != other.SwapXY)
            {
                return false;
            }

            Vector3D vector = other.Offset, thisvector = this.Offset;
            // The vectors are compared within a tolerance that treats NaN components as
            // comparable, not bit for bit.
            if (!thisvector.AlmostEqualNaNAware(ref vector))
            {
                return false;
            }

            vector = other.Scale;
            thisvector = this.Scale;

            return thisvector.AlmostEqualNaNAware(ref vector);
        }

        /// <summary>
        /// Unapplies the draw transformation for the specified vector.
        /// </summary>
        /// <param name="vector">The vector.</param>
        public void Reverse(ref Vector3D vector)
        {
            // This is the inverse of Apply: swap first, then divide by the scale, then subtract
            // the offset. A zero scale component yields infinity or NaN.
            if (this.SwapXY)
            {
                double temp = vector.Y;
                vector.Y = vector.X;
                vector.X = temp;
            }

            vector = vector / this.Scale;

            vector = vector - this.Offset;
        }

        /// <summary>
        /// Unapplies the draw transformation for the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        public void Reverse(Point3 point)
        {
            // The point is changed in place, and nothing is returned.
            if (this.SwapXY)
            {
                double temp = point.Y;
                point.Y = point.X;
                point.X = temp;
            }

            Vector3D scale = this.Scale;

            // Scale is read into a local once, and each axis is divided by its own component
            // before the offset is removed.
            point.X = point.X / scale.X - this.Offset.X;
            point.Y = point.Y / scale.Y - this.Offset.Y;
            point.Z = point.Z / scale.Z - this.Offset.Z;
        }

        /// <summary>
        /// Unapplies the draw transfromation for the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        public void Reverse(ref Ray3 ray)
        {
            // The position is reversed as a point. The direction only undoes the swap and the
            // scale.
            this.Reverse(ref ray.Position);

            // The swap comes before the division, which mirrors Apply, where scaling came before
            // the swap.
            if (this.SwapXY)
            {
                double temp = ray.Direction.Y;
                ray.Direction.Y = ray.Direction.X;
                ray.Direction.X = temp;
            }

            ray.Direction /= this.Scale;
        }

        /// <summary>
        /// Unapplies the draw transformation for the specified plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        public void Reverse(ref Plane3 plane)
        {
            // Reversing a plane swaps first and then handles the normal and D. The offset term is
            // added with positive sign, which is the opposite of Apply.
            if (this.SwapXY)
            {
                double temp = plane.Normal.Y;
                plane.Normal.Y = plane.Normal.X;
                plane.Normal.X = temp;
            }

            plane.Normal *= this.Scale;

            plane.D +=
                plane.Normal.X * this.Offset.X +
                plane.Normal.Y * this.Offset.Y +
                plane.Normal.Z * this.Offset.Z;
        }
    }
}
