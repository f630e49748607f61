namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard
{
    /// <summary>
    /// Specifies transformation methods.
    /// </summary>
    public enum TransformationMethod
    {
        /// <summary>
        /// 3D Classical.
        /// </summary>
        Classical3D = 0,

        /// <summary>
        /// 1-step.
        /// </summary>
        OneStep = 1,

        /// <summary>
        /// 2-step.
        /// </summary>
        TwoStep = 2,

        /// <summary>
        /// Quick-ground.
        /// </summary>
        QuickGround = 3,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Helmert = 4,
        IndividualHelmert = 5,
        None = 6,
        OnePoint = 7,
        TransformationHelmertAffin3 = 8
    }
}
