namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// The automatic target recognition mode of a TPS measurement.
    /// </summary>
    public enum ATRMode
    {
        Unknown = 0,
        Off = 1,
        On = 2,
        Lock = 3,
        Disabled = 4,
        Enabled = 5,
        ATRlock = 6,
        ATRoff = 7,
        ATRon = 8,
        Ignored = 9,
        ATRQuad = 10,
        Search = 11,
        Track = 12
    }
}
