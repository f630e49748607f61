using System;
using Alrinor.Sprout.Dom.Infrastructure;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Static extensions for IResult interface
    /// </summary>
    public static class ResultExtensions
    {
        #region  Public Methods

        /// <summary>
        /// Determines whether the result is the result of a GNSS processing.
        /// </summary>
        /// 
        /// <param name="result">
        /// The result to examine.
        /// </param>
        public static bool IsGNSSProcessingResult(this IResult result)
        {
            // A null result yields a null kind, so this returns false instead of throwing; the
            // comparison is ordinal and case-sensitive.
            return string.Equals(result?.ResultKind, ResultKind.GNSSProcessing);
        }

        /// <summary>
        /// Determines whether the result is a loops result.
        /// </summary>
        /// 
        /// <param name="result">
        /// The result to examine.
        /// </param>
        public static bool IsLoopsResult(this IResult result)
        {
            // Null results give false here as well, since the kind must match exactly.
            return string.Equals(result?.ResultKind, ResultKind.Loops);
        }

        /// <summary>
        /// Determines whether the result is an mvs processing result.
        /// </summary>
        /// 
        /// <param name="result">
        /// The result to examine.
        /// </param>
        public static bool IsMvsProcessingResult(this IResult result)
        {
            // Same exact, case-sensitive match; a null result is simply not an mvs processing
            // result.
            return string.Equals(result?.ResultKind, ResultKind.MvsProcessing);
        }

        /// <summary>
        /// Determines whether the result is a network adjustment.
        /// </summary>
        /// 
        /// <param name="result">
        /// The result to examine.
        /// </param>
        public static bool IsNetworkAdjustment(this IResult result)
        {
            // The kind checked is NetworkProcessing, so any network processing result counts as an
            // adjustment.
            return string.Equals(result?.ResultKind, ResultKind.NetworkProcessing);
        }

        /// <summary>
        /// Determines whether the result is a pre-analysis result.
        /// </summary>
        /// <param name="result">The result to examine.</param>
        public static bool IsPreAnalysisResult(this IResult result)
        {
            // Matches only the point cloud pre-analysis kind; other pre-analysis kinds return
            // false.
            return string.Equals(result?.ResultKind, ResultKind.PointCloudPreAnalysis);
        }
        #endregion
    }
}
