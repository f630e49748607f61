namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// The kind of distance meter a TPS measurement was taken with.
    /// </summary>
    public enum EDMKind
    {
        Unknown = 0,
        None = 1,
        InfraredLaser = 2,
        RedLaser = 3,
        LongRangeRedLaser = 4,
    }
}
