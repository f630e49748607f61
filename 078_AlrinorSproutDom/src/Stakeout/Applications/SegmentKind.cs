/*
 * Names the alignment element kinds with fixed values; zero, the enum default, is Undefined.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// The kind of alignment element at the current chainage.
    /// </summary>
    public enum SegmentKind
    {
        Undefined = 0,
        LineSegment = 1,
        LineSegmentStrip = 2,
        Arc = 3,
        /// <summary>
        /// From 4 to 19 the curve kinds come in blocks of four, ordered Entry, Exit, PartialEntry,
        /// PartialExit. ClothoidEntry is 4, CubicParabolaEntry 8, BlossEntry 12 and WestRailEntry
        /// 16, so WestRailPartialExit is 16 + 3 = 19.
        /// </summary>
        ClothoidEntry = 4,
        ClothoidExit = 5,
        ClothoidPartialEntry = 6,
        ClothoidPartialExit = 7,
        CubicParabolaEntry = 8,
        CubicParabolaExit = 9,
        CubicParabolaPartialEntry = 10,
        CubicParabolaPartialExit = 11,
        BlossEntry = 12,
        BlossExit = 13,
        BlossPartialEntry = 14,
        BlossPartialExit = 15,
        WestRailEntry = 16,
        WestRailExit = 17,
        WestRailPartialEntry = 18,
        WestRailPartialExit = 19,
        /// <summary>
        /// QuadraticParabola stands alone, with no Entry, Exit or Partial variants.
        /// </summary>
        QuadraticParabola = 20,
    }
}
