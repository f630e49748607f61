namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;

    public sealed partial class XnaDrawTransformation
    {
        /// <summary>
        /// Moves the centre of the bounding box to the origin; the largest side of the box is kept
        /// as the maximal extend.
        /// </summary>
        private XnaDrawTransformation(AxisAlignedBox boundingBox)
            : this(-boundingBox.Center)
        {
            this.boundingBox = boundingBox;
            Vector3D extend = boundingBox.Extend;
            this.maxExtend = System.Math.Max(extend.X, System.Math.Max(extend.Y, extend.Z));
        }
    }
}
