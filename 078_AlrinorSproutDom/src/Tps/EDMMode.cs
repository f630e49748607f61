namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// The distance measurement mode of a TPS instrument.
    /// </summary>
    public enum EDMMode
    {
        Unknown = 0,
        Standard = 1,
        Precise = 2,
        Fast = 3,
        Tracking = 4,
        RapidTracking = 5,
        Averaging = 6,
        SynchroTrack = 7,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        NoEDM,
        Normal = 8,
        SyncroTracking = 9,
        FastTracking = 10,
        ContinousRapid = 11,
        ContinuousFast = 12,
        None = 13,
        NormalMeasurement = 14,
        PrismReflectorless_Standard = 15,
        PrismReflectorless_Tracking = 16,
        Reflectorless_RedTape = 17,
        StandardIr = 18,
        FastIr = 19
    }
}
