/*
 * Builds a GPS baseline record from one text record: Parse hands the string to
 * Conversion.GetFieldHeaders, then copies each recognised header value into a new object through
 * private setters, parsing numbers with the invariant culture. A field whose header is absent or
 * whose text fails to parse keeps its starting value. Callers must therefore test the doubles for
 * NaN, and treat enum fields left at their default as unset.
 */
using System;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Outside code can only read these values: every property has a private setter, so values come
    /// from Parse or stay at the constructor's defaults.
    /// </summary>
    internal sealed class GpsBaseLine
    {
        private Classification classification;
        private double deltaX;
        private double deltaY;
        private double deltaZ;
        private DerivationCode derivationCode;
        private string description;
        private GpsMeasureMethod gpsMeasureMethod;
        private double horizontalPrecision;
        private string pointName;
        private double verticalPrecision;

        public Classification Classification
        {
            get => classification;
            private set => classification = value;
        }

        public double DeltaX
        {
            get => deltaX;
            private set => deltaX = value;
        }

        public double DeltaY
        {
            get => deltaY;
            private set => deltaY = value;
        }

        public double DeltaZ
        {
            get => deltaZ;
            private set => deltaZ = value;
        }

        public DerivationCode DerivationCode
        {
            get => derivationCode;
            private set => derivationCode = value;
        }

        public string Description
        {
            get => description;
            private set => description = value;
        }

        public GpsMeasureMethod GpsMeasureMethod
        {
            get => gpsMeasureMethod;
            private set => gpsMeasureMethod = value;
        }

        public double HorizontalPrecision
        {
            get => horizontalPrecision;
            private set => horizontalPrecision = value;
        }

        public string PointName
        {
            get => pointName;
            private set => pointName = value;
        }

        public double VerticalPrecision
        {
            get => verticalPrecision;
            private set => verticalPrecision = value;
        }

        /// <summary>
        /// Returns null for a null or empty string, and when the header lookup yields null.
        /// Otherwise it always returns an object, even if no key matches, so a non-null result does
        /// not mean any field was filled. Each key is looked up on its own in the dictionary, so
        /// the order of the headers in the input does not matter.
        /// </summary>
        public static GpsBaseLine Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            Dictionary<string, string> fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
            {
                return null;
            }

            GpsBaseLine gpsBaseLine = new GpsBaseLine();

            // The "Class" header feeds DerivationCode, not Classification; the value is assigned
            // only when Conversion.ToDerivationCode returns true.
            if (fieldHeaders.TryGetValue("Class", out string derivationText)
                && Conversion.ToDerivationCode(derivationText, out DerivationCode derivationCode))
            {
                gpsBaseLine.DerivationCode = derivationCode;
            }

            if (fieldHeaders.TryGetValue("Designation", out string name))
            {
                gpsBaseLine.PointName = name;
            }

            // NumberStyles.Any with the invariant culture makes '.' the decimal separator whatever
            // the machine's locale, and allows signs and exponents, so "-1.5E2" becomes -150; text
            // that fails to parse leaves DeltaX at NaN.
            if (fieldHeaders.TryGetValue("DX (m)", out string deltaXText)
                && double.TryParse(deltaXText, NumberStyles.Any, CultureInfo.InvariantCulture, out double deltaXValue))
            {
                gpsBaseLine.DeltaX = deltaXValue;
            }

            if (fieldHeaders.TryGetValue("DY (m)", out string deltaYText)
                && double.TryParse(deltaYText, NumberStyles.Any, CultureInfo.InvariantCulture, out double deltaYValue))
            {
                gpsBaseLine.DeltaY = deltaYValue;
            }

            if (fieldHeaders.TryGetValue("DZ (m)", out string deltaZText)
                && double.TryParse(deltaZText, NumberStyles.Any, CultureInfo.InvariantCulture, out double deltaZValue))
            {
                gpsBaseLine.DeltaZ = deltaZValue;
            }

            if (fieldHeaders.TryGetValue("Description", out string descriptionText))
            {
                gpsBaseLine.Description = descriptionText;
            }

            // The integer must name a defined GpsMeasureMethod member; a number with no matching
            // member is rejected instead of cast, leaving the field at default(GpsMeasureMethod).
            if (fieldHeaders.TryGetValue("GPS Meas", out string measureMethodText)
                && int.TryParse(measureMethodText, NumberStyles.Any, CultureInfo.InvariantCulture, out int measureMethod)
                && Enum.IsDefined(typeof(GpsMeasureMethod), measureMethod))
            {
                gpsBaseLine.GpsMeasureMethod = (GpsMeasureMethod)measureMethod;
            }

            // Same defined-member check as for GpsMeasureMethod, read from the "Classification"
            // header.
            if (fieldHeaders.TryGetValue("Classification", out string classificationText)
                && int.TryParse(classificationText, NumberStyles.Any, CultureInfo.InvariantCulture, out int classificationValue)
                && Enum.IsDefined(typeof(Classification), classificationValue))
            {
                gpsBaseLine.Classification = (Classification)classificationValue;
            }

            if (fieldHeaders.TryGetValue("H.Prec (m)", out string horizontalText)
                && double.TryParse(horizontalText, NumberStyles.Any, CultureInfo.InvariantCulture, out double horizontal))
            {
                gpsBaseLine.HorizontalPrecision = horizontal;
            }

            if (fieldHeaders.TryGetValue("V.Prec (m)", out string verticalText)
                && double.TryParse(verticalText, NumberStyles.Any, CultureInfo.InvariantCulture, out double vertical))
            {
                gpsBaseLine.VerticalPrecision = vertical;
            }

            return gpsBaseLine;
        }

        public GpsBaseLine()
        {
            // Starts all five doubles at NaN so a missing or unparsable value can be told apart
            // from a real 0.0; strings stay null and enums stay at their default value.
            deltaX = (deltaY = (deltaZ = (horizontalPrecision = (verticalPrecision = double.NaN))));
        }
    }
}
