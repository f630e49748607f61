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

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        PinPoint = 5,
        SpectraDot = 6
    }
}
