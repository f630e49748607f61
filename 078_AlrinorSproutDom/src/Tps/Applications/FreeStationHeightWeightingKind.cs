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
    }
}
