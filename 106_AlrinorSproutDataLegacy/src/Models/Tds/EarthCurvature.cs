namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Earth curvature setting of a mode setup record (EC field: 0 off, 1 on).
    /// </summary>
    internal enum EarthCurvature
    {
        Off,
        On
    }
}
