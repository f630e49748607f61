namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard
{
    /// <summary>
    /// Specifies the averaging mode for the height of a ground control point.
    /// </summary>
    public enum AverageHeightMode
    {
        /// <summary>
        /// Plane.
        /// </summary>
        Plane = 0,

        /// <summary>
        /// Height shift.
        /// </summary>
        HeightShift = 1,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        GpsWithElevation = 2
    }
}
