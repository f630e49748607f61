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
        // Names that 121 (Alrinor.Sprout.Windows.Components.Cogo) uses.
        UseHorizontal = 32,
        UseVertical = 64,
        IgnoreAzimuth = 128,
        IgnoreHeight = 256,
    }
}
