namespace Alrinor.Sprout.Operations.Adjustment
{
    /// <summary>
    /// The analysis of a network adjustment; its callers read the kind under which its results are stored.
    /// </summary>
    internal static class AnalyzeNetworkOperation
    {
        internal const string AdjAnalyzeResultKind = "Network adjustment result";
    }
}
