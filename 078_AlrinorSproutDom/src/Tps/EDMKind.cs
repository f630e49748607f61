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
        SpectraDot = 6,
        Coded = 7,
        LongRange = 8,
        NoMeasurement = 9,
        Prism = 10,
        Reflector = 11,
        Reflectorless = 12,
        Tape = 13,
        Coax = 14,
        Invar = 15,
        NoDistance = 16,
        ReflectorTracking = 17,
        ReflectorlessTracking = 18,
        Electronic = 19,
        Infrared = 20,
        Mechanical = 21,
        Visible = 22,
        Distance = 23,
        FastAtr = 24,
        Integrated = 25,
        RBL360 = 26,
        Laser = 27
    }
}
