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
        Open
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
