namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// The frustum a camera sees, built from its view-projection matrix: the corners of the clip
    /// volume (x and y from -1 to 1, depth from 0 to 1) are carried back into world space.
    /// </summary>
    public sealed class BoundingFrustum : Frustum
    {
        public BoundingFrustum(Matrix4D viewProjection)
            : this(Matrix4D.Invert(viewProjection), 0)
        {
        }

        private BoundingFrustum(Matrix4D inverse, int unused)
            : base(Outline(ref inverse, 0d), Outline(ref inverse, 1d))
        {
        }

        /// <summary>
        /// Gets the eight corners: the near outline, then the far outline, both in the order
        /// top-left, top-right, bottom-right, bottom-left.
        /// </summary>
        public Vector3D[] GetCorners()
        {
            var corners = new Vector3D[8];
            this.NearCorners.CopyTo(corners, 0);
            this.FarCorners.CopyTo(corners, 4);
            return corners;
        }

        private static Vector3D[] Outline(ref Matrix4D inverse, double depth)
        {
            return new[]
            {
                Unproject(ref inverse, -1d, 1d, depth),
                Unproject(ref inverse, 1d, 1d, depth),
                Unproject(ref inverse, 1d, -1d, depth),
                Unproject(ref inverse, -1d, -1d, depth)
            };
        }

        private static Vector3D Unproject(ref Matrix4D m, double x, double y, double z)
        {
            double w = x * m.M14 + y * m.M24 + z * m.M34 + m.M44;
            return new Vector3D(
                (x * m.M11 + y * m.M21 + z * m.M31 + m.M41) / w,
                (x * m.M12 + y * m.M22 + z * m.M32 + m.M42) / w,
                (x * m.M13 + y * m.M23 + z * m.M33 + m.M43) / w);
        }
    }
}
