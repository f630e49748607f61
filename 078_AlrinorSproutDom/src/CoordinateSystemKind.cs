namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Kind of the coordinate system.
    /// </summary>
    public enum CoordinateSystemKind
    {
        /// <summary>
        /// Zero is Undefined, so an unset field reads as no coordinate system.
        /// </summary>
        Undefined = 0,
        Cartesian = 1,
        Ellipsoidal = 2,
        Grid = 3,
        Vertical = 4
    }
}
