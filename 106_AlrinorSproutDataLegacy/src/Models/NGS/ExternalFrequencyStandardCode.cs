namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    /// External frequency standard of a station record, written by its name.
    /// </summary>
    internal enum ExternalFrequencyStandardCode
    {
        None
    }
}
