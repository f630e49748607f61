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
        Unavailable = 5,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Check = 6,
        Default = 7,
        Excluded = 8,
        Fixed = 9,
        Ignored = 10,
        Target = 11,
        Transformed = 12,
        UseAsCheckPoint = 13,
        UseAsControlPoint = 14,
        UseAsHeightCheckPoint = 15,
        UseAsHeightControlPoint = 16,
        Used = 17,
        Horizontal = 18,
        HorizontalPosition = 19,
        HorizontalVertical = 20,
        Spatial = 21,
        Vertical = 22,
        Both = 23,
        PositionX = 24,
        PositionY = 25,
        PositionZ = 26,
        AboveOrEllipsoidHeight = 27,
        EastingOrLong = 28,
        FullyInControl = 29,
        NorthingOrGrid = 30,
        NotSpecified = 31,
        XOnly = 32,
        XYOnly = 33,
        Full = 34
    }
}
