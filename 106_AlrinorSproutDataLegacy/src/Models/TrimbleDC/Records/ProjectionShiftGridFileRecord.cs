using System.Text;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.Legacy.Base;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;

/// <summary>
/// Provides the information about legacy record data.
/// </summary>
internal sealed partial class ProjectionShiftGridFileRecord : IDcRecord
{
	internal const string Keyword = RecordConstants.TypeCode;
	/// <summary>
	/// Gets or sets the derivation code.
	/// </summary>
	public string DerivationCode { get; set; }

	/// <summary>
	/// Gets or sets the name.
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// Gets or sets the record id.
	/// </summary>
	public long RecordId { get; set; }

	/// <summary>
	/// Gets the type code.
	/// </summary>
	public string TypeCode => RecordConstants.TypeCode;

	/// <summary>
	/// Parses the specified value.
	/// </summary>
	/// <param name="value">The string to parse.</param>
	/// <param name="currentLineNumber">The current line number.</param>
	/// <returns>The record.</returns>
	public static ProjectionShiftGridFileRecord Parse(string value, int currentLineNumber)
	{
		if (string.IsNullOrEmpty(value))
		{
			return null;
		}

		ProjectionShiftGridFileRecord record = new ProjectionShiftGridFileRecord
		{
			RecordId = currentLineNumber
		};

		string derivationCode;
		string name;

		// The layout matches the shared record prefix: two-character type code, then the
		// derivation code at offset 2.
		if (Conversion.TryGetFieldValue(value, 2, 2, out derivationCode))
		{
			record.DerivationCode = derivationCode;
		}

		// The grid file name occupies 32 characters starting at offset 4, so a full line is 36
		// characters.
		if (Conversion.TryGetFieldValue(value, 4, 32, out name))
		{
			record.Name = name;
		}

		// A field that fails to parse leaves its property null, which ToString writes back as
		// blanks.
		return record;
	}

	/// <summary>
	/// Returns the string representation of the record.
	/// </summary>
	/// <returns>The string representation of the record.</returns>
	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();

		sb.Append((TypeCode ?? string.Empty).PadRight(2));
		sb.Append((DerivationCode ?? string.Empty).PadRight(2));
		// Names longer than 32 characters are not truncated, so the written line can exceed the
		// width Parse reads back.
		sb.Append((Name ?? string.Empty).PadRight(32));

		return sb.ToString();
	}
}
