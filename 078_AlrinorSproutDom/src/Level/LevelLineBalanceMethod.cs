namespace Alrinor.Sprout.Dom.Level
{
    /// <summary>
    /// Undefined is zero and the default; None is a separate value.
    /// </summary>
    public enum LevelLineBalanceMethod
    {
        Undefined,

        None,

        Equally,

        ByDistance,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        LeastSquares,
        StationCounter,
        // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
        Automatic,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        ProportionalToDistance,
        SectionsEqual,
        SightsEqual,
        // Name that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
        ByAlrinor,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        LevelingPoints,
        Standard,
        AllSetups,
        AsMeasured,
        Direct,
        Level,
        LsAdjustment,
        NoBalancing,
        Balancing,
        DistributeRemainingErrorToSetups,
        DistributeRemainingErrorToLineStations,
        FromTotalActive,
        HeightBalance,
        StationBalance
    }
}
