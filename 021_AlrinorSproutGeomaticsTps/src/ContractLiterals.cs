namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Argument names used in contract checks.
    /// </summary>
    internal static class ContractLiterals
    {
        internal const string ArgsObject = "obj";
    }
}
