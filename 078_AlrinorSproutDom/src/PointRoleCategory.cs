namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Category of a point role.
    /// </summary>
    public enum PointRoleCategory
    {
        /// <summary>
        /// There is no zero member, so a default value matches no category.
        /// </summary>
        Others = 1,
        Measured = 2,
        Reduced = 3,
        Averaged = 4,
        Setup = 5,
        Adjusted = 6,
        Control = 7,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        None = 8,
        Instruments = 9,
        Any = 10,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        Main = 11,
        Accuracy = 12,
        AlternativeFace = 13,
        InstrumentalHeight = 14,
        PlusCenter = 15,
        Target = 16,
        TargetHeight = 17
    }
}
