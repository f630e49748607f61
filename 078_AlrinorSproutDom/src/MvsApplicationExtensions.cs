/*
 * Provides statistics and lookups over a multi-view stereo application's results. The public
 * median/MAD entry point passes the application's two stereo-pair lists (control and check points)
 * to an internal overload, which filters out NaN reprojection errors per list and hands each to a
 * private routine that sorts once for the median and again for the absolute deviations. The
 * normalized variant builds on that result and scales it. The membership and presence checks look
 * at the same five result slots: the orientation result plus the sparse cloud, dense cloud, DSM
 * and orthophoto processing results.
 */
namespace Alrinor.Sprout.Dom;

using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;

public static class MvsApplicationExtensions
{
    #region Public methods

    public static bool ComputeMedianAndMedianAbsoluteDeviationValues(
        this IMvsApplication mvsApplication,
        out double medianMeanReprojectionErrorControlPoints,
        out double madControlPoints,
        out double medianMeanReprojectionErrorCheckPoints,
        out double madCheckPoints)
    {
        // The application's control-point and check-point lists become the two lists of the
        // internal overload, so each list's statistics fill their own pair of outputs.
        return ComputeMedianAndMedianAbsoluteDeviationValues(mvsApplication.GroundControlPointsResult, mvsApplication.VerificationGroundControlPointsResult,
            out medianMeanReprojectionErrorControlPoints, out madControlPoints, out medianMeanReprojectionErrorCheckPoints, out madCheckPoints);
    }

    public static bool ComputeMedianAndNormalizedMedianAbsoluteDeviationValues(
        this IMvsApplication mvsApplication,
        out double medianMeanReprojectionErrorControlPoints,
        out double nmadControlPoints,
        out double medianMeanReprojectionErrorCheckPoints,
        out double nmadCheckPoints)
    {
        double madControlPoints;
        double madCheckPoints;
        if (!mvsApplication.ComputeMedianAndMedianAbsoluteDeviationValues(
                out medianMeanReprojectionErrorControlPoints,
                out madControlPoints,
                out medianMeanReprojectionErrorCheckPoints,
                out madCheckPoints))
        {
            // When the MAD step fails, both inputs were null and every output is NaN, so the
            // normalized values are set to NaN to match.
            nmadControlPoints = double.NaN;
            nmadCheckPoints = double.NaN;

            return false;
        }

        const double normalizationFactor = 1.4826; // accounts for the fact that for
                                                   // normally
                                                   // distributed data E[MAD] =
                                                   // Φ-1(3/4) * 𝜎 ≈ 0.6745 * 𝜎 ≈
                                                   // (1/1.4826) * 𝜎
        nmadControlPoints = normalizationFactor * madControlPoints;
        // A true result can still carry NaN here, because an empty or all-NaN list leaves its MAD
        // as NaN and multiplying keeps it NaN.
        nmadCheckPoints = normalizationFactor * madCheckPoints;

        return true;
    }

    public static bool ContainsMvsProcessingResult(this IMvsApplication mvsApplication, IMvsProcessingResult mvsProcessingResult)
    {
        return mvsApplication.ContainsMvsProcessingResult(mvsProcessingResult.IdNoThrow());
    }

    public static bool ContainsMvsProcessingResult(this IMvsApplication mvsApplication, string mvsProcessingResult)
    {
        // A null application or a null or empty id yields false, so an empty id never matches a
        // slot that has no result.
        if (mvsApplication is null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(mvsProcessingResult))
        {
            return false;
        }

        // string.Equals compares ordinally, and a slot that is null anywhere along its ?. chain
        // gives null, which never equals the non-empty id.
        if (string.Equals(mvsProcessingResult, mvsApplication.OrientationResult)
            || string.Equals(mvsProcessingResult, mvsApplication.SparsePointCloud?.MvsProcessingResult?.Result)
            || string.Equals(mvsProcessingResult, mvsApplication.DensePointCloud?.MvsProcessingResult?.Result)
            || string.Equals(mvsProcessingResult, mvsApplication.DSM?.MvsProcessingResult?.Result)
            || string.Equals(mvsProcessingResult, mvsApplication.Orthophoto?.MvsProcessingResult?.Result))
        {
            return true;
        }

        return false;
    }

