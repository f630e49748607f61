namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard
{
    /// <summary>
    /// Specifies a way to compute the scale parameter of a shift, rotate and scale operation.
    /// </summary>
    public enum ParameterComputationKind
    {
        /// <summary>
        /// User defined.
        /// </summary>
        UserDefined = 0,

        /// <summary>
        /// By distance.
        /// </summary>
        ByDistance = 1,

        /// <summary>
        /// By points.
        /// </summary>
        ByPoints = 2,

        /// <summary>
        /// None.
        /// </summary>
        None = 3,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Compute = 4,
        Manual = 5
    }
}
