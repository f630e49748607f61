namespace Alrinor.Sprout.Graphics.Xna
{
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Math;

    public abstract partial class CameraBase
    {
        /// <summary>
        /// A new camera has its own highlighting and unit scale, so its world transform keeps
        /// every axis; the rest of its state is set by <see cref="Reset"/> or by copying.
        /// </summary>
        protected CameraBase ()
        {
            this.pointCloudHighlighting = new PointCloudHighlighting ();
            this.scale = Vector3D.One;
        }
    }
}
