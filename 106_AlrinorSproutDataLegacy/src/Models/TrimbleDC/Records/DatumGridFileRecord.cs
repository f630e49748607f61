/*
 * Reads and writes one fixed-column text line describing a datum grid file. After the
 * two-character type code come a two-character derivation code, a 32-character name and a
 * 30-character file-system name. Parse reads these fields from the same columns that ToString pads
 * them to.
 */
using System;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
	internal sealed class DatumGridFileRecord : IDcRecord
	{
		internal const string Keyword = StringConstants.RecordTypeDatumGridFile;
		private string derivationCode;
		private string fileSystemName;
		private string name;
		private long recordId;

		public string DerivationCode
		{
			get => this.derivationCode;
			set { this.derivationCode = value; }
		}

		public string FileSystemName
		{
			get => this.fileSystemName;
			set { this.fileSystemName = value; }
		}

		public string Name
		{
			get => this.name;
			set { this.name = value; }
		}

		public long RecordId
		{
			get => this.recordId;
			set { this.recordId = value; }
		}

		public string TypeCode => StringConstants.RecordTypeDatumGridFile;

		/// <summary>
		/// Returns null for a null or empty line. Otherwise RecordId takes the line number, and
		/// each text field is set only when Conversion can read it, so an unreadable field stays
		/// null.
		/// </summary>
		public static DatumGridFileRecord Parse(string value, int currentLineNumber)
		{
			DatumGridFileRecord record;
			if (string.IsNullOrEmpty(value))
				return null;
			record = new DatumGridFileRecord();
			record.RecordId = currentLineNumber;
			string strValue;
			if (Conversion.TryGetFieldValue(value, 2, 2, out strValue))
				record.DerivationCode = strValue;
			string str;
			if (Conversion.TryGetFieldValue(value, 4, 32, out str))
				record.Name = str;
			string str1;
			if (Conversion.TryGetFieldValue(value, 36, 30, out str1))
				record.FileSystemName = str1;
			return record;
		}

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(this.TypeCode.PadRight(2));
			stringBuilder.Append((this.DerivationCode ?? string.Empty).PadRight(2));
			// PadRight widens but never cuts, so a Name over 32 characters or a file name over 30
			// pushes later text out of the columns Parse reads.
			stringBuilder.Append((this.Name ?? string.Empty).PadRight(32));
			stringBuilder.Append((this.FileSystemName ?? string.Empty).PadRight(30));
			return stringBuilder.ToString();
		}
	}
}
