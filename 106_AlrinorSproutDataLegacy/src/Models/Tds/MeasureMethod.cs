namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// How a GPS antenna height was measured; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum MeasureMethod
    {
    }
}
