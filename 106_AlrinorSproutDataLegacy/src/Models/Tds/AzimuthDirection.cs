namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Azimuth direction of a mode setup record (AD field: 0 north, 1 south).
    /// </summary>
    internal enum AzimuthDirection
    {
        North,
        South
    }
}
