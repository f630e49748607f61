/*
 * Builds a base point record holding a point name, ellipsoid height, geoid undulation and
 * elevation from one text record. Parse hands the text to Conversion.GetFieldHeaders, looks up
 * four keys in the returned dictionary and copies each value it finds through a private setter.
 * Numbers start as NaN and the name as null, so a missing or unparsable field stays distinct from
 * zero.
 */
using System.Collections.Generic;
using System.Globalization;
using l2vD8Fitdl8qSVEp19;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
	internal sealed class BasePointGeoidModelElevation
	{
		private double elevation;

		private double ellipsoidHeight;

		private double geoidUndulation;

		private string pointName;

		public double Elevation
		{
			get
			{
				return elevation;
			}
			private set
			{
				elevation = value;
			}
		}

		public double EllipsoidHeight
		{
			get
			{
				return ellipsoidHeight;
			}
			private set
			{
				ellipsoidHeight = value;
			}
		}

		public double GeoidUndulation
		{
			get
			{
				return geoidUndulation;
			}
			private set
			{
				geoidUndulation = value;
			}
		}

		public string PointName
		{
			get
			{
				return pointName;
			}
			private set
			{
				pointName = value;
			}
		}

		/// <summary>
		/// Returns null for null or empty text, or when no dictionary comes back. Otherwise it
		/// returns an instance even if no key matches, and every property then keeps its default.
		/// </summary>
		public static BasePointGeoidModelElevation Parse(string value)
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
			BasePointGeoidModelElevation basePointGeoidModelElevation = new BasePointGeoidModelElevation();
			string pointText;
			if (fieldHeaders.TryGetValue(GetString(7178), out pointText))
			{
				basePointGeoidModelElevation.PointName = pointText;
			}
			string ellipsoidHeightText;
			double ellipsoidHeightValue;
			// NumberStyles.Any with the invariant culture accepts signs, exponents, whitespace and
			// comma group separators, so "1.5E2" gives 150 and "12,5" gives 125. Text that fails
			// to parse leaves the value at NaN instead of throwing.
			if (fieldHeaders.TryGetValue(GetString(7578), out ellipsoidHeightText) && double.TryParse(ellipsoidHeightText, NumberStyles.Any, CultureInfo.InvariantCulture, out ellipsoidHeightValue))
			{
				basePointGeoidModelElevation.EllipsoidHeight = ellipsoidHeightValue;
			}
			string undulationText;
			double undulationValue;
			if (fieldHeaders.TryGetValue(GetString(8030), out undulationText) && double.TryParse(undulationText, NumberStyles.Any, CultureInfo.InvariantCulture, out undulationValue))
			{
				basePointGeoidModelElevation.GeoidUndulation = undulationValue;
			}
			string elevationText;
			double elevationValue;
			if (fieldHeaders.TryGetValue(GetString(7202), out elevationText) && double.TryParse(elevationText, NumberStyles.Any, CultureInfo.InvariantCulture, out elevationValue))
			{
				basePointGeoidModelElevation.Elevation = elevationValue;
			}
			return basePointGeoidModelElevation;
		}

		/// <summary>
		/// Sets the three numbers to NaN after the opening call and leaves PointName null.
		/// </summary>
		public BasePointGeoidModelElevation()
		{
			CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.AafsSX1za7DAs();
			elevation = double.NaN;
			ellipsoidHeight = double.NaN;
			geoidUndulation = double.NaN;
		}

		/// <summary>
		/// Returns the key text for a numeric id. The sibling models reuse the same ids, such as
		/// 7178 for the point name and 7202 for elevation.
		/// </summary>
		private static string GetString(int id)
		{
			return mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
		}
	}
}
