namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Enums
{
    /// <summary>
    /// Whether a geoid model or correction is used; written as its number.
    /// </summary>
    internal enum ModelUsageKind
    {
        None,
        Used
    }
}
