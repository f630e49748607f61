/*
 * Builds a point record from one legacy DAT text line that Conversion.GetFieldHeaders splits into
 * named fields. Parse is the only way to fill an instance, because every setter is private. It
 * copies the name and description text as they are, and reads easting, northing and elevation as
 * numbers. A field that is absent, or a number that does not parse, leaves its default in place
 * rather than failing the whole line.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using System.Globalization;

#endregion Using Directives

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
	#region Type GpsStorePoint

	/// <summary>Represents the GPS Store Point class for legacy DAT file support.</summary>
	internal sealed class GpsStorePoint
	{
		#region Fields

		private string description;
		/// <summary>
		/// The coordinate fields start as NaN and stay NaN when Parse finds no key or cannot read
		/// the number, so callers must test with double.IsNaN; a legitimate zero coordinate is kept
		/// distinct from a missing one.
		/// </summary>
		private double localEasting = double.NaN;
		private double localElevation = double.NaN;
		private double localNorthing = double.NaN;
		private string pointName;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the 'Description' property value.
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
		/// Gets the 'LocalEasting' property value.
		/// </summary>
		public Double LocalEasting
		{
			get
			{
				return this.localEasting;
			}
			private set
			{
				this.localEasting = value;
			}
		}

		/// <summary>
		/// Gets the 'LocalElevation' property value.
		/// </summary>
		public Double LocalElevation
		{
			get
			{
				return this.localElevation;
			}
			private set
			{
				this.localElevation = value;
			}
		}

		/// <summary>
		/// Gets the 'LocalNorthing' property value.
		/// </summary>
		public Double LocalNorthing
		{
			get
			{
				return this.localNorthing;
			}
			private set
			{
				this.localNorthing = value;
			}
		}

		/// <summary>
		/// Gets the 'PointName' property value.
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

		#endregion Properties

		#region Methods

		public static GpsStorePoint Parse(string value)
		{
			// Null or empty input returns null before GetFieldHeaders is called, so callers must
			// check for null instead of expecting an empty point.
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}

			// Split the header into fields
			Dictionary<string, string> headers = Conversion.GetFieldHeaders(value);

			// A null header map also yields null, so no point object is created for a line that
			// cannot be split.
			if (headers == null)
			{
				return null;
			}

			GpsStorePoint storePoint = new GpsStorePoint();

			string pointName;
			// When the PN key is absent, PointName stays null, and a present value is stored
			// without trimming or validation.
			if (headers.TryGetValue("PN", out pointName))
			{
				storePoint.PointName = pointName;
			}

			string localEasting;
			if (headers.TryGetValue("E", out localEasting))
			{
				double localEastingValue;
				// With NumberStyles.Any and the invariant culture, "1,234.5" parses as 1234.5 and
				// "1.2E3" as 1200, but "1234,5" fails and leaves the easting at NaN.
				if (double.TryParse(localEasting, NumberStyles.Any, CultureInfo.InvariantCulture, out localEastingValue))
				{
					storePoint.LocalEasting = localEastingValue;
				}
			}

			string localNorthing;
			if (headers.TryGetValue("N", out localNorthing))
			{
				double localNorthingValue;
				if (double.TryParse(localNorthing, NumberStyles.Any, CultureInfo.InvariantCulture, out localNorthingValue))
				{
					storePoint.LocalNorthing = localNorthingValue;
				}
			}

			string localElevation;
			if (headers.TryGetValue("Elev", out localElevation))
			{
				double localElevationValue;
				if (double.TryParse(localElevation, NumberStyles.Any, CultureInfo.InvariantCulture, out localElevationValue))
				{
					storePoint.LocalElevation = localElevationValue;
				}
			}

			string description;
			// Description is optional like PointName and stays null when the D key is missing.
			if (headers.TryGetValue("D", out description))
			{
				storePoint.Description = description;
			}

			return storePoint;
		}

		#endregion Methods
	}

	#endregion Type GpsStorePoint
}
