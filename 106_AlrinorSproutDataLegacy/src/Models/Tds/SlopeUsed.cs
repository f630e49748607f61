namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Slope used by a slope staking record; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum SlopeUsed
    {
    }
}
