/*
 * Turns a text record into a remote elevation observation. Conversion.GetFieldHeaders splits the
 * input into named fields, and each known field found is copied onto a new instance. Numeric
 * fields are copied only when they parse. Numbers left unset stay NaN from the constructor, so
 * callers can tell a missing reading from zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class RemoteElevationRecord
    {
        public string Description { get; private set; }

        public double ForesightElevation { get; private set; }

        public string OccupiedPoint { get; private set; }

        public double SlopeDistance { get; private set; }

        public double ZenithAngle { get; private set; }

        /// <summary>
        /// Returns null for null or empty input, or when header extraction gives null. Otherwise it
        /// always returns an instance, even when no field matched.
        /// </summary>
        public static RemoteElevationRecord Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
                return (RemoteElevationRecord)null;
            Dictionary<string, string> fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
                return (RemoteElevationRecord)null;
            RemoteElevationRecord elevationRecord = new RemoteElevationRecord();
            string str;
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7226), out str))
                elevationRecord.OccupiedPoint = str;
            double result1;
            // NumberStyles.Any with invariant info reads "1,234.5" as 1234.5 whatever the machine
            // culture is. A failed parse leaves the property at NaN.
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6598), out str) && double.TryParse(str, NumberStyles.Any, (IFormatProvider)NumberFormatInfo.InvariantInfo, out result1))
                elevationRecord.SlopeDistance = result1;
            double result2;
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7322), out str) && double.TryParse(str, NumberStyles.Any, (IFormatProvider)NumberFormatInfo.InvariantInfo, out result2))
                elevationRecord.ZenithAngle = result2;
            double result3;
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7370), out str) && double.TryParse(str, NumberStyles.Any, (IFormatProvider)NumberFormatInfo.InvariantInfo, out result3))
                elevationRecord.ForesightElevation = result3;
            string str1;
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6430), out str1))
                elevationRecord.Description = str1;
            return elevationRecord;
        }

        /// <summary>
        /// NaN marks absent numeric readings, while the string properties stay null.
        /// </summary>
        public RemoteElevationRecord()
        {
            this.ForesightElevation = double.NaN;
            this.SlopeDistance = double.NaN;
            this.ZenithAngle = double.NaN;
        }
    }
}
