namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Dimensions used by a calibration record; read as its number, which is kept only when it names a member.
    /// </summary>
    internal enum NumberOfDimensionsUsedForCalibration
    {
    }
}
