/*
 * Declares two-letter field codes as constants on the abstract partial Conversion class, so every
 * part of that class uses the same text for each field.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS datum grid and GPS baseline covariance records.
    /// </summary>
    internal abstract partial class Conversion
    {
        internal const string CodeFile = "FN";
        internal const string CodeDerivationCode = "DC";
        internal const string CodeErrorScale = "ES";
        internal const string CodeMinimumNumberOfSvsDuringObservation = "SV";
        /// <summary>
        /// The three variances and three covariances are the six distinct entries of a symmetric
        /// 3×3 X, Y, Z covariance matrix.
        /// </summary>
        internal const string CodeVarianceX = "VX";
        internal const string CodeVarianceY = "VY";
        internal const string CodeVarianceZ = "VZ";
        internal const string CodeCovarianceXy = "XY";
        internal const string CodeCovarianceXz = "XZ";
        internal const string CodeCovarianceYz = "YZ";
    }
}
