/*
 * Reads and writes one fixed-column line holding local ellipsoid values. After the two-character
 * type code and two-character derivation code come two 16-character numeric fields: the radius at
 * column 4 and the inverse flattening at column 20. Parse and ToString share this layout, so the
 * line ToString builds can be read back by Parse.
 */
using System;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
	internal sealed class LocalEllipsoidRecord : IDcRecord
	{
		internal const string Keyword = StringConstants.RecordTypeLocalEllipsoid;
		private string derivationCode;
		private double inverseFlattening;
		private double radius;
		private long recordId;

		public string DerivationCode
		{
			get => this.derivationCode;
			set { this.derivationCode = value; }
		}

		public double InverseFlattening
		{
			get => this.inverseFlattening;
			set { this.inverseFlattening = value; }
		}

		public double Radius
		{
			get => this.radius;
			set { this.radius = value; }
		}

		public long RecordId
		{
			get => this.recordId;
			set { this.recordId = value; }
		}

		public string TypeCode => StringConstants.RecordTypeLocalEllipsoid;

		/// <summary>
		/// Returns null for null or empty input. Otherwise RecordId takes the line number. A
		/// numeric field that Conversion cannot read leaves its property at 0, not NaN.
		/// </summary>
		public static LocalEllipsoidRecord Parse(string value, int currentLineNumber)
		{
			LocalEllipsoidRecord record;
			if (string.IsNullOrEmpty(value))
				return null;
			record = new LocalEllipsoidRecord();
			record.RecordId = currentLineNumber;
			string strValue;
			if (Conversion.TryGetFieldValue(value, 2, 2, out strValue))
				record.DerivationCode = strValue;
			double num;
			if (Conversion.TryGetFieldDoubleValue(value, 4, 16, out num))
				record.Radius = num;
			double num1;
			if (Conversion.TryGetFieldDoubleValue(value, 20, 16, out num1))
				record.InverseFlattening = num1;
			return record;
		}

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(this.TypeCode.PadRight(2));
			stringBuilder.Append((this.DerivationCode ?? string.Empty).PadRight(2));
			StringBuilder stringBuilder1 = stringBuilder;
			string empty;
			// NaN marks a value that is absent. It is written as the 16-character empty
			// placeholder so that the inverse flattening still begins at column 20.
			if (double.IsNaN(this.Radius))
			{
				empty = StringConstants.EmptyFieldValue16;
			}
			else
			{
				double radius = this.Radius;
				empty = Conversion.ToString(radius, 16);
			}
			stringBuilder1.Append(empty);
			// With both slots filled to width, the line ends at 2 + 2 + 16 + 16 = 36 characters.
			stringBuilder.Append((double.IsNaN(this.InverseFlattening) ? StringConstants.EmptyFieldValue16 : Conversion.ToString(this.InverseFlattening, 16)));
			return stringBuilder.ToString();
		}
	}
}
