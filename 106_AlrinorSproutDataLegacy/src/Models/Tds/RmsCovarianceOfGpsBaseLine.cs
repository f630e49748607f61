/*
 * Builds an RmsCovarianceOfGpsBaseLine from one text record that holds a GPS baseline's variances,
 * covariances, error scale, derivation code and minimum satellite count. Parse hands the string to
 * Conversion.GetFieldHeaders, which returns a dictionary keyed by Conversion's field codes. Parse
 * then looks up each known code on its own and keeps only values that parse. Properties have
 * private setters, so Parse is the only way to fill them. Callers must tell apart three cases: a
 * null result, NaN doubles and zero or default members.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class RmsCovarianceOfGpsBaseLine
    {
        /// <summary>
        /// NaN marks every double as "not present or not parseable", so a caller can tell a missing
        /// value from a real 0.0. The int and enum members get no such sentinel: they stay 0 and
        /// default(DerivationCode).
        /// </summary>
        public RmsCovarianceOfGpsBaseLine()
        {
            CovarianceXY = double.NaN;
            CovarianceXZ = double.NaN;
            CovarianceYZ = double.NaN;
            ErrorScale = double.NaN;
            VarianceX = double.NaN;
            VarianceY = double.NaN;
            VarianceZ = double.NaN;
        }

        public double CovarianceXY { get; private set; }
        public double CovarianceXZ { get; private set; }
        public double CovarianceYZ { get; private set; }
        public DerivationCode DerivationCode { get; private set; }
        public double ErrorScale { get; private set; }
        public int MinimumNumberSvDuringObservation { get; private set; }
        public double VarianceX { get; private set; }
        public double VarianceY { get; private set; }
        public double VarianceZ { get; private set; }

        /// <summary>
        /// Returns null for a null or empty string, or when the header split fails. Otherwise it
        /// returns an object even if no field matched, so a caller has to check each value.
        /// </summary>
        public static RmsCovarianceOfGpsBaseLine Parse(string value)
        {
            Dictionary<string, string> columnHeaders;

            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            columnHeaders = Conversion.GetFieldHeaders(value);

            if (columnHeaders == null)
            {
                return null;
            }

            RmsCovarianceOfGpsBaseLine rmsCovarianceOfGpsBaseLine = new RmsCovarianceOfGpsBaseLine();

            if (columnHeaders.TryGetValue(Conversion.CodeDerivationCode, out string field))
            {
                // The value is assigned only when Conversion.ToDerivationCode reports success. An
                // unknown code therefore leaves the enum at its default rather than failing the
                // parse.
                if (Conversion.ToDerivationCode(field, out DerivationCode derivationCode))
                {
                    rmsCovarianceOfGpsBaseLine.DerivationCode = derivationCode;
                }
            }

            if (columnHeaders.TryGetValue(Conversion.CodeErrorScale, out string field2))
            {
                // With NumberStyles.Any and the invariant culture, "." is the decimal point and
                // exponents are allowed, so "1.2E-05" gives 0.000012. A value that fails to parse
                // leaves ErrorScale as NaN.
                if (double.TryParse(field2, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    rmsCovarianceOfGpsBaseLine.ErrorScale = result;
                }
            }

            if (columnHeaders.TryGetValue(Conversion.CodeMinimumNumberOfSvsDuringObservation, out string field3))
            {
                // NumberStyles.Any also lets int parsing accept a decimal point when only zeros
                // follow it. "7.0" gives 7, while "7.5" fails and leaves the count at 0.
                if (int.TryParse(field3, NumberStyles.Any, CultureInfo.InvariantCulture, out int result2))
                {
                    rmsCovarianceOfGpsBaseLine.MinimumNumberSvDuringObservation = result2;
                }
            }

            if (columnHeaders.TryGetValue(Conversion.CodeVarianceX, out string field4))
            {
                if (double.TryParse(field4, NumberStyles.Any, CultureInfo.InvariantCulture, out double result3))
                {
                    rmsCovarianceOfGpsBaseLine.VarianceX = result3;
                }
            }

            if (columnHeaders.TryGetValue(Conversion.CodeVarianceY, out string field5))
            {
                if (double.TryParse(field5, NumberStyles.Any, CultureInfo.InvariantCulture, out double result4))
                {
                    rmsCovarianceOfGpsBaseLine.VarianceY = result4;
                }
            }

            if (columnHeaders.TryGetValue(Conversion.CodeVarianceZ, out string field6))
            {
                if (double.TryParse(field6, NumberStyles.Any, CultureInfo.InvariantCulture, out double result5))
                {
                    rmsCovarianceOfGpsBaseLine.VarianceZ = result5;
                }
            }

            // The three covariance fields are read the same way as the variances. Any one of them
            // can stay NaN on its own while the others are set.
            if (columnHeaders.TryGetValue(Conversion.CodeCovarianceXy, out string field7))
            {
                if (double.TryParse(field7, NumberStyles.Any, CultureInfo.InvariantCulture, out double result6))
                {
                    rmsCovarianceOfGpsBaseLine.CovarianceXY = result6;
                }
            }

            if (columnHeaders.TryGetValue(Conversion.CodeCovarianceXz, out string field8))
            {
                if (double.TryParse(field8, NumberStyles.Any, CultureInfo.InvariantCulture, out double result7))
                {
                    rmsCovarianceOfGpsBaseLine.CovarianceXZ = result7;
                }
            }

            if (columnHeaders.TryGetValue(Conversion.CodeCovarianceYz, out string field9))
            {
                if (double.TryParse(field9, NumberStyles.Any, CultureInfo.InvariantCulture, out double result8))
                {
                    rmsCovarianceOfGpsBaseLine.CovarianceYZ = result8;
                }
            }

            // The returned object may mix parsed values with NaN and default values, depending on
            // which fields were present and valid.
            return rmsCovarianceOfGpsBaseLine;
        }
    }
}
