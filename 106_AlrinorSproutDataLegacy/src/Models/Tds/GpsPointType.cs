namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Point type of a GPS point record; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum GpsPointType
    {
    }
}
