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
        HeightShift = 1
    }
}
