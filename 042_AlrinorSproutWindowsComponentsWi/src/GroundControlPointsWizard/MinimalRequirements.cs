namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard
{
    /// <summary>
    /// Wizard requirements.
    /// </summary>
    internal static class MinimalRequirements
    {
        /// <summary>
        /// Minimally required number of control points.
        /// </summary>
        public const int NumberOfControlPoints = 3;

        /// <summary>
        /// Minimally required images for every control point.
        /// </summary>
        public const int NumberOfImagesMarkedForControlPoint = 2;
    }
}
