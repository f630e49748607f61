namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// Defines several properties for camera behavior and rendering.
    /// </summary>
    [System.Flags]
    public enum CameraMode
    {
        /// <summary>
        /// View from top or bottom (2D).
        /// </summary>
        View2D = 1 << 0,
        /// <summary>
        /// Perspective or orthometric view (3D).
        /// </summary>
        View3D = 1 << 1,
        /// <summary>
        /// Value that clamps the camera to a height of zero.
        /// Used for top/bottom view only.
        /// </summary>
        ViewClampToGround = 1 << 2,
        /// <summary>
        /// Mask for 2D and 3D handling.
        /// </summary>
        ViewModes = View2D | View3D | ViewClampToGround,
        /// <summary>
        /// Use lighting.
        /// </summary>
        Lighting = 1 << 4,
        /// <summary>
        /// Use wireframes.
        /// </summary>
        Wireframe = 1 << 5,
        /// <summary>
        /// Use solid rendering.
        /// </summary>
        Solid = 1 << 6
    }
}
