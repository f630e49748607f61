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
        QuickGround = 3
    }
}
