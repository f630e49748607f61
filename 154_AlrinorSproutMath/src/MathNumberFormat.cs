using System;
using System.Globalization;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// The separators used when numbers are written, with a culture that carries the same
    /// separators for the framework's own number formats.
    /// </summary>
    public sealed class MathNumberFormat
    {
        public MathNumberFormat(CultureInfo culture, char decimalSeparator, char groupSeparator, bool useGroupSeparator)
        {
            if (culture == null)
            {
                throw new ArgumentNullException(nameof(culture));
            }

            var numberFormat = (CultureInfo)culture.Clone();
            numberFormat.NumberFormat.NumberDecimalSeparator = decimalSeparator.ToString();
            numberFormat.NumberFormat.NumberGroupSeparator = groupSeparator.ToString();
            Culture = numberFormat;
            DecimalSeparator = decimalSeparator;
            GroupSeparator = groupSeparator;
            UseGroupSeparator = useGroupSeparator;
            var sizes = culture.NumberFormat.NumberGroupSizes;
            GroupSize = sizes.Length > 0 && sizes[0] > 0 ? sizes[0] : 3;
        }

        /// <summary>Separators of the current culture, without grouping.</summary>
        public static MathNumberFormat Default { get; } = FromCulture(CultureInfo.CurrentCulture, false);

        /// <summary>Separators of the current culture, with grouping.</summary>
        public static MathNumberFormat General { get; } = FromCulture(CultureInfo.CurrentCulture, true);

        /// <summary>Point as decimal separator, no grouping.</summary>
        public static MathNumberFormat Invariant { get; } = FromCulture(CultureInfo.InvariantCulture, false);

        public CultureInfo Culture { get; }

        public char DecimalSeparator { get; }

        public char GroupSeparator { get; }

        public int GroupSize { get; }

        public bool UseGroupSeparator { get; }

        private static MathNumberFormat FromCulture(CultureInfo culture, bool useGroupSeparator)
        {
            var numberFormat = culture.NumberFormat;
            return new MathNumberFormat(
                culture,
                numberFormat.NumberDecimalSeparator[0],
                numberFormat.NumberGroupSeparator.Length > 0 ? numberFormat.NumberGroupSeparator[0] : ' ',
                useGroupSeparator);
        }
    }
}
