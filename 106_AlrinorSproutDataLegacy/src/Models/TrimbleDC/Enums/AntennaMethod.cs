namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Antenna height record digit of how the height was measured.
    /// </summary>
    internal enum AntennaMethod
    {
        Uncorrected,
        True
    }
}
