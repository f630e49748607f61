/*
 * Builds a vertical calibration record from text through Conversion.GetFieldHeaders, mapping the
 * CAD to CAL entries onto an adjustment type, an east/north origin, north and east slopes, a
 * constant term and a geoid model name. Numeric fields start at NaN in the constructor and stay
 * NaN when their entry is missing or does not parse. When their entries are absent, the adjustment
 * type keeps the enum's zero value and the model name stays null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
	internal sealed class VerticalCalibration
	{
		private double constantAdjustment;

		private string geoidModelName;

		private double originEast;

		private double originNorth;

		private double slopeEast;

		private double slopeNorth;

		private VerticalAdjustmentType typeOfVerticalAdjustment;

		public double ConstantAdjustment
		{
			get
			{
				return constantAdjustment;
			}
			private set
			{
				constantAdjustment = value;
			}
		}

		public string GeoidModelName
		{
			get
			{
				return geoidModelName;
			}
			private set
			{
				geoidModelName = value;
			}
		}

		public double OriginEast
		{
			get
			{
				return originEast;
			}
			private set
			{
				originEast = value;
			}
		}

		public double OriginNorth
		{
			get
			{
				return originNorth;
			}
			private set
			{
				originNorth = value;
			}
		}

		public double SlopeEast
		{
			get
			{
				return slopeEast;
			}
			private set
			{
				slopeEast = value;
			}
		}

		public double SlopeNorth
		{
			get
			{
				return slopeNorth;
			}
			private set
			{
				slopeNorth = value;
			}
		}

		public VerticalAdjustmentType TypeOfVerticalAdjustment
		{
			get
			{
				return typeOfVerticalAdjustment;
			}
			private set
			{
				typeOfVerticalAdjustment = value;
			}
		}

		/// <summary>
		/// Returns null for null or empty text, or when no field map can be built; otherwise it
		/// returns an object even if none of the keys is present.
		/// </summary>
		public static VerticalCalibration Parse(string value)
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
			VerticalCalibration val = new VerticalCalibration();
			// CAD must parse as an integer and match a defined VerticalAdjustmentType member. An
			// undefined number is ignored rather than cast, which leaves the property at its
			// default.
			if (fieldHeaders.TryGetValue("CAD", out string text) && int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var num) && Enum.IsDefined(typeof(VerticalAdjustmentType), num))
			{
				val.TypeOfVerticalAdjustment = (VerticalAdjustmentType)num;
			}
			if (fieldHeaders.TryGetValue("CAG", out string text2) && double.TryParse(text2, NumberStyles.Any, CultureInfo.InvariantCulture, out var num2))
			{
				val.OriginEast = num2;
			}
			if (fieldHeaders.TryGetValue("CAH", out string text3) && double.TryParse(text3, NumberStyles.Any, CultureInfo.InvariantCulture, out var num3))
			{
				val.OriginNorth = num3;
			}
			// CAI fills SlopeNorth and CAJ fills SlopeEast, the reverse of the origin keys, where
			// CAG is east and CAH is north. Keep this pairing when editing.
			if (fieldHeaders.TryGetValue("CAI", out string text4) && double.TryParse(text4, NumberStyles.Any, CultureInfo.InvariantCulture, out var num4))
			{
				val.SlopeNorth = num4;
			}
			if (fieldHeaders.TryGetValue("CAJ", out string text5) && double.TryParse(text5, NumberStyles.Any, CultureInfo.InvariantCulture, out var num5))
			{
				val.SlopeEast = num5;
			}
			if (fieldHeaders.TryGetValue("CAK", out string text6) && double.TryParse(text6, NumberStyles.Any, CultureInfo.InvariantCulture, out var num6))
			{
				val.ConstantAdjustment = num6;
			}
			// The model name is stored exactly as given, with no parsing, so a present but empty
			// entry stays an empty string rather than null.
			if (fieldHeaders.TryGetValue("CAL", out string text7))
			{
				val.GeoidModelName = text7;
			}
			return val;
		}

		/// <summary>
		/// TypeOfVerticalAdjustment and GeoidModelName are not set here, so they start at the
		/// enum's zero value and at null.
		/// </summary>
		public VerticalCalibration()
		{
			ConstantAdjustment = double.NaN;
			OriginEast = double.NaN;
			OriginNorth = double.NaN;
			SlopeEast = double.NaN;
			SlopeNorth = double.NaN;
		}
	}
}
