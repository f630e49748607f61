/*
 * Reads a backsight observation from one text record: the point name, its elevation, the zenith,
 * the slope distance and a description. Parse splits the text with Conversion.GetFieldHeaders,
 * sets each property whose key is present, and parses numbers with the invariant culture. The
 * constructor starts every number at NaN, so callers must test for NaN to tell a missing
 * measurement from a real zero.
 */
using System.Collections.Generic;
using System.Globalization;
using l2vD8Fitdl8qSVEp19;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
	internal sealed class BenchLevelBacksight
	{
		private double backsightElevation;

		private string backsightPoint;

		private string description;

		private double slopeDistance;

		private double zenith;

		public double BacksightElevation
		{
			get
			{
				return backsightElevation;
			}
			private set
			{
				backsightElevation = value;
			}
		}

		public string BacksightPoint
		{
			get
			{
				return backsightPoint;
			}
			private set
			{
				backsightPoint = value;
			}
		}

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
		/// Returns null only for null or empty input or a null dictionary. An unrelated record
		/// still yields an instance with NaN numbers and null strings. Each lookup is independent,
		/// so one bad number does not block the rest.
		/// </summary>
		public static BenchLevelBacksight Parse(string value)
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
			BenchLevelBacksight benchLevelBacksight = new BenchLevelBacksight();
			string pointText;
			// Key 7178 is also the point-name key in the other two models; here it fills
			// BacksightPoint.
			if (fieldHeaders.TryGetValue(GetString(7178), out pointText))
			{
				benchLevelBacksight.BacksightPoint = pointText;
			}
			string elevationText;
			double elevation;
			if (fieldHeaders.TryGetValue(GetString(7202), out elevationText) && double.TryParse(elevationText, NumberStyles.Any, CultureInfo.InvariantCulture, out elevation))
			{
				benchLevelBacksight.BacksightElevation = elevation;
			}
			string zenithText;
			double zenithValue;
			if (fieldHeaders.TryGetValue(GetString(7322), out zenithText) && double.TryParse(zenithText, NumberStyles.Any, CultureInfo.InvariantCulture, out zenithValue))
			{
				benchLevelBacksight.Zenith = zenithValue;
			}
			string slopeDistanceText;
			double slopeDistanceValue;
			if (fieldHeaders.TryGetValue(GetString(6598), out slopeDistanceText) && double.TryParse(slopeDistanceText, NumberStyles.Any, CultureInfo.InvariantCulture, out slopeDistanceValue))
			{
				benchLevelBacksight.SlopeDistance = slopeDistanceValue;
			}
			string descriptionText;
			// Text values are copied as found, with no trimming. An empty value becomes an empty
			// string, not null.
			if (fieldHeaders.TryGetValue(GetString(6430), out descriptionText))
			{
				benchLevelBacksight.Description = descriptionText;
			}
			return benchLevelBacksight;
		}

		public BenchLevelBacksight()
		{
			CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.AafsSX1za7DAs();
			backsightElevation = double.NaN;
			slopeDistance = double.NaN;
			zenith = double.NaN;
		}

		private static string GetString(int id)
		{
			return mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
		}
	}
}
