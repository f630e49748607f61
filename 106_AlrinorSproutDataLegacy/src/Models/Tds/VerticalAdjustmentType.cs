namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Vertical adjustment type of a vertical calibration record; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum VerticalAdjustmentType
    {
    }
}
