using System;
using System.Globalization;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Provides methods to parse and format date and time.
    /// </summary>  
    /// <example>The following sample demonstrates the different use cases of the datetimeformatter.
    /// <code language="C#">
    /// void Main()
    /// {
    ///   var formatter = new DateTimeFormatter();
    ///   var roundedDateTime = formatter.Round(dateTime);
    ///   var stringDateTime = formatter.ToString(dateTime);
    /// }
    /// </code>
    /// </example>
    public sealed class DateTimeFormatter
    {
        /// <summary>
        /// Instance initializer
        /// </summary>
        public DateTimeFormatter() : this(DateTimeFormat.Default)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeFormatter"/> class.
        /// </summary>
        /// <param name="format">The date format.</param>
        public DateTimeFormatter(DateTimeFormat format)
        {
            // The format is required here. The parameterless constructor passes the shared default
            // instead.
            if (format == null)
                throw new ArgumentNullException(nameof(format));

            this.Format = format;
        }

        /// <summary>
        /// Default DateTimeFormatter <see cref="DefaultInstanceField"/>
        /// </summary>
        private static readonly Lazy<DateTimeFormatter> DefaultInstanceField = new Lazy<DateTimeFormatter>();

        /// <summary>
        /// Default <see cref="DateTimeFormatter"/> instance (see <see cref="DefaultInstanceField"/>). 
        /// </summary>
        /// <value>
        /// The shared default <see cref="DateTimeFormatter"/>.
        /// </value>
        public static DateTimeFormatter Default { get { return DefaultInstanceField.Value; } }

        /// <summary>
        /// Gets the undefined text.
        /// </summary>
        /// <value>
        /// A <see cref="System.String"/> object representing an - if the value of a <see cref="DateTime"/> value is not defined.
        /// </value>
        public static string UndefinedText
        {
            get { return "-"; }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>
        /// The <see cref="DateTimeFormat"/> value.
        /// </value>
        public DateTimeFormat Format { get; }

        /// <summary>
        /// Determines whether the specified <see cref="DateTime" /> value is undefined -> <see cref="DateTime.MinValue"/>.
        /// </summary>
        /// <param name="dateTime">The <see cref="DateTime"/> value.</param>
        /// <returns>
        ///   <c>true</c> if the <see cref="DateTime"/> value is <see cref="DateTime.MinValue"/>; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsUndefined(DateTime dateTime)
        {
            // DateTime.MinValue stands for "no value" throughout this class. It is also why
            // TryParse fails on a result equal to MinValue.
            return dateTime == DateTime.MinValue;
        }

        /// <summary>
        /// Tries to convert the specified string representation of a time system to its date time representation and returns a value that indicates whether the conversion succeeded.
        /// </summary>
        /// <param name="inputString">String that represents an date time value. </param>
        /// <param name="inputStringDateTimeFormat">The parse formatter.</param>
        /// <param name="targetDateTimeKind">Kind of the target date time.</param>
        /// <param name="newDateTime">The parsed date and time.</param>
        /// <returns><c>true</c> if parsing operation succeeded; otherwise <c>false</c>.</returns>
        public static bool TryParse(string inputString, DateTimeFormat inputStringDateTimeFormat, DateTimeKind targetDateTimeKind, out DateTime newDateTime)
        {
            // A null format falls back to the shared default instead of throwing.
            if (inputStringDateTimeFormat == null)
                inputStringDateTimeFormat = DateTimeFormat.Default;

            // The current culture is tried first, then the invariant default format, then the
            // current culture again with commas replaced by points.
            var isSucceed = DateTime.TryParse(inputString, CultureInfo.CurrentCulture, DateTimeStyles.None, out newDateTime);

            if (!isSucceed)
            {
                // expect that the original input-value uses the invariant culture
                isSucceed = DateTime.TryParseExact(inputString, inputStringDateTimeFormat.DefaultFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out newDateTime);
            }

            // The last attempt replaces commas with points, for inputs that use the other decimal
            // separator. inputString must not be null here, or Replace throws.
            if (!isSucceed)
            {
                // reset the output-value, due to the use of the output-value in the conversion.
                DateTime.TryParse(inputString.Replace(',', '.'), CultureInfo.CurrentCulture, DateTimeStyles.None, out newDateTime);
            }

            // Every failed parse leaves MinValue, so this one check covers all three attempts.
            if (newDateTime == DateTime.MinValue)
            {
                return false;
            }
            // The parsed value has its kind fixed from the format's time system before any
            // conversion. This decides whether ToUniversalTime or ToLocalTime below shifts it.
            newDateTime = DateTime.SpecifyKind(newDateTime, inputStringDateTimeFormat.TimeSystemKind.IsTimeZoneAware() ? DateTimeKind.Local : DateTimeKind.Utc);

            // Text in GPS time is taken in from that time system here, by calling AddLeapSeconds
            // on it.
            if (inputStringDateTimeFormat.TimeSystemKind.IsGPSTimeSystem())
            {
                newDateTime = newDateTime.AddLeapSeconds();
            }

            // Every kind other than Local gives a UTC result.
            newDateTime = targetDateTimeKind == DateTimeKind.Local ? newDateTime.ToLocalTime() : newDateTime.ToUniversalTime();

            return true;
        }

        /// <summary>
        /// Rounds date and time using the current <see cref="Format"/>.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>The rounded date and time.</returns>
        public DateTime Round(DateTime dateTime)
        {
            return Round(dateTime, this.Format.RoundingInterval);
        }

        /// <summary>
        /// Rounds date and time using the specified <see cref="DateTimeFormat"/>.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <param name="format">The <see cref="DateTimeFormat"/>.</param>
        /// <returns>The rounded date and time.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when format parameter is not set.
        /// </exception>
        public DateTime Round(DateTime dateTime, DateTimeFormat format)
        {
            if (format == null)
                throw new ArgumentNullException(nameof(format));

            return Round(dateTime, format.RoundingInterval);
        }

        /// <summary>
        /// Rounds the specified date time using the specified rounding interval.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <param name="roundingInterval">The rounding interval.</param>
        /// <returns>The rounded date and time.</returns>
        public DateTime Round(DateTime dateTime, TimeSpan roundingInterval)
        {
            // This rounds half up to the nearest multiple of the interval. Example: 1500 ticks
            // with an interval of 1000 gives 2000. A zero interval throws DivideByZeroException,
            // and with negative ticks integer division rounds toward zero.
            return new DateTime(((dateTime.Ticks + (roundingInterval.Ticks / 2)) / roundingInterval.Ticks) * roundingInterval.Ticks, dateTime.Kind);
        }

        /// <summary>
        /// Rounds an interval using the current text format.
        /// </summary>
        /// <param name="start">The start date and time.</param>
        /// <param name="end">The end date and time.</param>
        /// <returns>The rounded interval.</returns>
        public TimeSpan RoundInterval(ref DateTime start, ref DateTime end)
        {
            return RoundInterval(ref start, ref end, this.Format.RoundingInterval);
        }

        /// <summary>
        /// Rounds an interval using the current text format.
        /// </summary>
        /// <param name="start">The start date and time.</param>
        /// <param name="end">The end date and time.</param>
        /// <param name="format">The format to apply.</param>
        /// <returns>The rounded interval.</returns>
        public TimeSpan RoundInterval(ref DateTime start, ref DateTime end, DateTimeFormat format)
        {
            if (format == null)
                throw new ArgumentNullException(nameof(format));

            return RoundInterval(ref start, ref end, format.RoundingInterval);
        }

        /// <summary>
        /// Rounds an interval using the specified rounding interval.
        /// </summary>
        /// <param name="start">The start date and time.</param>
        /// <param name="end">The end date and time.</param>
        /// <param name="roundingInterval">The rounding interval.</param>
        /// <returns>The rounded interval.</returns>
        public TimeSpan RoundInterval(ref DateTime start, ref DateTime end, TimeSpan roundingInterval)
        {
            // Each end is rounded on its own, so the rounded length can differ from rounding the
            // length itself by up to one interval.
            start = Round(start, roundingInterval);
            end = Round(end, roundingInterval);
            return end - start;
        }

        /// <summary>
        /// Rounds the given duration.
        /// </summary>
        /// <param name="start">The start date and time.</param>
        /// <param name="duration">The duration.</param>
        /// <returns>
        /// The new end time after the rounding is applied.
        /// </returns>
        [CLSCompliant(false)]
        public DateTime RoundInterval(ref DateTime start, ref TimeSpan duration)
        {
            return RoundInterval(ref start, ref duration, this.Format.RoundingInterval);
        }

        /// <summary>
        /// Rounds the given duration.
        /// </summary>
        /// <param name="start">The start date and time.</param>
        /// <param name="duration">The duration.</param>
        /// <param name="format">The format to apply.</param>
        /// <returns>
        /// The new end time after the rounding is applied.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when format parameter is not set.
        /// </exception>
        public DateTime RoundInterval(ref DateTime start, ref TimeSpan duration, DateTimeFormat format)
        {
            if (format == null)
                throw new ArgumentNullException(nameof(format));

            return RoundInterval(ref start, ref duration, format.RoundingInterval);
        }

        /// <summary>
        /// Rounds the given duration.
        /// </summary>
        /// <param name="start">The start date and time.</param>
        /// <param name="duration">The duration.</param>
        /// <param name="roundingInterval">The rounding interval.</param>
        /// <returns>
        /// The new end time after the rounding is applied.
        /// </returns>
        public DateTime RoundInterval(ref DateTime start, ref TimeSpan duration, TimeSpan roundingInterval)
        {
            // The end is found before rounding, so the rounded start and the rounded end both come
            // from the original span.
            DateTime end = start + duration;
            // start and duration are both replaced, and the rounded end is returned.
            duration = RoundInterval(ref start, ref end, roundingInterval);
            return end;
        }

        /// <summary>
        /// Converts the value of the current date time object to its equivalent string representation using the specified format.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>A <see cref="string"/> object of the value of the current timee value.</returns>
        public string ToString(DateTime dateTime)
        {
            return this.ToString(dateTime, this.Format);
        }

        /// <summary>
        /// Converts the value of the current date time object to its equivalent string representation using the specified format.
        /// </summary>
        /// <param name="dateTime">The date time.</param>   
        /// <param name="format">The format.</param>   
        /// <returns>A <see cref="string"/> object of the value of the current timee value.</returns>
        public string ToString(DateTime dateTime, DateTimeFormat format)
        {
            // The undefined check comes before the null check on the format, so MinValue always
            // gives "-".
            if (IsUndefined(dateTime))
                return UndefinedText;

            if (format == null)
                format = DateTimeFormat.Default;

            var displayDateTime = dateTime;
            // A DateTime with Unspecified kind has no known time system, so it is shown as it is.
            if (displayDateTime.Kind != DateTimeKind.Unspecified)
            {
                // Do not apply the time kind on unspecified time kind.
                displayDateTime = displayDateTime.ApplyTimeSystem(format.TimeSystemKind);
            }

            // Rounding comes after the time-system shift, so the rounding applies to the value
            // that is shown.
            displayDateTime = Round(displayDateTime, format.RoundingInterval);

            var customFormat = format.CustomFormat;
            // FormatKind is only looked at when no custom format is set.
            if (string.IsNullOrEmpty(customFormat))
            {
                switch (format.FormatKind)
                {
                    case DateTimeFormatKind.DateTime:
                        return FastConvert.ToString(displayDateTime, format.Precision);
                    case DateTimeFormatKind.Date:
                        return FastConvert.ToDateString(displayDateTime);
                    case DateTimeFormatKind.Time:
                        return FastConvert.ToTimeString(displayDateTime, format.Precision);
                    // An unknown FormatKind falls through to DateTime.ToString with a null or
                    // empty format, which gives the general current-culture form.
                    default:
                        break;
                }
            }

            return displayDateTime.ToString(customFormat, CultureInfo.CurrentCulture);
        }
    }
}
