namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// The slope type and the direction of a road slope result.
    /// </summary>
    public enum SlopeAndDirectionKind
    {
        Undefined = 0,
        UpLeft = 1,
        UpRight = 2,
        DownLeft = 3,
        DownRight = 4,
        Flat = 5,
        GradeFalling = 6,
        GradeRising = 7,
        Left = 8
    }
}
