namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// Denotes how billboards should be implemented.
    /// </summary>
    public enum BillboardKind
    {
        /// <summary>
        /// No implementation. No billboarding will be performed.
        /// </summary>
        None,
        /// <summary>
        /// Cylindrical implementation. The value must be a direction vector.
        /// </summary>
        Cylindrical,
        /// <summary>
        /// Spherical implementation. The value must be a normalized UpVector.
        /// </summary>
        Spherical,
        /// <summary>
        /// Cylindrical implementation about an axis in the 2D view plane, derived from the camera.
        /// </summary>
        In2DPlane
    }
}
