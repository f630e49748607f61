using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
	/// <summary>
	///     Défini un point de contrôle vertical.
	/// </summary>
	internal sealed class VerticalControlPoint
	{
		/// <summary>
		/// Description and name have no default and stay null when ST2 or PNO is absent.
		/// </summary>
		private string description;

		private Double ellipsoidHeight;

		private Double latitude;

		private Double longitude;

		private string pointName;

		/// <summary>
		///     Initialise une nouvelle instance avec des valeurs non définies.
		/// </summary>
		public VerticalControlPoint()
		{
			// Coordinates start as NaN so a missing or unreadable PHI, LAM or GHL can be told
			// apart from a real zero.
			this.ellipsoidHeight = Double.NaN;
			this.latitude = Double.NaN;
			this.longitude = Double.NaN;
		}

		/// <summary>
		///     Obtient la description du point.
		/// </summary>
		public String Description
		{
			get
			{
				return this.description;
			}
			private set
			{
				this.description = value;
			}
		}

		/// <summary>
		///     Obtient la hauteur ellipsoïdale du point.
		/// </summary>
		public Double EllipsoidHeight
		{
			get
			{
				return this.ellipsoidHeight;
			}
			private set
			{
				this.ellipsoidHeight = value;
			}
		}

		/// <summary>
		///     Obtient la latitude du point.
		/// </summary>
		public Double Latitude
		{
			get
			{
				return this.latitude;
			}
			private set
			{
				this.latitude = value;
			}
		}

		/// <summary>
		///     Obtient la longitude du point.
		/// </summary>
		public Double Longitude
		{
			get
			{
				return this.longitude;
			}
			private set
			{
				this.longitude = value;
			}
		}

		/// <summary>
		///     Obtient le nom du point.
		/// </summary>
		public String PointName
		{
			get
			{
				return this.pointName;
			}
			private set
			{
				this.pointName = value;
			}
		}

		/// <summary>
		///     Converti la valeur fournie en une instance de <see
		///     cref="VerticalControlPoint" />.
		/// </summary>
		/// <returns>
		///     Une instance valide si la conversion se déroule correctement; sinon, null.
		/// </returns>
		public static VerticalControlPoint Parse(String value)
		{
			Dictionary<String, String> dictionary;
			VerticalControlPoint item;
			String str;
			String str1;
			Double num;
			String str2;
			Double num1;
			String str3;
			String str4;
			Double num2;
			// Null or empty input returns null rather than an empty point.
			if (String.IsNullOrEmpty(value))
			{
				return null;
			}
			// A null field table means the text could not be read as fields at all.
			dictionary = Conversion.GetFieldHeaders(value);
			if (dictionary == null)
			{
				return null;
			}
			item = new VerticalControlPoint();
			if (dictionary.TryGetValue("PNO", out str))
			{
				item.PointName = str;
			}
			// Parsing uses InvariantCulture, so "12.5" is read the same under a culture whose
			// decimal separator is a comma.
			if (dictionary.TryGetValue("PHI", out str1) && Double.TryParse(str1, NumberStyles.Any, CultureInfo.InvariantCulture, out num))
			{
				item.Latitude = num;
			}
			if (dictionary.TryGetValue("LAM", out str2) && Double.TryParse(str2, NumberStyles.Any, CultureInfo.InvariantCulture, out num1))
			{
				item.Longitude = num1;
			}
			// A GHL that fails to parse leaves EllipsoidHeight NaN without rejecting the point.
			if (dictionary.TryGetValue("GHL", out str3) && Double.TryParse(str3, NumberStyles.Any, CultureInfo.InvariantCulture, out num2))
			{
				item.EllipsoidHeight = num2;
			}
			// ST2 is taken as the description verbatim, with no parsing.
			if (dictionary.TryGetValue("ST2", out str4))
			{
				item.Description = str4;
			}
			return item;
		}
	}
}
