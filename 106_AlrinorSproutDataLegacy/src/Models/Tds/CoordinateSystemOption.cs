namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Coordinate system option of a record; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum CoordinateSystemOption
    {
    }
}
