namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Job record digit: whether the atmospheric correction is applied.
    /// </summary>
    internal enum AtmosCorrection
    {
        No,
        Yes
    }
}
