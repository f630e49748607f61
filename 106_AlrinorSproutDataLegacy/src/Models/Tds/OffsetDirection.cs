namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Offset direction of a cut sheet or slope staking record; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum OffsetDirection
    {
    }
}
