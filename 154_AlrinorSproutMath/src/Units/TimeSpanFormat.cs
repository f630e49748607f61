using System;

namespace Alrinor.Sprout.Math.Units
{
	/// <summary>
	/// Describes a particular formatting of a <see cref="TimeSpan"/>.
	/// </summary>
	/// <remarks>
	/// Best practice: Use CompositionRoot to provide a configured instance, do not use <see cref="TimeSpanFormat.Default"/> for ordinary code.
	/// </remarks>
	public sealed class TimeSpanFormat
	{
		/// <summary>
		/// Kept in step with RoundingInterval; the initial 0 matches the initial one-second
		/// interval.
		/// </summary>
		private int precision;

		/// <summary>
		/// Lazy&lt;T&gt; creates one instance on first access through the public parameterless
		/// constructor, so all users share one mutable object.
		/// </summary>
		private static readonly Lazy<TimeSpanFormat> DefaultInstanceField = new Lazy<TimeSpanFormat>();

		/// <summary>
		/// Gets the default instance of <see cref="TimeSpanFormat"/>.
		/// </summary>
		/// <value>The default instance of <see cref="TimeSpanFormat"/>.</value>
		public static TimeSpanFormat Default => DefaultInstanceField.Value;

		/// <summary>
		/// Gets the rounding interval.
		/// </summary>
		/// <value>The rounding interval.</value>
		public TimeSpan RoundingInterval { get; private set; } = TimeSpan.FromMilliseconds(1000);

		/// <summary>
		/// Gets or sets the custom format string like in <see cref="TimeSpan.ToString(String,IFormatProvider)"/>.
		/// </summary>
		public string CustomFormat { get; set; }

		/// <summary>
		/// Gets or sets the precision, i.e. the count of decimal digits of seconds. Same as <see cref="RoundingInterval"/> but different representation.
		/// </summary>
		/// <value>The precision.</value>
		public int Precision
		{
			get => this.precision;

			set
			{
				if (value < 0 || value > 7)
				{
					throw new ArgumentException("Invalid precision value");
				}

				this.precision = value;
				// RoundingInterval is 10^-value seconds in ticks. For example, 3 gives 10,000,000
				// / 1000 = 10,000 ticks, which is 1 ms.
				this.RoundingInterval = TimeSpan.FromTicks((long) (TimeSpan.TicksPerSecond / System.Math.Pow(10, value)));
			}
		}
	}
}
