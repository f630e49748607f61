namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Area of a Danish projection; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum LocationIndicatorDenmark
    {
    }
}
