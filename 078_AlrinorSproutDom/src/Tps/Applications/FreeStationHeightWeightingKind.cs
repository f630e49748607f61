/*
 * Lists the height weighting choices of a free station calculation as values 0 to 21 with no gaps;
 * None is 0 and is what an unset field holds.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// How the target heights are weighted in a free station calculation.
    /// </summary>
    public enum FreeStationHeightWeightingKind
    {
        None = 0,
        Distance = 1,
        SquareDistance = 2,
        Wd = 3,
        Wh = 4,
        ByDistance = 5,
        ByDistancePerRound = 6,
        One = 7,
        Zero = 8,
        DistanceSquared = 9,
        Minimize = 10,
        Synchronize = 11,
        EquallyWeighted = 12,
        DistanceDependentWeighting = 13,
        Item1Distance2 = 14,
        Item1Distance = 15,
        Automatic = 16,
        Manual = 17,
        /// <summary>
        /// Member names are the text that ToString returns and that Enum.Parse accepts, so renaming
        /// any member, such as BY_TARGET, changes that text.
        /// </summary>
        BY_TARGET = 18,
        DistanceSq = 19,
        First = 20,
        FirstAndLast = 21
    }
}
