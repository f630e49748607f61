namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// The direction in which a road offset is applied.
    /// </summary>
    public enum OffsetDirectionKind
    {
        Undefined = 0,
        Left = 1,
        Right = 2,
        Horizontal = 3,
        Perpendicular = 4,
        Radial = 5,
        Vertical = 6
    }
}
