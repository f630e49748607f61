namespace Alrinor.Sprout.Data.Ascii.Export
{
    /// <summary>
    /// Whether points in roles other than the main ones are exported.
    /// </summary>
    internal enum OutOfSightState
    {
        Show,
        OmitOutOfSight
    }
}
