/*
 * Reads a side shot from one text record: the foresight point name, zenith, slope distance and
 * description. It uses the same key ids and parse steps as BenchLevelBacksight but has no
 * elevation field, so one record parsed by both gives the same zenith, distance and description.
 * Missing or unparsable numbers stay NaN and missing strings stay null.
 */
using System.Collections.Generic;
using System.Globalization;
using l2vD8Fitdl8qSVEp19;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
	internal sealed class BenchLevelSideShots
	{
		private string description;

		private string foresightPoint;

		private double slopeDistance;

		private double zenith;

		public string Description
		{
			get
			{
				return description;
			}
			private set
			{
				description = value;
			}
		}

		public string ForesightPoint
		{
			get
			{
				return foresightPoint;
			}
			private set
			{
				foresightPoint = value;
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

		/// <summary>
		/// Returns null only when the input is null or empty or GetFieldHeaders gives null. Each
		/// later lookup stands alone, so a bad zenith still lets the slope distance and description
		/// be set.
		/// </summary>
		public static BenchLevelSideShots Parse(string value)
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
			BenchLevelSideShots benchLevelSideShots = new BenchLevelSideShots();
			string pointText;
			if (fieldHeaders.TryGetValue(GetString(7178), out pointText))
			{
				benchLevelSideShots.ForesightPoint = pointText;
			}
			string zenithText;
			double zenithValue;
			if (fieldHeaders.TryGetValue(GetString(7322), out zenithText) && double.TryParse(zenithText, NumberStyles.Any, CultureInfo.InvariantCulture, out zenithValue))
			{
				benchLevelSideShots.Zenith = zenithValue;
			}
			string slopeDistanceText;
			double slopeDistanceValue;
			if (fieldHeaders.TryGetValue(GetString(6598), out slopeDistanceText) && double.TryParse(slopeDistanceText, NumberStyles.Any, CultureInfo.InvariantCulture, out slopeDistanceValue))
			{
				benchLevelSideShots.SlopeDistance = slopeDistanceValue;
			}
			string descriptionText;
			if (fieldHeaders.TryGetValue(GetString(6430), out descriptionText))
			{
				benchLevelSideShots.Description = descriptionText;
			}
			return benchLevelSideShots;
		}

		/// <summary>
		/// Only the two numbers need NaN; the string fields already default to null.
		/// </summary>
		public BenchLevelSideShots()
		{
			CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.AafsSX1za7DAs();
			slopeDistance = double.NaN;
			zenith = double.NaN;
		}

		private static string GetString(int id)
		{
			return mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
		}
	}
}
