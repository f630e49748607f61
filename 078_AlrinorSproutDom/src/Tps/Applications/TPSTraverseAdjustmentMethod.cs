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
        LeastSquares
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
