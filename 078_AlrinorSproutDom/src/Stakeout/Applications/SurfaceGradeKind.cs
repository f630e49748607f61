namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// The side whose surface grade is active.
    /// </summary>
    public enum SurfaceGradeKind
    {
        Undefined = 0,
        Left = 1,
        Right = 2,
        Downhill = 3,
        Uphill = 4
    }
}
