namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// The adjustment method of a free station calculation.
    /// </summary>
    public enum FreeStationSolutionKind
    {
        LeastSquare = 0,
        Robust = 1,
        Standard = 2,
        LeastSquares = 3,
        Normal = 4,
        HELMERT = 5
    }
}
