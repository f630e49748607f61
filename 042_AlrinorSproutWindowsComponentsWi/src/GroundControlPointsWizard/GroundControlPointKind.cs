namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard
{
    /// <summary>
    /// Specifies the kind of a ground control point.
    /// </summary>
    public enum GroundControlPointKind
    {
        /// <summary>
        /// The control point is a ground control point.
        /// </summary>
        GroundControlPoint = 0,

        /// <summary>
        /// The control point is a verification ground control point.
        /// </summary>
        VerificationGroundControlPoint = 1,

        /// <summary>
        /// The control point is none of both.
        /// </summary>
        None = 2
    }
}
