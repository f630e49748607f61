/*
 * Reads and writes a fixed-width header line. Parse pulls each field from its column span into the
 * matching property, and ToString writes the properties back at the same column positions that
 * Parse reads. The first two characters carry the record type, which TypeCode always reports as
 * "11" rather than reading it from the input. Conversion's TryGet helpers do the field conversion,
 * and any field that fails to convert leaves its property at the type default.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
	/// <summary>
	/// Column layout as written by ToString: 0–1 type, 2–3 derivation code, 4–19 version, 20–23
	/// serial, 24–39 creation time, then one digit each at 40–45 for angle units, distance units,
	/// pressure units, temperature units, coordinate order and angle direction.
	/// </summary>
	internal sealed class HeaderRecord : IDcRecord
	{
		/// <summary>
		/// Holds the same value TypeCode returns, so the two must be changed together.
		/// </summary>
		internal const string Keyword = "11";
		private AngleDirection angleDirection;

		private AngleUnits angleUnits;

		private CoordinateOrder coordinateOrder;

		private System.DateTime created;

		private string derivationCode;

		private DistanceUnits distanceUnits;

		private PressureUnits pressureUnits;

		/// <summary>
		/// Set by Parse to the source line number rather than read from the line itself.
		/// </summary>
		private long recordId;

		private int serialNumber;

		private TemperatureUnits temperatureUnits;

		private string versionNumber;

		public AngleDirection AngleDirection
		{
			get
			{
				return this.angleDirection;
			}
			set
			{
				this.angleDirection = value;
			}
		}

		public AngleUnits AngleUnits
		{
			get
			{
				return this.angleUnits;
			}
			set
			{
				this.angleUnits = value;
			}
		}

		public CoordinateOrder CoordinateOrder
		{
			get
			{
				return this.coordinateOrder;
			}
			set
			{
				this.coordinateOrder = value;
			}
		}

		public System.DateTime Created
		{
			get
			{
				return this.created;
			}
			set
			{
				this.created = value;
			}
		}

		public string DerivationCode
		{
			get
			{
				return this.derivationCode;
			}
			set
			{
				this.derivationCode = value;
			}
		}

		public DistanceUnits DistanceUnits
		{
			get
			{
				return this.distanceUnits;
			}
			set
			{
				this.distanceUnits = value;
			}
		}

		public PressureUnits PressureUnits
		{
			get
			{
				return this.pressureUnits;
			}
			set
			{
				this.pressureUnits = value;
			}
		}

		public long RecordId
		{
			get
			{
				return this.recordId;
			}
			set
			{
				this.recordId = value;
			}
		}

		public int SerialNumber
		{
			get
			{
				return this.serialNumber;
			}
			set
			{
				this.serialNumber = value;
			}
		}

		public TemperatureUnits TemperatureUnits
		{
			get
			{
				return this.temperatureUnits;
			}
			set
			{
				this.temperatureUnits = value;
			}
		}

		public string TypeCode
		{
			get
			{
				return "11";
			}
		}

		public string VersionNumber
		{
			get
			{
				return this.versionNumber;
			}
			set
			{
				this.versionNumber = value;
			}
		}

		public static HeaderRecord Parse(string value, int currentLineNumber)
		{
			HeaderRecord headerRecord;
			// Null or empty input yields null instead of a record, so callers must check the
			// result.
			if (!string.IsNullOrEmpty(value))
			{
				headerRecord = new HeaderRecord()
				{
					RecordId = (long)currentLineNumber
				};
				string version = null;
				// The arguments match the ToString layout as start column then width; the version
				// occupies the 16 columns after the type and derivation code.
				if (Conversion.TryGetFieldValue(value, 4, 16, out version))
				{
					headerRecord.VersionNumber = version;
				}
				string derivationCode = null;
				if (Conversion.TryGetFieldValue(value, 2, 2, out derivationCode))
				{
					headerRecord.DerivationCode = derivationCode;
				}
				System.DateTime created = new System.DateTime();
				// If conversion fails, Created stays at default(DateTime), which ToString writes
				// as 0001010100000000.
				if (Conversion.TryGetFieldDateTimeValue(value, 24, 16, out created))
				{
					headerRecord.Created = created;
				}
				int serial = 0;
				if (Conversion.TryGetFieldIntValue(value, 20, 4, out serial))
				{
					headerRecord.SerialNumber = serial;
				}
				AngleUnits angleUnits = default(AngleUnits);
				// The unit, order and direction fields are each a single column, so each enum
				// value must fit in one digit.
				if (Conversion.TryGetFieldEnumValue<AngleUnits>(value, 40, 1, out angleUnits))
				{
					headerRecord.AngleUnits = angleUnits;
				}
				DistanceUnits distanceUnits = default(DistanceUnits);
				if (Conversion.TryGetFieldEnumValue<DistanceUnits>(value, 41, 1, out distanceUnits))
				{
					headerRecord.DistanceUnits = distanceUnits;
				}
				PressureUnits pressureUnits = default(PressureUnits);
				if (Conversion.TryGetFieldEnumValue<PressureUnits>(value, 42, 1, out pressureUnits))
				{
					headerRecord.PressureUnits = pressureUnits;
				}
				TemperatureUnits temperatureUnits = default(TemperatureUnits);
				if (Conversion.TryGetFieldEnumValue<TemperatureUnits>(value, 43, 1, out temperatureUnits))
				{
					headerRecord.TemperatureUnits = temperatureUnits;
				}
				CoordinateOrder coordinateOrder = default(CoordinateOrder);
				if (Conversion.TryGetFieldEnumValue<CoordinateOrder>(value, 44, 1, out coordinateOrder))
				{
					headerRecord.CoordinateOrder = coordinateOrder;
				}
				AngleDirection angleDirection = default(AngleDirection);
				if (Conversion.TryGetFieldEnumValue<AngleDirection>(value, 45, 1, out angleDirection))
				{
					headerRecord.AngleDirection = angleDirection;
				}
			}
			else
			{
				headerRecord = null;
			}
			return headerRecord;
		}

		public override string ToString()
		{
			StringBuilder result = new StringBuilder();
			// PadRight pads but never truncates, so a value longer than its width shifts every
			// later column and Parse would then read the wrong spans.
			result.Append(this.TypeCode.PadRight(2));
			result.Append((this.DerivationCode != null ? this.DerivationCode : string.Empty).PadRight(2));
			result.Append((this.VersionNumber != null ? this.VersionNumber : string.Empty).PadRight(16));
			// Values are left-aligned; for example, serial 7 becomes "7" followed by three spaces.
			result.Append(this.SerialNumber.ToString(CultureInfo.InvariantCulture).PadRight(4));
			// The format yields exactly 16 characters, with ff giving hundredths of a second.
			result.Append(this.Created.ToString("yyyyMMddHHmmssff", CultureInfo.InvariantCulture).PadRight(16));
			// Enums are written as their unpadded integer value, so each must be 0–9 to fill
			// exactly one column.
			result.Append(((int)this.AngleUnits).ToString(CultureInfo.InvariantCulture));
			result.Append(((int)this.DistanceUnits).ToString(CultureInfo.InvariantCulture));
			result.Append(((int)this.PressureUnits).ToString(CultureInfo.InvariantCulture));
			result.Append(((int)this.TemperatureUnits).ToString(CultureInfo.InvariantCulture));
			result.Append(((int)this.CoordinateOrder).ToString(CultureInfo.InvariantCulture));
			result.AppendFormat(((int)this.AngleDirection).ToString(CultureInfo.InvariantCulture), Array.Empty<object>());
			return result.ToString();
		}
	}
}
