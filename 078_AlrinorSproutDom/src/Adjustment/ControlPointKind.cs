namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// A kind of the given control point.
    /// </summary>
    public enum ControlPointKind
    {
        /// <summary>
        /// Given as fixed coordinates.
        /// </summary>
        Fixed = 0,

        /// <summary>
        /// Free, only fixed 1D, 2D or 3D components.
        /// </summary>
        Free = 1
    }
}
