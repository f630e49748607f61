namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    /// Nominal accuracy code of a vector, written as its number.
    /// </summary>
    internal enum VectorNominalAccuracyCode
    {
        OrderB
    }
}
