using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Specifies a TDS repeat directional job observation between two points from both direct and reverse instrument set-ups.
    /// </summary>
    internal sealed class RepeatDirectional
    {
        /// <summary>Gets the backsight direct.</summary>
        /// <value>The backsight direct.</value>
        public double BacksightDirect { get; private set; }

        /// <summary>Gets the index of the backsight direct.</summary>
        /// <value>The index of the backsight direct.</value>
        public int BacksightDirectIndex { get; private set; }

        /// <summary>Gets the backsight reverse.</summary>
        /// <value>The backsight reverse.</value>
        public double BacksightReverse { get; private set; }

        /// <summary>Gets the index of the backsight reverse.</summary>
        /// <value>The index of the backsight reverse.</value>
        public int BacksightReverseIndex { get; private set; }

        /// <summary>Gets the foresight direct.</summary>
        /// <value>The foresight direct.</value>
        public double ForesightDirect { get; private set; }

        /// <summary>Gets the index of the foresight direct.</summary>
        /// <value>The index of the foresight direct.</value>
        public int ForesightDirectIndex { get; private set; }

        /// <summary>Gets the foresight reverse.</summary>
        /// <value>The foresight reverse.</value>
        public double ForesightReverse { get; private set; }

        /// <summary>Gets the index of the foresight reverse.</summary>
        /// <value>The index of the foresight reverse.</value>
        public int ForesightReverseIndex { get; private set; }

        /// <summary>Gets the zenith direct.</summary>
        /// <value>The zenith direct.</value>
        public double ZenithDirect { get; private set; }

        /// <summary>Gets the index of the zenith direct.</summary>
        /// <value>The index of the zenith direct.</value>
        public int ZenithDirectIndex { get; private set; }

        /// <summary>Gets the zenith reverse.</summary>
        /// <value>The zenith reverse.</value>
        public double ZenithReverse { get; private set; }

        /// <summary>Gets the index of the zenith reverse.</summary>
        /// <value>The index of the zenith reverse.</value>
        public int ZenithReverseIndex { get; private set; }

        /// <summary>
        /// Parses the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// If the <paramref name="value" /> is successfully parsed, a new instance of this class, otherwise null.
        /// </returns>
        public static RepeatDirectional Parse(string value)
        {
            // A null or empty record yields null rather than an empty object, so callers must
            // check for null before reading any field.
            if (string.IsNullOrEmpty(value))
                return (RepeatDirectional)null;
            // A null header map means the record could not be split into labelled fields; that is
            // also reported as null rather than as an object full of NaN.
            Dictionary<string, string> fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
                return (RepeatDirectional)null;
            // From here the result is always a non-null object, even if no label below is found;
            // each missing or unparsable field keeps its constructor default.
            RepeatDirectional repeatDirectional1 = new RepeatDirectional();
            string str1;
            int result1;
            double result2;
            // Index and angle are set together and only when both parse, so a NaN angle always
            // pairs with an index of zero.
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6670), out str1) && Conversion.TryGetIndexedValue(str1, out result1, out result2))
            {
                repeatDirectional1.BacksightDirectIndex = result1;
                repeatDirectional1.BacksightDirect = result2;
            }
            string str2;
            int result3;
            double result4;
            // Each label is looked up independently; a missing foresight direct field does not
            // stop the reverse or zenith fields from being read.
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6686), out str2) && Conversion.TryGetIndexedValue(str2, out result3, out result4))
            {
                repeatDirectional1.ForesightDirectIndex = result3;
                repeatDirectional1.ForesightDirect = result4;
            }
            string str3;
            int result5;
            double result6;
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7338), out str3) && Conversion.TryGetIndexedValue(str3, out result5, out result6))
            {
                repeatDirectional1.ZenithDirectIndex = result5;
                repeatDirectional1.ZenithDirect = result6;
            }
            string str4;
            int result7;
            double result8;
            // The reverse-face labels are read after the direct ones, but no value depends on
            // another, so this order can change freely.
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7346), out str4) && Conversion.TryGetIndexedValue(str4, out result7, out result8))
            {
                repeatDirectional1.BacksightReverseIndex = result7;
                repeatDirectional1.BacksightReverse = result8;
            }
            string str5;
            int result9;
            double result10;
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7354), out str5) && Conversion.TryGetIndexedValue(str5, out result9, out result10))
            {
                repeatDirectional1.ForesightReverseIndex = result9;
                repeatDirectional1.ForesightReverse = result10;
            }
            string str6;
            int result11;
            double result12;
            if (fieldHeaders.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7362), out str6) && Conversion.TryGetIndexedValue(str6, out result11, out result12))
            {
                repeatDirectional1.ZenithReverseIndex = result11;
                repeatDirectional1.ZenithReverse = result12;
            }
            // A record with none of the six labels still returns an instance in which all angles
            // are NaN and all indexes are zero.
            return repeatDirectional1;
        }

        /// <summary>Initializes a new instance of the <see cref="RepeatDirectional" /> class.</summary>
        public RepeatDirectional()
        {
            // NaN marks an angle that was absent or failed to parse, so a real reading of zero can
            // be told apart; the index properties have no such marker and stay at zero.
            this.BacksightDirect = double.NaN;
            this.BacksightReverse = double.NaN;
            this.ForesightDirect = double.NaN;
            this.ForesightReverse = double.NaN;
            this.ZenithDirect = double.NaN;
            this.ZenithReverse = double.NaN;
        }
    }
}
