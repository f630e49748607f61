namespace Alrinor.Sprout.Operations.Adjustment
{
    /// <summary>
    /// Audit-log kinds of the adjustment operations.
    /// </summary>
    internal static class Strings
    {
        internal static class Auditlog
        {
            internal static class Operation
            {
                internal const string ClearNetworkResult = "ClearNetworkResult";
            }
        }
    }
}
