namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// How a target takes part in a free station calculation.
    /// </summary>
    public enum FreeStationTargetUsage
    {
        None = 0,
        Position = 1,
        Height = 2,
        PositionAndHeight = 3,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        StationUnknown = 4
    }
}
