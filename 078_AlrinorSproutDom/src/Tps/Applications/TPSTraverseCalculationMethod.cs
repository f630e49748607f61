namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication</para>
    /// </summary>
    public enum TPSTraverseCalculationMethod {
        /// <summary>
        /// PositionAndAngle is zero, so an unset CalculationMethod reads as PositionAndAngle.
        /// </summary>
        PositionAndAngle,
        Position,
        // Name that 067 (Alrinor.Sprout.Dom.Extended) uses.
        Open,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Closed,
        CongruentTriangle,
        MeasuredClosingPoint,
        ScaleCorrectionCalculationMethodEnabledApplyToDistance,
        View
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
