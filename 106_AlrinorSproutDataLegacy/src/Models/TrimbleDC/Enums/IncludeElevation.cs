namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Job record digit: whether elevations are kept.
    /// </summary>
    internal enum IncludeElevation
    {
        No,
        Yes
    }
}
