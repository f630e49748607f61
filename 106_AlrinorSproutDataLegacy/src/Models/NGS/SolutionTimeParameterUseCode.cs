namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    /// Time parameter use code of a session or station record, written as its number.
    /// </summary>
    internal enum SolutionTimeParameterUseCode
    {
        TimeParametersSolved
    }
}
