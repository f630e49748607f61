namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// The adjustment method of a free station calculation.
    /// </summary>
    public enum FreeStationSolutionKind
    {
        LeastSquare = 0,
        Robust = 1,
    }
}
