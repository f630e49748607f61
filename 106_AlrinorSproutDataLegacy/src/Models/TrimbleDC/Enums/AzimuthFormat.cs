namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Azimuth reference of a projection.
    /// </summary>
    internal enum AzimuthFormat
    {
        Grid = 1
    }
}