    public static bool HasMvsProcessingResult(this IMvsApplication mvsApplication)
    {
        if (mvsApplication is null)
        {
            return false;
        }

        // Returns true as soon as any of the five slots holds a non-empty result string.
        return !string.IsNullOrEmpty(mvsApplication.OrientationResult)
            || !string.IsNullOrEmpty(mvsApplication.SparsePointCloud?.MvsProcessingResult?.Result)
            || !string.IsNullOrEmpty(mvsApplication.DensePointCloud?.MvsProcessingResult?.Result)
            || !string.IsNullOrEmpty(mvsApplication.DSM?.MvsProcessingResult?.Result)
            || !string.IsNullOrEmpty(mvsApplication.Orthophoto?.MvsProcessingResult?.Result);
    }

    #endregion

    #region Internal methods

    internal static bool ComputeMedianAndMedianAbsoluteDeviationValues(this List<IStereoPair> groundControlPoints, List<IStereoPair> verificationGroundControlPoints,
        out double medianMeanReprojectionErrorControlPoints, out double madControlPoints, out double medianMeanReprojectionErrorCheckPoints, out double madCheckPoints)
    {
        medianMeanReprojectionErrorControlPoints = double.NaN;
        madControlPoints = double.NaN;
        medianMeanReprojectionErrorCheckPoints = double.NaN;
        madCheckPoints = double.NaN;

        // False comes only when both lists are null; a single null or empty list still returns
        // true with that list's outputs left NaN.
        if (groundControlPoints == null && verificationGroundControlPoints == null)
        {
            return false;
        }

        if (groundControlPoints?.Count > 0)
        {
            // NaN reprojection errors are dropped before sorting, so they never shift the median
            // or the MAD.
            ComputeMedianAndMedianAbsoluteDeviationValues(
                groundControlPoints.Select(gcp => gcp.MeanReprojectionError).Where(mre => !double.IsNaN(mre)),
                out medianMeanReprojectionErrorControlPoints, out madControlPoints);
        }

        if (verificationGroundControlPoints?.Count > 0)
        {
            ComputeMedianAndMedianAbsoluteDeviationValues(
                verificationGroundControlPoints.Select(gcp => gcp.MeanReprojectionError).Where(mre => !double.IsNaN(mre)),
                out medianMeanReprojectionErrorCheckPoints, out madCheckPoints);
        }

        return true;
    }

    private static void ComputeMedianAndMedianAbsoluteDeviationValues(
        IEnumerable<double> values,
        out double median,
        out double madPoints)
    {
        median = double.NaN;
        madPoints = double.NaN;

        // Every output starts as NaN and stays that way when no values remain after filtering.
        var sorted = values.OrderBy(mre => mre).ToList();
        var n = sorted.Count;

        if (n == 0)
        {
            return;
        }

        // Even count takes the mean of the two middle values, odd count the single middle one:
        // [1,2,3,10] gives 0.5*(2+3)=2.5, and [1,2,9] gives index ((3+1)/2)-1=1, so 2.
        var mreMedian = (n % 2) == 0 ? 0.5 * (sorted[(n / 2) - 1] + sorted[(n / 2) + 0]) : sorted[((n + 1) / 2) - 1];
        median = mreMedian;

        // compute the "median absolute deviation" (MAD)
        var sortedAbsoluteDeviations = sorted.Select(mre => System.Math.Abs(mre - mreMedian)).OrderBy(mre => mre).ToList();
        // The same middle rule is applied to the sorted deviations: for [1,2,3,10] with median
        // 2.5, deviations sort to [0.5,0.5,1.5,7.5], so the MAD is 0.5*(0.5+1.5)=1.0.
        var mad = (n % 2) == 0
            ? 0.5 * (sortedAbsoluteDeviations[(n / 2) - 1] + sortedAbsoluteDeviations[(n / 2) + 0])
            : sortedAbsoluteDeviations[((n + 1) / 2) - 1];

        madPoints = mad;
    }

    #endregion

}
