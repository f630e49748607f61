/*
 * Formats integers, doubles, dates, times, time spans, GUIDs and byte arrays as strings, filling
 * char buffers by hand instead of going through composite formatting. Except for the byte-array
 * formatter, each method that builds text itself rents a char buffer from ArrayPool<Char>.Shared,
 * sized for its longest possible result, pins it with fixed, and returns it in a finally block.
 * All but the GUID formatter fill the buffer from its last slot backwards, so the rightmost field
 * is written first: seconds before minutes before hours, and the date after the time. The private
 * AddDate and AddDatePart helpers take the pinned pointer and the index by reference, so they
 * continue the same backward fill. Overloads without a MathNumberFormat use
 * MathNumberFormat.Default, and date layout not given explicitly comes from MathTimeFormat.
 */
using System;
using System.Buffers;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Math {
    /// <summary>
    /// Holds no state beyond read-only lookup tables, which the static constructor fills once
    /// before any method runs.
    /// </summary>
    public static class FastConvert {
        /// <summary>
        /// Uppercase hexadecimal digit table: slots 0–9 hold '0'–'9' and slots 10–15 hold 'A'–'F'.
        /// The GUID and byte-array formatters index it directly with a nibble value from 0 to 15.
        /// </summary>
        private static readonly Char[] Chars;
        /// <summary>
        /// Holds 2^-53, not 2^53. The double formatter adds (1 + integer part) times this value to
        /// the fraction before rounding half up, so the bias grows with the magnitude of the
        /// number.
        /// </summary>
        private static readonly Double Double2Pow53;
        /// <summary>
        /// Powers 10^0 through 10^9, indexed by precision, used to scale the fraction in the double
        /// formatter. That path is only reached with precision 1–8, because precision 0 and
        /// precision 9 or more leave earlier.
        /// </summary>
        private static readonly Double[] DoublePowerOf10;
        /// <summary>
        /// Integer twin of DoublePowerOf10. The rounded fraction is compared against it to detect a
        /// carry into the integer part.
        /// </summary>
        private static readonly UInt32[] UInt32PowerOf10;

        static FastConvert() {
            Chars = new Char[16];
            Double2Pow53 = System.Math.Pow(2, -53);
            DoublePowerOf10 = new Double[10] {
                1.0e+0, 1.0e+1, 1.0e+2, 1.0e+3, 1.0e+4, 1.0e+5, 1.0e+6, 1.0e+7,
                1.0e+8, 1.0e+9 };
            UInt32PowerOf10 = new UInt32[10] {
                1, 10, 100, 1000, 10000, 100000, 1000000U, 10000000U,
                100000000U, 1000000000U };
            for (var i = 0; i < 10; ++i) {
                Chars[i] = (Char)('0' + i);
            }
            // Character arithmetic: '7' + 10 is 'A', so slots 10–15 receive 'A' through 'F'.
            for (var i = 10; i < 16; ++i) {
                Chars[i] = (Char)('7' + i);
            }
        }

        /// <summary>
        /// Writes only the date, with the order and separator from MathTimeFormat. Ten slots fit
        /// four year digits, two month digits, two day digits and two separators.
        /// </summary>
        public static unsafe String ToDateString(DateTime dt) {
            var buf = ArrayPool<Char>.Shared.Rent(10);
            try {
                // The fill starts at the last slot and moves left.
                var index = 9;
                fixed (Char* p = buf) {
                    AddDate(dt, p, ref index);
                }
                // After the fill, index points one slot left of the first written character, so it
                // is advanced before the string is cut. The length is then the distance to the end
                // of the 10-slot region, not the rented array's length, which may be larger.
                ++index;
                return new String(buf, index, 10 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        public static String ToISO8601(DateTime dt, Int32 precision, Boolean tzi = false) {
            if (precision < 0) {
                throw new ArgumentException("Precision should be a positive value", nameof(precision));
            }
            // TimeSpan.MinValue serves as the marker for "no offset". An offset is written only
            // when it is requested and the Kind is Local or Utc. Utc values get a zero offset.
            return ToISO8601(dt, precision, tzi && dt.Kind != DateTimeKind.Unspecified ? (dt.Kind == DateTimeKind.Utc ? TimeSpan.Zero : TimeZoneInfo.Local.GetUtcOffset(dt)) : TimeSpan.MinValue);
        }

        /// <summary>
        /// Produces yyyy-MM-ddTHH:mm:ss, then '.' and the fraction digits when precision is
        /// positive, then ±hh:mm unless localUtcOffset is TimeSpan.MinValue. The longest case is 10
        /// + 1 + 8 + 8 + 6 = 33 characters, which fits in the 36 rented.
        /// </summary>
        public static unsafe String ToISO8601(DateTime dt, Int32 precision, TimeSpan localUtcOffset) {
            if (precision < 0) {
                throw new ArgumentException("Precision should be a positive value", nameof(precision));
            }
            var buf = ArrayPool<Char>.Shared.Rent(36);
            try {
                var index = 35;
                fixed (Char* p = buf) {
                    UInt64 uvalue;
                    Int32 digits;
                    // The offset is written first because it is the rightmost field.
                    if (localUtcOffset != TimeSpan.MinValue) {
                        // Hours and Minutes of a negative offset are themselves negative, so
                        // magnitudes are taken here and the sign is decided separately below. For
                        // example, -03:30 yields 30 and 3, written as 03:30 behind a '-'.
                        uvalue = (UInt64)System.Math.Abs(localUtcOffset.Minutes);
                        digits = 2;
                        // This do loop always emits at least one digit, even for zero, and digits
                        // tracks how much of the two-character width remains. A single-digit value
                        // leaves digits at 1, so one '0' is prefixed: 5 becomes 05 and 0 becomes
                        // 00. The same pattern recurs for every two-digit field in this class.
                        do {
                            *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                            uvalue /= 10;
                            --digits;
                        }
                        while (uvalue > 0);
                        if (digits > 0) {
                            p[index--] = '0';
                        }
                        p[index--] = ':';
                        uvalue = (UInt64)System.Math.Abs(localUtcOffset.Hours);
                        digits = 2;
                        do {
                            *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                            uvalue /= 10;
                            --digits;
                        }
                        while (uvalue > 0);
                        if (digits > 0) {
                            p[index--] = '0';
                        }
                        // A zero offset counts as non-negative and gets '+'.
                        p[index--] = localUtcOffset >= TimeSpan.Zero ? '+' : '-';
                    }
                    // Precision 0 writes neither the fraction nor the '.' separator.
                    if (precision > 0) {
                        // Ticks are 100-nanosecond units. Dividing by 10^(7 - precision) and
                        // taking the remainder modulo 10^precision keeps the first precision
                        // digits of the sub-second part, truncated rather than rounded. For a
                        // sub-second part of 1234567 ticks, precision 3 gives 123. Any precision
                        // above 7 falls to the default case and is clamped to 7, the tick
                        // resolution.
                        switch (precision) {
                            case 1: uvalue = (UInt64)(dt.Ticks / 1000000 % 10); break;
                            case 2: uvalue = (UInt64)(dt.Ticks / 100000 % 100); break;
                            case 3: uvalue = (UInt64)(dt.Ticks / 10000 % 1000); break;
                            case 4: uvalue = (UInt64)(dt.Ticks / 1000 % 10000); break;
                            case 5: uvalue = (UInt64)(dt.Ticks / 100 % 100000); break;
                            case 6: uvalue = (UInt64)(dt.Ticks / 10 % 1000000); break;
                            default: precision = 7; uvalue = (UInt64)(dt.Ticks % 10000000); break;
                        }
                        // precision is reused as the remaining width, so the leading zeros that
                        // the numeric value loses are restored. For 45 ms at precision 3, uvalue
                        // is 45: two digits are written, then one '0' is padded, giving .045.
                        do {
                            *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                            uvalue /= 10;
                            --precision;
                        }
                        while (uvalue > 0);
                        while (precision-- > 0) {
                            p[index--] = '0';
                        }
                        p[index--] = '.';
                    }
                    uvalue = (UInt64)dt.Second;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Minute;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Hour;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = 'T';
                    // The ISO date is always year-month-day with '-', regardless of the
                    // MathTimeFormat settings.
                    AddDate(dt, p, ref index, DateOrder.YearMonthDay, '-');
                }
                ++index;
                return new String(buf, index, 36 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Produces yyyyMMdd_HHmmss followed directly by the fraction digits, with no separator
        /// between them. Every field is fixed width and zero padded, so strings built with the same
        /// precision compare as text in time order. The longest result, 8 + 1 + 6 + 7 = 22
        /// characters, fits in 28.
        /// </summary>
        public static unsafe String ToSortableString(DateTime dt, Int32 precision) {
            if (precision < 0) {
                throw new ArgumentException("Precision should be a positive value", nameof(precision));
            }
            var buf = ArrayPool<Char>.Shared.Rent(28);
            try {
                var index = 27;
                fixed (Char* p = buf) {
                    UInt64 uvalue;
                    // The fraction is truncated and zero padded exactly as in ToISO8601, but no
                    // '.' is written.
                    if (precision > 0) {
                        switch (precision) {
                            case 1: uvalue = (UInt64)(dt.Ticks / 1000000 % 10); break;
                            case 2: uvalue = (UInt64)(dt.Ticks / 100000 % 100); break;
                            case 3: uvalue = (UInt64)(dt.Ticks / 10000 % 1000); break;
                            case 4: uvalue = (UInt64)(dt.Ticks / 1000 % 10000); break;
                            case 5: uvalue = (UInt64)(dt.Ticks / 100 % 100000); break;
                            case 6: uvalue = (UInt64)(dt.Ticks / 10 % 1000000); break;
                            default: precision = 7; uvalue = (UInt64)(dt.Ticks % 10000000); break;
                        }
                        do {
                            *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                            uvalue /= 10;
                            --precision;
                        }
                        while (uvalue > 0);
                        while (precision-- > 0) {
                            p[index--] = '0';
                        }
                    }
                    // Seconds, minutes and hours are written back to back without ':' separators.
                    uvalue = (UInt64)dt.Second;
                    Int32 digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    uvalue = (UInt64)dt.Minute;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    uvalue = (UInt64)dt.Hour;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    // The date parts follow '_' with no separators. Day is written first because
                    // the fill runs backwards, which leaves the year leftmost.
                    p[index--] = '_';
                    AddDatePart(p, ref index, dt.Day, 2);
                    AddDatePart(p, ref index, dt.Month, 2);
                    AddDatePart(p, ref index, dt.Year, 4);
                }
                ++index;
                return new String(buf, index, 28 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Plain integer with no zero padding, formatted by MathNumberFormat.Default.
        /// </summary>
        public static String ToString(Int32 value) {
            return ToString(value, 0);
        }

        public static String ToString(Int32 value, Int32 digits) {
            return ToString(value, digits, MathNumberFormat.Default);
        }

        /// <summary>
        /// digits is the minimum number of digit characters, padded with leading zeros. Values
        /// whose magnitude is below 1000 can never need a group separator, so they take the
        /// ungrouped path.
        /// </summary>
        public static unsafe String ToString(Int32 value, Int32 digits, MathNumberFormat numberFormat) {
            // In the default unchecked context, negating Int32.MinValue leaves it unchanged, and
            // casting that to UInt32 gives 2147483648, which is the correct magnitude.
            var uvalue = (UInt32)(value < 0 ? -value : value);
            if (uvalue < 1000) {
                return ToStringNoGroup(value, digits);
            }
            var useGS = numberFormat.UseGroupSeparator;
            var gs = numberFormat.GroupSeparator;
            // Twelve slots cover ten digits and a sign, plus the requested padding. With
            // separators enabled, one extra slot per GroupSize is added: digits 0 and GroupSize 3
            // give 12 + 12 / 3 = 16.
            var length = 12 + digits;
            if (useGS) {
                length += length / numberFormat.GroupSize;
            }
            var buf = ArrayPool<Char>.Shared.Rent(length);
            try {
                var index = length - 1;
                var count = 0;
                fixed (Char* p = buf) {
                    do {
                        // A separator goes in before every digit whose count is a nonzero multiple
                        // of GroupSize. With GroupSize 3 and ',', the number 1234567 is written as
                        // 7,6,5, then ',', then 4,3,2, then ',', then 1, which reads 1,234,567.
                        if (useGS && count % numberFormat.GroupSize == 0 && count != 0) {
                            p[index--] = gs;
                        }
                        ++count;
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    // Padding zeros are added without group separators.
                    while (digits-- > 0) {
                        p[index--] = '0';
                    }
                    if (value < 0) {
                        p[index--] = '-';
                    }
                }
                ++index;
                return new String(buf, index, length - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Writes a plain Int64 with no grouping or padding. Twenty-four slots cover 19 digits and
        /// a sign, and Int64.MinValue negates to itself, so it casts to the correct unsigned
        /// magnitude.
        /// </summary>
        public static unsafe String ToString(Int64 value) {
            var uvalue = (UInt64)(value < 0 ? -value : value);
            var buf = ArrayPool<Char>.Shared.Rent(24);
            try {
                var index = 23;
                fixed (Char* p = buf) {
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                    }
                    while (uvalue > 0);
                    if (value < 0) {
                        p[index--] = '-';
                    }
                }
                ++index;
                return new String(buf, index, 24 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Formats the value with no minimum integer width and MathNumberFormat.Default.
        /// </summary>
        public static String ToString(Double value, Int32 precision) {
            return ToString(value, 0, precision);
        }

        public static String ToString(Double value, Int32 precision, MathNumberFormat numberFormat) {
            return ToString(value, 0, precision, numberFormat);
        }

        public static String ToString(Double value, Int32 digits, Int32 precision) {
            return ToString(value, digits, precision, MathNumberFormat.Default);
        }

        /// <summary>
        /// digits is the minimum width of the integer part, and precision is the exact number of
        /// fraction digits. The result is built from a UInt32 integer part and a UInt32 fraction.
        /// </summary>
        public static unsafe String ToString(Double value, Int32 digits, Int32 precision, MathNumberFormat numberFormat) {
            if (precision < 0) {
                throw new ArgumentException("Precision should be a positive value", nameof(precision));
            }
            // With no fraction and a value inside the Int32 range, Math.Round is used, and its
            // default rounds halves to even (2.5 gives 2, 3.5 gives 4). The result is then
            // formatted by the grouped integer path.
            if ((precision == 0) && (value <= Int32.MaxValue) && (value >= Int32.MinValue)) {
                return ToString((Int32)System.Math.Round(value), digits, numberFormat);
            }
            var useGS = numberFormat.UseGroupSeparator;
            var gs = numberFormat.GroupSeparator;
            var absValue = System.Math.Abs(value);
            // Magnitudes above 10^9, or precision 9 or more, are handed to double.ToString with
            // the format's Culture. "N" adds the culture's group separators and "F" omits them. A
            // large value with precision 2 reaches the default branch and becomes "N2" or "F2". On
            // this branch GroupSeparator, GroupSize and DecimalSeparator are not consulted.
            if (absValue > 1000000000 || precision >= 9) {
                if (useGS) {
                    switch (precision) {
                        case 9: return value.ToString("N9", numberFormat.Culture);
                        case 10: return value.ToString("N10", numberFormat.Culture);
                        case 11: return value.ToString("N11", numberFormat.Culture);
                        case 12: return value.ToString("N12", numberFormat.Culture);
                        default: return value.ToString("N" + precision.ToString(), numberFormat.Culture);
                    }
                } else {
                    switch (precision) {
                        case 9: return value.ToString("F9", numberFormat.Culture);
                        case 10: return value.ToString("F10", numberFormat.Culture);
                        case 11: return value.ToString("F11", numberFormat.Culture);
                        case 12: return value.ToString("F12", numberFormat.Culture);
                        default: return value.ToString("F" + precision.ToString(), numberFormat.Culture);
                    }
                }
            }
            // From here on, absValue is at most 10^9 and precision is between 1 and 8. The integer
            // part therefore fits in UInt32, and precision is a valid index into both power
            // tables.
            var iPart = (UInt32)absValue;
            // The fraction is scaled to precision digits, the small magnitude-dependent bias is
            // added, and 0.5 is added before truncating, which rounds half up. For 3.14159 at
            // precision 2: 14.159 plus a tiny amount plus 0.5 truncates to 14.
            var uvalue = (UInt32)(DoublePowerOf10[precision] * (absValue - iPart + (1 + iPart) * Double2Pow53) + 0.5);
            // Rounding can reach 10^precision. For 0.999 at precision 2, the scaled value 99.9 +
            // 0.5 truncates to 100, which is at least 100. The fraction then becomes 0 and the
            // integer part 1, so the result is 1.00.
            if (uvalue >= UInt32PowerOf10[precision]) {
                uvalue -= UInt32PowerOf10[precision];
                ++iPart;
            }
            // Twenty-four slots cover ten integer digits, eight fraction digits, the decimal
            // separator and a sign, plus the integer padding. Extra slots are added for group
            // separators, as in the Int32 formatter.
            var length = 24 + digits;
            if (useGS) {
                length += length / numberFormat.GroupSize;
            }
            var buf = ArrayPool<Char>.Shared.Rent(length);
            try {
                var index = length - 1;
                fixed (Char* p = buf) {
                    // val is worked on instead of uvalue, so that uvalue still holds the rounded
                    // fraction for the sign test at the end.
                    var val = uvalue;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + val % 10);
                        val /= 10;
                        --precision;
                    }
                    while (val > 0);
                    // Pads the fraction to exactly precision digits, so 0.05 at precision 2 gives
                    // a fraction of 5, written as 05.
                    while (precision-- > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = numberFormat.DecimalSeparator;
                    val = iPart;
                    var count = 0;
                    do {
                        // Only the integer part is grouped, using the same count-based rule as the
                        // Int32 formatter; the fraction never gets separators.
                        if (useGS) {
                            if (count % numberFormat.GroupSize == 0 && count != 0) {
                                p[index--] = gs;
                            }
                            ++count;
                        }
                        *(Char*)(p + index--) = (Char)('0' + val % 10);
                        val /= 10;
                        --digits;
                    }
                    while (val > 0);
                    while (digits-- > 0) {
                        p[index--] = '0';
                    }
                    // The minus sign is omitted when the rounded result is entirely zero. For
                    // -0.001 at precision 2, the fraction rounds to 0 and the integer part is 0,
                    // so the output is 0.00 rather than -0.00.
                    if (value < 0 && (iPart > 0 || uvalue > 0)) {
                        p[index--] = '-';
                    }
                }
                ++index;
                return new String(buf, index, length - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Produces [-]hh:mm:ss, where the hour field is the whole number of TotalHours. Days are
        /// therefore folded into hours, and the field can exceed two digits: 1 day 2 h 3 min 4 s
        /// gives 26:03:04.
        /// </summary>
        public static unsafe String ToString(TimeSpan ts) {
            var t = ts.Ticks;
            // Seconds and Minutes of a negative span are negative, so the magnitude u is formatted
            // and the sign is added last from the original ticks.
            var u = t < 0 ? TimeSpan.FromTicks(-t) : ts;
            var buf = ArrayPool<Char>.Shared.Rent(24);
            try {
                var index = 23;
                fixed (Char* p = buf) {
                    var uvalue = (UInt64)u.Seconds;
                    var digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)u.Minutes;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    // Casting TotalHours to an integer truncates the fractional hour, which is
                    // already shown in the minute and second fields.
                    uvalue = (UInt64)u.TotalHours;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    if (t < 0) {
                        p[index--] = '-';
                    }
                }
                ++index;
                return new String(buf, index, 24 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Formats the span with MathNumberFormat.Default.
        /// </summary>
        public static String ToString(TimeSpan ts, Int32 precision) {
            return ToString(ts, precision, MathNumberFormat.Default);
        }

        /// <summary>
        /// Produces [-]hh:mm:ss, then DecimalSeparator, then exactly precision fraction digits,
        /// truncated and capped at 7. Precision 0 falls back to the plain hh:mm:ss form.
        /// </summary>
        public static unsafe String ToString(TimeSpan ts, Int32 precision, MathNumberFormat numberFormat) {
            if (precision < 0) {
                throw new ArgumentException("Precision should be a positive value", nameof(precision));
            }
            if (precision == 0) {
                return ToString(ts);
            }
            var t = ts.Ticks;
            var u = t < 0 ? TimeSpan.FromTicks(-t) : ts;
            var buf = ArrayPool<Char>.Shared.Rent(32);
            try {
                var index = 31;
                fixed (Char* p = buf) {
                    UInt64 uvalue;
                    // The fraction is taken from the magnitude u, so negative spans yield
                    // non-negative digits.
                    switch (precision) {
                        case 1: uvalue = (UInt64)(u.Ticks / 1000000 % 10); break;
                        case 2: uvalue = (UInt64)(u.Ticks / 100000 % 100); break;
                        case 3: uvalue = (UInt64)(u.Ticks / 10000 % 1000); break;
                        case 4: uvalue = (UInt64)(u.Ticks / 1000 % 10000); break;
                        case 5: uvalue = (UInt64)(u.Ticks / 100 % 100000); break;
                        case 6: uvalue = (UInt64)(u.Ticks / 10 % 1000000); break;
                        default: precision = 7; uvalue = (UInt64)(u.Ticks % 10000000); break;
                    }
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --precision;
                    }
                    while (uvalue > 0);
                    while (precision-- > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = numberFormat.DecimalSeparator;
                    uvalue = (UInt64)u.Seconds;
                    var digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)u.Minutes;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)u.TotalHours;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    if (t < 0) {
                        p[index--] = '-';
                    }
                }
                ++index;
                return new String(buf, index, 32 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Unit-suffixed form of the span, using MathNumberFormat.Default for the decimal
        /// separator.
        /// </summary>
        public static String ToString(TimeSpan ts, Int32 precision, Char hours, Char minutes, Char seconds) {
            return ToString(ts, precision, hours, minutes, seconds, MathNumberFormat.Default);
        }

        /// <summary>
        /// Writes units followed by caller-given suffix characters, separated by spaces, and drops
        /// fields that do not apply. With 'h', 'm' and 's': 1 h 5 min 30 s gives 1h 05m, because
        /// seconds are omitted once hours are present. 2 min 7.25 s gives 2m 07s, and 7.25 s at
        /// precision 2 with '.' gives 7.25s. A zero span produces an empty string.
        /// </summary>
        public static unsafe String ToString(TimeSpan ts, Int32 precision, Char hours, Char minutes, Char seconds, MathNumberFormat numberFormat) {
            if (precision < 0) {
                throw new ArgumentException("Precision should be a positive value", nameof(precision));
            }
            var t = ts.Ticks;
            var u = t < 0 ? TimeSpan.FromTicks(-t) : ts;
            var buf = ArrayPool<Char>.Shared.Rent(36);
            try {
                var index = 35;
                // Whole hours come from TotalHours, so days are folded into the hour count.
                var intSeconds = u.Seconds;
                var intMinutes = u.Minutes;
                var intHours = (Int32)u.TotalHours;
                fixed (Char* p = buf) {
                    UInt64 uvalue;
                    switch (precision) {
                        // Case 0 keeps precision 0 out of the default branch, which would
                        // otherwise clamp it to 7.
                        case 0: uvalue = 0; break;
                        case 1: uvalue = (UInt64)(u.Ticks / 1000000 % 10); break;
                        case 2: uvalue = (UInt64)(u.Ticks / 100000 % 100); break;
                        case 3: uvalue = (UInt64)(u.Ticks / 10000 % 1000); break;
                        case 4: uvalue = (UInt64)(u.Ticks / 1000 % 10000); break;
                        case 5: uvalue = (UInt64)(u.Ticks / 100 % 100000); break;
                        case 6: uvalue = (UInt64)(u.Ticks / 10 % 1000000); break;
                        default: precision = 7; uvalue = (UInt64)(u.Ticks % 10000000); break;
                    }
                    // The fraction appears only when there are no minutes or hours, and only when
                    // there is something to show. This block writes the seconds suffix itself,
                    // followed by the fraction digits and the decimal separator.
                    if (precision > 0 && (uvalue > 0 || intSeconds > 0) && intMinutes == 0 && intHours == 0) {
                        p[index--] = seconds;
                        do {
                            *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                            uvalue /= 10;
                            --precision;
                        }
                        while (uvalue > 0);
                        while (precision-- > 0) {
                            p[index--] = '0';
                        }
                        p[index--] = numberFormat.DecimalSeparator;
                    }
                    // Seconds appear only when there are no hours. index == 35 means nothing has
                    // been written yet, so the suffix is added here only when the fraction block
                    // did not add it.
                    if ((intSeconds > 0 || intMinutes > 0) && intHours == 0) {
                        if (index == 35) {
                            p[index--] = seconds;
                        }
                        var digits = 2;
                        do {
                            *(Char*)(p + index--) = (Char)('0' + intSeconds % 10);
                            intSeconds /= 10;
                            --digits;
                        }
                        while (intSeconds > 0);
                        // Seconds are zero padded only when a larger unit stands before them, so a
                        // lone 7 s stays 7s.
                        if ((intMinutes > 0 || intHours > 0) && digits > 0) {
                            p[index--] = '0';
                        }
                    }
                    if (intMinutes > 0 || intHours > 0) {
                        // A space separates units only when a smaller unit has already been
                        // written to the right.
                        if (index < 35) {
                            p[index--] = ' ';
                        }
                        p[index--] = minutes;
                        var digits = 2;
                        do {
                            *(Char*)(p + index--) = (Char)('0' + intMinutes % 10);
                            intMinutes /= 10;
                            --digits;
                        }
                        while (intMinutes > 0);
                        // Minutes are zero padded only when hours precede them.
                        if (intHours > 0 && digits > 0) {
                            p[index--] = '0';
                        }
                    }
                    if (intHours > 0) {
                        if (index < 35) {
                            p[index--] = ' ';
                        }
                        p[index--] = hours;
                        // Hours are never padded and can have any number of digits.
                        do {
                            *(Char*)(p + index--) = (Char)('0' + intHours % 10);
                            intHours /= 10;
                        }
                        while (intHours > 0);
                    }
                    if (t < 0) {
                        p[index--] = '-';
                    }
                }
                ++index;
                return new String(buf, index, 36 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Produces the date, a space and HH:mm:ss, using the 0–23 Hour property. The date layout
        /// comes from MathTimeFormat. Twenty slots cover the 19 characters.
        /// </summary>
        public static unsafe String ToString(DateTime dt) {
            var buf = ArrayPool<Char>.Shared.Rent(20);
            try {
                var index = 19;
                fixed (Char* p = buf) {
                    var uvalue = (UInt64)dt.Second;
                    var digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Minute;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Hour;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ' ';
                    AddDate(dt, p, ref index);
                }
                ++index;
                return new String(buf, index, 20 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        public static String ToString(DateTime dt, Int32 precision) {
            return ToString(dt, precision, MathNumberFormat.Default);
        }

        /// <summary>
        /// Same layout as the plain DateTime form, plus DecimalSeparator and precision fraction
        /// digits, truncated and capped at 7. Twenty-eight slots cover the 27-character maximum.
        /// </summary>
        public static unsafe String ToString(DateTime dt, Int32 precision, MathNumberFormat numberFormat) {
            if (precision < 0) {
                throw new ArgumentException("Precision should be a positive value", nameof(precision));
            }
            if (precision == 0) {
                return ToString(dt);
            }
            var buf = ArrayPool<Char>.Shared.Rent(28);
            try {
                var index = 27;
                fixed (Char* p = buf) {
                    UInt64 uvalue;
                    switch (precision) {
                        case 1: uvalue = (UInt64)(dt.Ticks / 1000000 % 10); break;
                        case 2: uvalue = (UInt64)(dt.Ticks / 100000 % 100); break;
                        case 3: uvalue = (UInt64)(dt.Ticks / 10000 % 1000); break;
                        case 4: uvalue = (UInt64)(dt.Ticks / 1000 % 10000); break;
                        case 5: uvalue = (UInt64)(dt.Ticks / 100 % 100000); break;
                        case 6: uvalue = (UInt64)(dt.Ticks / 10 % 1000000); break;
                        default: precision = 7; uvalue = (UInt64)(dt.Ticks % 10000000); break;
                    }
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --precision;
                    }
                    while (uvalue > 0);
                    while (precision-- > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = numberFormat.DecimalSeparator;
                    uvalue = (UInt64)dt.Second;
                    var digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Minute;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Hour;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ' ';
                    // The date goes last because the fill runs right to left, which leaves the
                    // date leftmost in the result.
                    AddDate(dt, p, ref index);
                }
                ++index;
                return new String(buf, index, 28 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Produces 32 uppercase hex digits with no dashes, filled left to right.
        /// </summary>
        public static unsafe String ToString(Guid guid) {
            var buf = ArrayPool<Char>.Shared.Rent(32);
            try {
                // The digits follow the order of ToByteArray, which stores the first three GUID
                // fields little-endian. The first 16 characters therefore differ in order from
                // Guid.ToString("N"), while the last 16 match.
                fixed (Byte* ptr = guid.ToByteArray()) {
                    fixed (Char* charP = Chars) {
                        fixed (Char* sptr = buf) {
                            var p = ptr;
                            var sIndex = 0;
                            for (var i = 0; i < 16; i++) {
                                // The high nibble is written before the low nibble, so the byte
                                // 0x3C becomes '3' then 'C'.
                                sptr[sIndex++] = charP[(*p & 0xf0) >> 4];
                                sptr[sIndex++] = charP[*p & 0x0f];
                                p++;
                            }
                        }
                    }
                }
                return new String(buf, 0, 32);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Produces two uppercase hex digits per byte, in array order. A null array returns null
        /// and an empty array returns an empty string.
        /// </summary>
        public static unsafe String ToString(Byte[] bytes) {
            if (bytes == null) {
                return null;
            }
            if (bytes.Length == 0) {
                return String.Empty;
            }
            var length = bytes.Length * 2;
            // An exact-size array is allocated here rather than rented, because the input length
            // has no upper bound.
            var buf = new Char[length];
            fixed (Byte* ptr = bytes) {
                fixed (Char* charP = Chars) {
                    fixed (Char* sptr = buf) {
                        var p = ptr;
                        var sIndex = 0;
                        for (var i = 0; i < bytes.Length; i++) {
                            sptr[sIndex++] = charP[(*p & 0xf0) >> 4];
                            sptr[sIndex++] = charP[*p & 0x0f];
                            ++p;
                        }
                    }
                }
            }
            return new String(buf, 0, length);
        }

        /// <summary>
        /// Ungrouped or grouped per MathNumberFormat.Invariant, with no padding.
        /// </summary>
        public static String ToStringInvariant(Int32 value) {
            return ToString(value, 0, MathNumberFormat.Invariant);
        }

        public static String ToStringNoGroup(Int32 value) {
            return ToStringNoGroup(value, 0);
        }

        /// <summary>
        /// Writes a plain integer, left padded with zeros to digits characters, with the sign
        /// before the padding: -5 with digits 3 gives -005. Twelve slots plus digits cover ten
        /// digits, the sign and the padding.
        /// </summary>
        public static unsafe String ToStringNoGroup(Int32 value, Int32 digits) {
            var uvalue = (UInt32)(value < 0 ? -value : value);
            var length = 12 + digits;
            var buf = ArrayPool<Char>.Shared.Rent(length);
            try {
                var index = length - 1;
                fixed (Char* p = buf) {
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    while (digits-- > 0) {
                        p[index--] = '0';
                    }
                    if (value < 0) {
                        p[index--] = '-';
                    }
                }
                ++index;
                return new String(buf, index, length - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Produces HH:mm:ss with every field two digits wide; exactly eight slots are needed.
        /// </summary>
        public static unsafe String ToTimeString(DateTime dt) {
            var buf = ArrayPool<Char>.Shared.Rent(8);
            try {
                var index = 7;
                fixed (Char* p = buf) {
                    var uvalue = (UInt64)dt.Second;
                    var digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Minute;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Hour;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                }
                ++index;
                return new String(buf, index, 8 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Forwards with leadingZero set to true, so the hour is always two digits.
        /// </summary>
        public static String ToTimeString(DateTime dt, Int32 precision) {
            return ToTimeString(dt, precision, true);
        }

        public static String ToTimeString(DateTime dt, Int32 precision, Boolean leadingZero) {
            return ToTimeString(dt, precision, leadingZero, MathNumberFormat.Default);
        }

        /// <summary>
        /// Produces HH:mm:ss, then DecimalSeparator, then the fraction truncated to precision
        /// digits and capped at 7.
        /// </summary>
        public static unsafe String ToTimeString(DateTime dt, Int32 precision, Boolean leadingZero, MathNumberFormat numberFormat) {
            if (precision < 0) {
                throw new ArgumentException("Precision should be a positive value", nameof(precision));
            }
            // Precision 0 delegates to the eight-character form, which always pads the hour, so
            // leadingZero has no effect there.
            if (precision == 0) {
                return ToTimeString(dt);
            }
            var buf = ArrayPool<Char>.Shared.Rent(16);
            try {
                var index = 15;
                fixed (Char* p = buf) {
                    UInt64 uvalue;
                    switch (precision) {
                        case 1: uvalue = (UInt64)(dt.Ticks / 1000000 % 10); break;
                        case 2: uvalue = (UInt64)(dt.Ticks / 100000 % 100); break;
                        case 3: uvalue = (UInt64)(dt.Ticks / 10000 % 1000); break;
                        case 4: uvalue = (UInt64)(dt.Ticks / 1000 % 10000); break;
                        case 5: uvalue = (UInt64)(dt.Ticks / 100 % 100000); break;
                        case 6: uvalue = (UInt64)(dt.Ticks / 10 % 1000000); break;
                        default: precision = 7; uvalue = (UInt64)(dt.Ticks % 10000000); break;
                    }
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --precision;
                    }
                    while (uvalue > 0);
                    while (precision-- > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = numberFormat.DecimalSeparator;
                    uvalue = (UInt64)dt.Second;
                    var digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Minute;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    if (digits > 0) {
                        p[index--] = '0';
                    }
                    p[index--] = ':';
                    uvalue = (UInt64)dt.Hour;
                    digits = 2;
                    do {
                        *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                        uvalue /= 10;
                        --digits;
                    }
                    while (uvalue > 0);
                    // leadingZero affects only the hour field. With false, hour 9 is written as 9,
                    // while minutes and seconds keep two digits.
                    if (leadingZero && digits > 0) {
                        p[index--] = '0';
                    }
                }
                ++index;
                return new String(buf, index, 16 - index);
            } finally {
                ArrayPool<Char>.Shared.Return(buf);
            }
        }

        /// <summary>
        /// Uses the date order and separator configured in MathTimeFormat.
        /// </summary>
        private static unsafe void AddDate(DateTime dt, Char* p, ref Int32 index) {
            AddDate(dt, p, ref index, MathTimeFormat.DateOrder, MathTimeFormat.DateSeparator);
        }

        /// <summary>
        /// Parts are written right to left, so the part written first ends up last in the result:
        /// YearMonthDay gives yyyy-MM-dd, YearDayMonth gives yyyy-dd-MM, and MonthDayYear gives
        /// MM-dd-yyyy. Any other DateOrder value falls through to dd-MM-yyyy. index must leave at
        /// least ten free slots to its left.
        /// </summary>
        private static unsafe void AddDate(DateTime dt, Char* p, ref Int32 index, DateOrder dateOrder, Char dateSeparator) {
            if (dateOrder == DateOrder.YearMonthDay) {
                AddDatePart(p, ref index, dt.Day, 2);
                p[index--] = dateSeparator;
                AddDatePart(p, ref index, dt.Month, 2);
                p[index--] = dateSeparator;
                AddDatePart(p, ref index, dt.Year, 4);
                return;
            }
            if (dateOrder == DateOrder.YearDayMonth) {
                AddDatePart(p, ref index, dt.Month, 2);
                p[index--] = dateSeparator;
                AddDatePart(p, ref index, dt.Day, 2);
                p[index--] = dateSeparator;
                AddDatePart(p, ref index, dt.Year, 4);
                return;
            }
            if (dateOrder == DateOrder.MonthDayYear) {
                AddDatePart(p, ref index, dt.Year, 4);
                p[index--] = dateSeparator;
                AddDatePart(p, ref index, dt.Day, 2);
                p[index--] = dateSeparator;
                AddDatePart(p, ref index, dt.Month, 2);
                return;
            }
            AddDatePart(p, ref index, dt.Year, 4);
            p[index--] = dateSeparator;
            AddDatePart(p, ref index, dt.Month, 2);
            p[index--] = dateSeparator;
            AddDatePart(p, ref index, dt.Day, 2);
        }

        /// <summary>
        /// Writes uvalue right to left and pads with leading zeros up to digits characters. A value
        /// longer than digits is kept whole rather than cut: year 987 with 4 gives 0987, and 12345
        /// with 2 gives 12345.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static unsafe void AddDatePart(Char* p, ref Int32 index, Int32 uvalue, Int32 digits) {
            do {
                *(Char*)(p + index--) = (Char)('0' + uvalue % 10);
                uvalue /= 10;
                --digits;
            }
            while (uvalue > 0);
            while (digits-- > 0) {
                p[index--] = '0';
            }
        }
    }
}
