using System;
using System.Globalization;

namespace Alrinor.Sprout.Math.Units
{
	/// <summary>
	/// Converts a <see cref="TimeSpan"/> to a string representation using a specific <see cref="TimeSpanFormat"/>.
	/// </summary>
	public sealed class TimeSpanFormatter
	{
		/// <summary>
		/// Created on first access through the parameterless constructor, so it formats with the
		/// shared TimeSpanFormat.Default.
		/// </summary>
		private static readonly Lazy<TimeSpanFormatter> DefaultInstanceField = new Lazy<TimeSpanFormatter>();

		/// <summary>
		/// Initializes a new instance of the <see cref="TimeSpanFormatter"/> class.
		/// </summary>
		public TimeSpanFormatter()
			: this(TimeSpanFormat.Default)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TimeSpanFormatter"/> class.
		/// </summary>
		/// <param name="format">The format.</param>
		/// <exception cref="ArgumentNullException">format is null.</exception>
		public TimeSpanFormatter(TimeSpanFormat format)
		{
			if (format == null)
			{
				throw new ArgumentNullException(nameof(format));
			}

			this.Format = format;
		}

		/// <summary>
		/// Gets the default instance of <see cref="TimeSpanFormatter"/>.
		/// </summary>
		/// <value>The default instance of <see cref="TimeSpanFormatter"/>.</value>
		public static TimeSpanFormatter Default => DefaultInstanceField.Value;

		/// <summary>
		/// Gets the undefined text.
		/// </summary>
		/// <value>The undefined text.</value>
		public static string UndefinedText => "-";

		/// <summary>
		/// Gets the <see cref="TimeSpanFormat"/> used by this instance.
		/// </summary>
		public TimeSpanFormat Format { get; }

		/// <summary>
		/// Determines whether the specified TimeSpan is undefined.
		/// </summary>
		/// <param name="timeSpan">The TimeSpan.</param>
		public static bool IsUndefined(TimeSpan timeSpan)
		{
			// MinValue is the marker for an unset duration, so it is never rounded or formatted as
			// a number.
			return timeSpan == TimeSpan.MinValue;
		}

		/// <summary>
		/// Determines whether the specified TimeSpan is undefined or zero.
		/// </summary>
		/// <param name="timeSpan">The TimeSpan.</param>
		public static bool IsUndefinedOrZero(TimeSpan timeSpan)
		{
			return IsUndefined(timeSpan) || IsZero(timeSpan);
		}

		/// <summary>
		/// Determines whether the specified TimeSpan is zero.
		/// </summary>
		/// <param name="timeSpan">The TimeSpan.</param>
		public static bool IsZero(TimeSpan timeSpan)
		{
			return timeSpan.Ticks == 0;
		}

		/// <summary>
		/// Rounds the specified time span based on given rounding interval.
		/// </summary>
		/// <param name="timeSpan">The TimeSpan.</param>
		/// <param name="roundingInterval">The rounding interval.</param>
		public static TimeSpan Round(TimeSpan timeSpan, TimeSpan roundingInterval)
		{
			// Integer division truncates toward zero, so the half interval is added or subtracted
			// by sign to round halves away from zero. For example, with a 1 s interval, 1.5 s
			// gives (15,000,000 + 5,000,000) / 10,000,000 = 2 s, and -1.5 s gives -2 s.
			return new TimeSpan((timeSpan.Ticks > 0 ? timeSpan.Ticks + roundingInterval.Ticks / 2 : timeSpan.Ticks - roundingInterval.Ticks / 2) / roundingInterval.Ticks * roundingInterval.Ticks);
		}

		/// <summary>
		/// Rounds the specified time span based on format's <see cref="TimeSpanFormat.RoundingInterval"/>.
		/// </summary>
		/// <param name="timeSpan">The TimeSpan.</param>
		public TimeSpan Round(TimeSpan timeSpan)
		{
			return Round(timeSpan, this.Format.RoundingInterval);
		}

		/// <summary>
		/// Rounds the specified time span based on given rounding interval defined by <see cref="TimeSpanFormat.RoundingInterval"/> of <paramref name="format" />.
		/// </summary>
		/// <param name="timeSpan">The TimeSpan.</param>
		/// <param name="format">The <see cref="TimeSpanFormat"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="format" /> is <see langword="null" />.</exception>
		public TimeSpan Round(TimeSpan timeSpan, TimeSpanFormat format)
		{
			if (format == null)
			{
				throw new ArgumentNullException(nameof(format));
			}

			return Round(timeSpan, format.RoundingInterval);
		}

		/// <summary>
		/// Converts the given <paramref name="timeSpan"/> to its equivalent string representation.
		/// </summary>
		/// <param name="timeSpan">The time span.</param>
		public string ToString(TimeSpan timeSpan)
		{
			return this.ToString(timeSpan, this.Format);
		}

		/// <summary>
		/// Converts the given <paramref name="timeSpan"/> to its equivalent string representation.
		/// </summary>
		/// <param name="timeSpan">The time span.</param>
		/// <param name="format">The <see cref="TimeSpanFormat"/> used to format the time span.</param>
		public string ToString(TimeSpan timeSpan, TimeSpanFormat format)
		{
			return this.ToString(timeSpan, format, true);
		}

		/// <summary>
		/// Converts the given <paramref name="timeSpan"/> to its equivalent string representation.
		/// </summary>
		/// <param name="timeSpan">The time span.</param>
		/// <param name="format">The <see cref="TimeSpanFormat"/> used to format the time span.</param>
		/// <param name="showZeroAsUndefined">If set to <c>true</c> and <paramref name="timeSpan"/> is zero, output will be <see cref="UndefinedText"/>, otherwise its string representation.</param>
		public string ToString(TimeSpan timeSpan, TimeSpanFormat format, bool showZeroAsUndefined)
		{
			// This check must come before rounding: subtracting half an interval from MinValue's
			// ticks would go below the range of long.
			if (IsUndefined(timeSpan))
			{
				return UndefinedText;
			}

			// Zero is tested before rounding, so a nonzero value that rounds to zero is still
			// shown as digits rather than as the dash.
			if (showZeroAsUndefined && IsZero(timeSpan))
			{
				return UndefinedText;
			}

			// A null format falls back to the shared default instead of throwing, unlike the
			// constructor and Round.
			if (format == null)
			{
				format = TimeSpanFormat.Default;
			}

			// The value is rounded even when a custom format is used, so the custom pattern sees
			// the rounded duration.
			var ts = Round(timeSpan, format.RoundingInterval);

			// A non-empty CustomFormat takes precedence, and Precision is then used only through
			// RoundingInterval. The custom pattern follows the current culture.
			return !string.IsNullOrEmpty(format.CustomFormat)
				? ts.ToString(format.CustomFormat, CultureInfo.CurrentCulture)
				: FastConvert.ToString(ts, format.Precision);
		}
	}
}
