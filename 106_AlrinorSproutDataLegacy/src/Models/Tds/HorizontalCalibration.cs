/*
 * Reads the horizontal calibration parameters of a legacy DAT file from one text line. The line is
 * split into named fields by Conversion.GetFieldHeaders. Parse is the only way to populate an
 * instance, because all setters are private. Each of the six parameters is read independently: an
 * origin easting and northing, a rotation, a scale factor and two translations. A key that is
 * missing, or a value that is not a valid number, leaves that parameter at NaN while the others
 * are still filled, so a calibration can come back only partly set.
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
	#region Type HorizontalCalibration

	/// <summary>Represents the horizontal calibration information</summary>
	internal sealed class HorizontalCalibration
	{
		#region Fields

		/// <summary>
		/// All six parameters default to NaN, so an absent value is never mistaken for a real zero
		/// rotation or zero translation. Consumers must check each one before using it in
		/// arithmetic, because any NaN spreads through a calculation.
		/// </summary>
		private double originEast = double.NaN;
		private double originNorth = double.NaN;
		private double rotationAboutOrigin = double.NaN;
		private double scaleFactorAtOrigin = double.NaN;
		private double translationEast = double.NaN;
		private double translationNorth = double.NaN;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the 'OriginEast' property value.
		/// </summary>
		public Double OriginEast
		{
			get
			{
				return this.originEast;
			}
			private set
			{
				this.originEast = value;
			}
		}

		/// <summary>
		/// Gets the 'OriginNorth' property value.
		/// </summary>
		public Double OriginNorth
		{
			get
			{
				return this.originNorth;
			}
			private set
			{
				this.originNorth = value;
			}
		}

		/// <summary>
		/// Gets the 'RotationAboutOrigin' property value.
		/// </summary>
		public Double RotationAboutOrigin
		{
			get
			{
				return this.rotationAboutOrigin;
			}
			private set
			{
				this.rotationAboutOrigin = value;
			}
		}

		/// <summary>
		/// Gets the 'ScaleFactorAtOrigin' property value.
		/// </summary>
		public Double ScaleFactorAtOrigin
		{
			get
			{
				return this.scaleFactorAtOrigin;
			}
			private set
			{
				this.scaleFactorAtOrigin = value;
			}
		}

		/// <summary>
		/// Gets the 'TranslationEast' property value.
		/// </summary>
		public Double TranslationEast
		{
			get
			{
				return this.translationEast;
			}
			private set
			{
				this.translationEast = value;
			}
		}

		/// <summary>
		/// Gets the 'TranslationNorth' property value.
		/// </summary>
		public Double TranslationNorth
		{
			get
			{
				return this.translationNorth;
			}
			private set
			{
				this.translationNorth = value;
			}
		}

		#endregion Properties

		#region Methods

		public static HorizontalCalibration Parse(string value)
		{
			// Null or empty text yields null rather than an all-NaN calibration.
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}

			// Split the header into fields
			Dictionary<string, string> headers = Conversion.GetFieldHeaders(value);

			// A null header map from GetFieldHeaders is treated the same way as empty input.
			if (headers == null)
			{
				return null;
			}

			HorizontalCalibration calibration = new HorizontalCalibration();

			string originEast;
			// The origin is read from the E and N keys, the same keys GpsStorePoint uses for its
			// local coordinates.
			if (headers.TryGetValue("E", out originEast))
			{
				double originEastValue;
				if (double.TryParse(originEast, NumberStyles.Any, CultureInfo.InvariantCulture, out originEastValue))
				{
					calibration.OriginEast = originEastValue;
				}
			}

			string originNorth;
			if (headers.TryGetValue("N", out originNorth))
			{
				double originNorthValue;
				if (double.TryParse(originNorth, NumberStyles.Any, CultureInfo.InvariantCulture, out originNorthValue))
				{
					calibration.OriginNorth = originNorthValue;
				}
			}

			string rotationAboutOrigin;
			// The Ang value is stored exactly as parsed, with no unit conversion here, so its
			// units depend entirely on the file content.
			if (headers.TryGetValue("Ang", out rotationAboutOrigin))
			{
				double rotationAboutOriginValue;
				if (double.TryParse(rotationAboutOrigin, NumberStyles.Any, CultureInfo.InvariantCulture, out rotationAboutOriginValue))
				{
					calibration.RotationAboutOrigin = rotationAboutOriginValue;
				}
			}

			string scaleFactorAtOrigin;
			// A scale factor that is missing or unparseable stays NaN, not 1, so any
			// multiplication by it yields NaN unless the caller substitutes a default.
			if (headers.TryGetValue("HSF", out scaleFactorAtOrigin))
			{
				double scaleFactorAtOriginValue;
				if (double.TryParse(scaleFactorAtOrigin, NumberStyles.Any, CultureInfo.InvariantCulture, out scaleFactorAtOriginValue))
				{
					calibration.ScaleFactorAtOrigin = scaleFactorAtOriginValue;
				}
			}

			string translationEast;
			// The translation keys te and tn are spelled in lower case, unlike the other keys, and
			// are passed as written to the header dictionary lookup.
			if (headers.TryGetValue("te", out translationEast))
			{
				double translationEastValue;
				if (double.TryParse(translationEast, NumberStyles.Any, CultureInfo.InvariantCulture, out translationEastValue))
				{
					calibration.TranslationEast = translationEastValue;
				}
			}

			string translationNorth;
			if (headers.TryGetValue("tn", out translationNorth))
			{
				double translationNorthValue;
				if (double.TryParse(translationNorth, NumberStyles.Any, CultureInfo.InvariantCulture, out translationNorthValue))
				{
					calibration.TranslationNorth = translationNorthValue;
				}
			}

			// The object is returned even when no key matched, so a non-null result does not mean
			// that any parameter was set.
			return calibration;
		}

		#endregion Methods
	}

	#endregion Type HorizontalCalibration
}
