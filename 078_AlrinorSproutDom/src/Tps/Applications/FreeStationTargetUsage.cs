/*
 * Lists how a target takes part in a free station calculation, as values 0 to 34 with no gaps;
 * None is the zero default.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// How a target takes part in a free station calculation.
    /// </summary>
    public enum FreeStationTargetUsage
    {
        None = 0,
        /// <summary>
        /// Position 1, Height 2 and PositionAndHeight 3 look like bits, but the enum has no Flags
        /// attribute. Later values such as Direction 5 do not combine that way, so compare members
        /// as whole values, never with bit masks.
        /// </summary>
        Position = 1,
        Height = 2,
        PositionAndHeight = 3,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        StationUnknown = 4,
        Direction = 5,
        Distance = 6,
        NotUsed = 7,
        Unused = 8,
        Use1d = 9,
        Use2d = 10,
        Use3d = 11,
        XYZ = 12,
        Both = 13,
        CoordinateAndElevationTarget = 14,
        CoordinateTarget = 15,
        ElevationTarget = 16,
        Horizontal = 17,
        Vertical = 18,
        For1dOnly = 19,
        For2dOnly = 20,
        For3d = 21,
        Unknown = 22,
        No = 23,
        TargetUse1D = 24,
        TargetUse2D = 25,
        TargetUse3D = 26,
        TargetUseUknown = 27,
        All = 28,
        Coordinates = 29,
        Elevation = 30,
        High = 31,
        NetLevel = 32,
        Normal = 33,
        Planimetric = 34
    }
}
