namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    /// <summary>
    /// Defines how a control point pair is used.
    /// </summary>
    public enum ControlPointUsage
    {
        /// <summary>
        /// The control point pair is not used.
        /// </summary>
        None = 0,

        /// <summary>
        /// The control point pair is used for the position.
        /// </summary>
        Position = 1,

        /// <summary>
        /// The control point pair is used for the height.
        /// </summary>
        Height = 2,

        /// <summary>
        /// The control point pair is used for the position and the height.
        /// </summary>
        PositionAndHeight = 3,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Keep = 4,

        // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
        Unavailable = 5
    }
}
