namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Geodetic flags of a GPS edit point record; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum GeodeticFlags
    {
    }
}
