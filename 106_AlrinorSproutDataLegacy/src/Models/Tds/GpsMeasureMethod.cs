namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// GPS measuring method of a position; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum GpsMeasureMethod
    {
    }
}
