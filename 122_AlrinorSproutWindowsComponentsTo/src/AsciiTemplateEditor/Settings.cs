/*
 * Holds compile-time defaults for the ASCII template editor: start row, precisions and their cap,
 * delimiters, attribute separators and a preview row limit.
 */
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
	internal static class Settings
	{
		public const int DefaultStartRow = 1;
		/// <summary>
		/// Both default precisions of 4 stay one below MaxPrecision.
		/// </summary>
		public const int DefaultLinearPrecision = 4;
		public const int DefaultTimePrecision = 4;
		public const int MaxPrecision = 5;

		public const string TabDelimiter = "\t";
		public const string SpaceDelimiter = " ";
		public const string CommaDelimiter = ",";
		public const string SemiColonDelimiter = ";";
		public const string SpecialCodeDelimiter = "";

		/// <summary>
		/// Aliases TabDelimiter, so changing that constant also changes the default.
		/// </summary>
		public const string DefaultDelimiter = TabDelimiter;
		public const string DefaultAttributeSeparator = "/";
		public const string DefaultAttributeInnerSeparator = "=";

		public const string SpecialCodeExpression = "[M][L]";
		public const int MaxPreviewRows = 64;
	}
}
