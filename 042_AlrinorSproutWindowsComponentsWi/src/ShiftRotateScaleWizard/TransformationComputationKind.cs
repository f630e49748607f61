namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard
{
    /// <summary>
    /// Specifies a way to compute a transformation that maps one point system to another by ground control points.
    /// </summary>
    public enum TransformationComputationKind
    {
        /// <summary>
        /// Helmert transformation, X, Y and H.
        /// </summary>
        HelmertXYH = 0,

        /// <summary>
        /// 3d Helmert transformation.
        /// </summary>
        Helmert3D = 1,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Helmert2D = 2
    }
}
