namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// Where the orientation azimuth of a TPS setup comes from.
    /// </summary>
    public enum OrientationAzimuthSource
    {
        Unknown = 0,
        Setup = 1,
        TargetedSetup = 2,
        AdjustedTraverse = 3,
        AdjustedLeastSquare = 4,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Compass = 5,
        Calculated = 6,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Adjustment = 7,
        Imported = 8,
        SetByUser = 9,
        SetsOfAngles = 10,
        SingleCorrectionElementsBased = 11,
        ValueBased = 12,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        ApplySourceValue = 13,
        Computed = 14,
        DirectlyFromTraverse = 15,
        EnteredUserAzimuth = 16,
        External = 17,
        InitialSetup = 18,
        Station = 19,
        // Name that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        TraverseMeasurement = 20,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        FirstMeasurement = 21,
        NorthDeclination = 22,
        NotAvailable = 23,
        SetByCurrentWork = 24,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        FromPreviousSetup = 25
    }
}
