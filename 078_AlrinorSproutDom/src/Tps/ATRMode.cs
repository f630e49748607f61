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
    }
}
