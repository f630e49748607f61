/*
 * Holds compile-time string constants: one audit text, one result label and four exception
 * messages. Being const, each value is copied into the code that uses it when that code is built,
 * so changing a text needs that code rebuilt.
 */
namespace Alrinor.Sprout.Operations.Adjustment
{
    /// <summary>
    /// Exception messages and result texts of the adjustment operations.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Unlike the other texts, this value is one word with no spaces.
        /// </summary>
        internal const string ADJ_AUDIT_TEXT_COMPUTE_PRE_ANALYSIS = "ComputePreAnalysis";
        internal const string AdjustmentNotSupportedOnlyLevelLineApplicationAdded = "The adjustment is not supported in this coordinate system.";
        internal const string ADJ_TEXT_LATEST_COMPUTE_PRE_ANALYSIS = "Latest pre-analysis";
        internal const string EXC_COORDINATESYSTEM_NOT_SUPPORTED = "The coordinate system is not supported for a pre-analysis.";
        internal const string StoreNetworkResultOperation_InvalidIdentity_ = "The adjustment result has no valid identity.";
        internal const string StoreNetworkResultOperation_MissingTechnicalPoint_ = "A technical point of the adjustment result is missing.";
    }
}
