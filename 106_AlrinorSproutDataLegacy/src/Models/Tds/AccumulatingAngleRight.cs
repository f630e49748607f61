/*
 * Builds an instance from a text record by asking Conversion.GetFieldHeaders for a key-to-text map
 * and reading the AR, BC, SD and ZE entries as invariant-culture doubles. The constructor first
 * sets all four values to NaN, so any entry that is absent or fails to parse stays NaN instead of
 * zero, and callers should test with double.IsNaN. The setters are private, so outside code can
 * fill the values only through Parse.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
	internal sealed class AccumulatingAngleRight
	{
		private double angleRight;

		private double backCircle;

		private double slopeDistance;

		private double zenith;

		public double AngleRight
		{
			get
			{
				return angleRight;
			}
			private set
			{
				angleRight = value;
			}
		}

		public double BackCircle
		{
			get
			{
				return backCircle;
			}
			private set
			{
				backCircle = value;
			}
		}

		public double SlopeDistance
		{
			get
			{
				return slopeDistance;
			}
			private set
			{
				slopeDistance = value;
			}
		}

		public double Zenith
		{
			get
			{
				return zenith;
			}
			private set
			{
				zenith = value;
			}
		}

		public static AccumulatingAngleRight Parse(string value)
		{
			// Null or empty input gives null, while input whose map has none of the keys still
			// gives an object holding only NaN.
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}
			Dictionary<string, string> fieldHeaders = Conversion.GetFieldHeaders(value);
			if (fieldHeaders == null)
			{
				return null;
			}
			AccumulatingAngleRight val = new AccumulatingAngleRight();
			// NumberStyles.Any with the invariant culture accepts group separators and exponents,
			// so text such as "1,234.5" is read as 1234.5.
			if (fieldHeaders.TryGetValue("AR", out string text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var num))
			{
				val.AngleRight = num;
			}
			if (fieldHeaders.TryGetValue("BC", out string text2) && double.TryParse(text2, NumberStyles.Any, CultureInfo.InvariantCulture, out var num2))
			{
				val.BackCircle = num2;
			}
			if (fieldHeaders.TryGetValue("SD", out string text3) && double.TryParse(text3, NumberStyles.Any, CultureInfo.InvariantCulture, out var num3))
			{
				val.SlopeDistance = num3;
			}
			if (fieldHeaders.TryGetValue("ZE", out string text4) && double.TryParse(text4, NumberStyles.Any, CultureInfo.InvariantCulture, out var num4))
			{
				val.Zenith = num4;
			}
			return val;
		}

		public AccumulatingAngleRight()
		{
			// NaN marks "not supplied", which keeps a missing reading apart from a real reading of
			// zero.
			AngleRight = double.NaN;
			BackCircle = double.NaN;
			SlopeDistance = double.NaN;
			Zenith = double.NaN;
		}
	}
}
