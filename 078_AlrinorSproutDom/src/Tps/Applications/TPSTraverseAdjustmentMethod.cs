namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication</para>
    /// </summary>
    public enum TPSTraverseAdjustmentMethod
    {
        /// <summary>
        /// Undefined is zero, the value of an unset field; None is a separate choice with its own
        /// value.
        /// </summary>
        Undefined,
        None,
        CompassRule,
        TransitRule,
        CrandallRule,
        Helmert2D,
        LeastSquares,
        // Name that 081 (Alrinor.Sprout.Reporting) uses.
        LeastSquares_3D,
        // Name that 067 (Alrinor.Sprout.Dom.Extended) uses.
        Tensen,
        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        VBD,
        VBDCombined,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        SingleTheodolites,
        MultipleTheodolites,
        AdvancedMultipleTheodolites,
        ComplexMultipleTheodolites,
        SingleTheodolites_m,
        MultipleTheodolites_m,
        ComplexMultipleTheodolites_m,

        // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
        GSI,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Adjusted,
        ClassicalBruns,
        ClosureMethod1D,
        Freebodied,
        HelmertDilatation,
        Hypothesis,
        LeastSquaresWeightedByDistance,
        OneDMean,
        OpenTraverse,
        UniformDistribution,
        WeightedMean1D,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Helmert3D,
        NoAdjustment,
        Direct,
        HelmertTransformation,
        NotDefined,
        ClosedLoop,
        Progressive,
        Replicate,
        EastNorthHeightRotation,
        EastNorthRotation,
        NotAdjusted
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
