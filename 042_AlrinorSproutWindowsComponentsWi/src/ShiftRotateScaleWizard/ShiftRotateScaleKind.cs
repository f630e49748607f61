namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard
{
    /// <summary>
    /// Specifies a way to compute the parameter of a shift rotate or scale operation.
    /// </summary>
    public enum ShiftRotateScaleKind
    {
        /// <summary>
        /// User defined.
        /// </summary>
        UserDefined = 0,

        /// <summary>
        /// Point pairs.
        /// </summary>
        PointPairs = 1,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Manual = 2,
        None = 3
    }
}
