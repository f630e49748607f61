namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// Marks the observed values of a TPS measurement that are left out of calculations.
    /// </summary>
    [System.Flags]
    public enum TPSMeasurementFlags
    {
        None = 0,
        DisabledHorizontalAngle = 1,
        DisabledVerticalAngle = 2,
        DisabledSlopeDistance = 4,
        DisabledHorizontalDistance = 8,
        DisabledVerticalDistance = 16,
    }
}
