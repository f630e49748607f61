using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Specifies the format the user wants to get a <see cref="DateTime"/> represented as a string.
    /// </summary>
    /// <remarks>
    ///  <para>
    ///  This class specifies the parameters to customize the date time format.
    ///  It includes following parameters:
    ///    <ul>
    ///       <li><see cref="TimeSystemKind"/>  specifies the used \A target\A time system</li>
    ///       <li><see cref="CustomFormat"/> defines if a custom format will be used.</li>
    ///       <li><see cref="FormatKind"/> defines whether a date and time value is printed as date, time or a combined version.</li>
    ///       <li><see cref="Precision"/> defines the amount of numerals after the rounding. If the precision is 0, 
    ///       no parts of a second will be displayed.</li>
    ///    </ul>
    ///  </para>
    ///  <para>
    ///   Properties:
    ///    <ul>
    ///      <li><see cref="RoundingInterval"/>  defines the rouding interval in accordance to the <see cref="Precision"/> value. 
    ///    <see cref="RoundingInterval"/> can be changed with <see cref="Precision"/>.</li>
    ///      <li><see cref="DefaultFormat"/> defines the format if no custom-format will be used.</li>
    ///    </ul>  
    ///  </para>  
    /// </remarks>
    public sealed class DateTimeFormat
    {
        /// <summary>
        /// This is held as a Lazy so the format text is built only when it is first read after a
        /// change to the precision. It stays null until Precision is set, and then the getter falls
        /// back to the base format.
        /// </summary>
        private Lazy<string> defaultFormat;
        private int precision;

        /// <summary>
        /// Gets or sets the custom-format, if no custom-format is defined (null or empty), then <see cref="DefaultFormat"/> should be used.
        /// </summary>
        /// <value>
        /// A <see cref="System.String"/> object representing a date time.
        /// </value>
        public string CustomFormat { get; set; }
        
        /// <summary>
        /// Gets the format if no custom-format will be used <see cref="CustomFormat"/>. The DefaultFormat is dependend on the <see cref="Precision"/>.
        /// </summary>
        /// <value>
        /// A <see cref="System.String"/> object representing a date time.
        /// </value>
        /// <remarks>
        /// The default format is invariant culture related.
        /// </remarks>
        public string DefaultFormat
        {
            // A null Lazy means Precision has never been set. This matches precision 0, so the
            // base format is correct.
            get { return defaultFormat?.Value ?? MathTimeFormat.DateTimeFormat; }
        }

        /// <summary>
        /// Gets or sets a value indicating a <see cref="DateTime"/> value is printed as date, time or a combined version.
        /// </summary>
        /// <remarks>
        /// If <see cref="CustomFormat"/> is not null or empty then <see cref="FormatKind"/> will not be used.
        /// </remarks>
        /// <value>
        /// A <see cref="DateTimeFormatKind"/>.
        /// </value>
        public DateTimeFormatKind FormatKind { get; set; }

        /// <summary>
        /// Gets or sets the precision (how many numerals after the comma) of the displayed <see cref="DateTime"/> values.
        /// </summary>
        /// <remarks>
        /// If <see cref="Precision"/> is 0, no parts of a second will be displayed.
        /// </remarks>
        /// <value>
        /// An <see cref="int"/> greater or equal than 0.
        /// </value>
        /// <exception cref="ArgumentException">
        /// An <see cref="ArgumentException"/> is thrown if used precision is not valid.
        /// </exception>
        public int Precision
        {
            get { return precision; }
            set
            {
                // A negative precision, or one above 7, would make a rounding interval longer than
                // one second or shorter than one tick and an invalid 'f' count, so it is turned away.
                if (value < 0 || value > 7)
                {
                    throw new ArgumentException("Invalid precision value");
                }

                precision = value;
                // The cached format is rebuilt before the rounding interval is changed, so both
                // always follow the same precision.
                UpdateDefaultFormat();
                // The interval is 10^7 ticks, one second, divided by 10^precision. Example:
                // precision 3 gives 10000 ticks, which is 1 ms. Precision is at most 7, so this
                // cast gives at least 1 tick.
                this.RoundingInterval = TimeSpan.FromTicks((long)(1e7 / System.Math.Pow(10, value)));
            }
        }

        private void UpdateDefaultFormat()
        {
            defaultFormat = new Lazy<string>(() =>
            {
                // The lambda reads the precision when it runs, not when it is created. Any number
                // of 'f' characters is added after the separator.
                return this.precision == 0 ? MathTimeFormat.DateTimeFormat : string.Concat(MathTimeFormat.DateTimeFormat, MathNumberFormat.Default.DecimalSeparator, new string('f', this.Precision));
            });
        }
        
        /// <summary>
        /// Gets the date time rounding interval.
        /// </summary>
        /// <value>
        /// A <see cref="TimeSpan"/> greater than 0.
        /// </value>
        /// <remarks>
        /// The formatting interval depends on the set <see cref="Precision"/>
        /// </remarks>
        public TimeSpan RoundingInterval { get; private set; } = TimeSpan.FromMilliseconds(1000);
       
        /// <summary>
        /// Gets or sets the <see cref="TimeSystem"/> which will be used as \A target \A reference.
        /// </summary>
        /// <value>
        /// A value of the <see cref="TimeSystem"/> enumeration
        /// </value>
        public TimeSystemKind TimeSystemKind { get; set; } = TimeSystemKind.Local;

        /// <summary>
        /// Format which formats all values as a date only.
        /// </summary>
        public static readonly DateTimeFormat FormatKindDate = new DateTimeFormat() { FormatKind = DateTimeFormatKind.Date };

        /// <summary>
        /// Default DateTimeFormat <see cref="DefaultInstanceField"/>
        /// </summary>
        private static readonly Lazy<DateTimeFormat> DefaultInstanceField = new Lazy<DateTimeFormat>();

        /// <summary>
        /// Default <see cref="DateTimeFormat"/> instance (see <see cref="DefaultInstanceField"/>). 
        /// </summary>
        /// <value>
        /// The shared default <see cref="DateTimeFormat"/>.
        /// </value>
        public static DateTimeFormat Default { get { return DefaultInstanceField.Value; }
        }
    }
}
