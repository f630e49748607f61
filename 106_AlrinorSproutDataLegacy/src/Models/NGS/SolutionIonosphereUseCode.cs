namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    /// Ionosphere use code of a session or station record, written as its number.
    /// </summary>
    internal enum SolutionIonosphereUseCode
    {
        None
    }
}
