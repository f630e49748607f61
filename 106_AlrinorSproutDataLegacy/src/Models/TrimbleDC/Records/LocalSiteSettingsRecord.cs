/*
 * Reads and writes one fixed-column line of local site settings. The line holds a two-character
 * type code, a two-character derivation code and six 16-character numbers: project latitude,
 * longitude and height, ground scale factor, and the false northing and easting offsets. Parse
 * reads the number at index n, counting from 0, from column 4 + 16·n. ToString appends the numbers
 * in that same order. Every field therefore keeps its column only while each piece written fills
 * exactly its slot, which makes a 100-character line.
 */
using System;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
	internal sealed class LocalSiteSettingsRecord : IDcRecord
	{
		internal const string Keyword = StringConstants.RecordTypeLocalSiteSettings;
		private string derivationCode;
		private double falseEastingOffset;
		private double falseNorthingOffset;
		private double groundScaleFactor;
		private double projectHeight;
		private double projectLatitude;
		private double projectLongitude;
		private long recordId;

		public string DerivationCode
		{
			get => this.derivationCode;
			set { this.derivationCode = value; }
		}

		public double FalseEastingOffset
		{
			get => this.falseEastingOffset;
			set { this.falseEastingOffset = value; }
		}

		public double FalseNorthingOffset
		{
			get => this.falseNorthingOffset;
			set { this.falseNorthingOffset = value; }
		}

		public double GroundScaleFactor
		{
			get => this.groundScaleFactor;
			set { this.groundScaleFactor = value; }
		}

		public double ProjectHeight
		{
			get => this.projectHeight;
			set { this.projectHeight = value; }
		}

		public double ProjectLatitude
		{
			get => this.projectLatitude;
			set { this.projectLatitude = value; }
		}

		public double ProjectLongitude
		{
			get => this.projectLongitude;
			set { this.projectLongitude = value; }
		}

		public long RecordId
		{
			get => this.recordId;
			set { this.recordId = value; }
		}

		public string TypeCode => StringConstants.RecordTypeLocalSiteSettings;

		/// <summary>
		/// Returns null on null or empty input. Otherwise RecordId takes the caller's line number,
		/// stored as a long. Each field is set only if Conversion reads it; if not, the derivation
		/// code stays null and the numbers stay 0.
		/// </summary>
		public static LocalSiteSettingsRecord Parse(string value, int currentLineNumber)
		{
			LocalSiteSettingsRecord record;
			if (string.IsNullOrEmpty(value))
				return null;
			record = new LocalSiteSettingsRecord();
			record.RecordId = currentLineNumber;
			string strValue;
			if (Conversion.TryGetFieldValue(value, 2, 2, out strValue))
				record.DerivationCode = strValue;
			double num;
			if (Conversion.TryGetFieldDoubleValue(value, 4, 16, out num))
				record.ProjectLatitude = num;
			double num1;
			if (Conversion.TryGetFieldDoubleValue(value, 20, 16, out num1))
				record.ProjectLongitude = num1;
			double num2;
			if (Conversion.TryGetFieldDoubleValue(value, 36, 16, out num2))
				record.ProjectHeight = num2;
			double num3;
			// Ground scale factor is index 3, so it starts at column 4 + 3·16 = 52.
			if (Conversion.TryGetFieldDoubleValue(value, 52, 16, out num3))
				record.GroundScaleFactor = num3;
			double num4;
			// Northing is read from column 68 and easting from column 84, the order ToString
			// writes them in.
			if (Conversion.TryGetFieldDoubleValue(value, 68, 16, out num4))
				record.FalseNorthingOffset = num4;
			double num5;
			if (Conversion.TryGetFieldDoubleValue(value, 84, 16, out num5))
				record.FalseEastingOffset = num5;
			return record;
		}

		/// <summary>
		/// A property holding NaN is written as the 16-character empty placeholder instead of a
		/// number, which keeps every later column in place. The type and derivation codes are
		/// padded to two characters, and a null derivation code is written as two blanks.
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(this.TypeCode.PadRight(2));
			stringBuilder.Append((this.DerivationCode ?? string.Empty).PadRight(2));
			stringBuilder.Append((double.IsNaN(this.ProjectLatitude) ? StringConstants.EmptyFieldValue16 : Conversion.ToString(this.ProjectLatitude, 16)));
			StringBuilder stringBuilder1 = stringBuilder;
			string empty;
			if (double.IsNaN(this.ProjectLongitude))
			{
				empty = StringConstants.EmptyFieldValue16;
			}
			else
			{
				double projectLongitude = this.ProjectLongitude;
				empty = Conversion.ToString(projectLongitude, 16);
			}
			stringBuilder1.Append(empty);
			StringBuilder stringBuilder2 = stringBuilder;
			string str;
			if (double.IsNaN(this.ProjectHeight))
			{
				str = StringConstants.EmptyFieldValue16;
			}
			else
			{
				double projectHeight = this.ProjectHeight;
				str = Conversion.ToString(projectHeight, 16);
			}
			stringBuilder2.Append(str);
			stringBuilder.Append((double.IsNaN(this.GroundScaleFactor) ? StringConstants.EmptyFieldValue16 : Conversion.ToString(this.GroundScaleFactor, 16)));
			stringBuilder.Append((double.IsNaN(this.FalseNorthingOffset) ? StringConstants.EmptyFieldValue16 : Conversion.ToString(this.FalseNorthingOffset, 16)));
			// The last slot covers columns 84 to 99, so a fully written line is 100 characters
			// long.
			stringBuilder.Append((double.IsNaN(this.FalseEastingOffset) ? StringConstants.EmptyFieldValue16 : Conversion.ToString(this.FalseEastingOffset, 16)));
			return stringBuilder.ToString();
		}
	}
}
