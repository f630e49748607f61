/*
 * Reads a code table from a sectioned text file and merges it into an existing code table. The
 * constructor records where the data came from and opens the file for reading, and ImportCodeTable
 * then reads the HEADER section before the CODES section. The header can update the source name,
 * version, separators and project details. Inside CODES, layers are parsed first, then the first
 * code list, whose codes receive attributes keyed by code name. The resulting group goes to a
 * CodeTableBuilder, and data counts as imported only when the builder reports a change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Data.Idex.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
namespace Alrinor.Sprout.Data.Idex.Import
{
	internal sealed class IdexFileImport : IdexFile
	{
		/// <summary>
		/// Created anew on each successful import, wrapping the caller's table.
		/// </summary>
		private CodeTableBuilder codeTableBuilder;

		public IdexFileImport(FileInfo inputFile)
		{
			if (inputFile == null)
			{
				throw new ArgumentNullException("Pw6gBLE2DCNajSaunV@ekidQmVc32AGGV_QQNpJWoa1lAKqyQvbgNT0nWBD2ryX");
			}
			// Invariant culture with NumberStyles.Any makes every numeric column below parse the
			// same way regardless of the machine's locale.
			base.FormatProvider = CultureInfo.InvariantCulture;
			base.NumberStyles = NumberStyles.Any;
			DataSource dataSource = new DataSource();
			dataSource.Name = inputFile.Name;
			// Name starts as the bare file name, and a PROJECT NAME in the header can later
			// replace it.
			dataSource.OriginalFilename = inputFile.FullName;
			dataSource.DataFormat = "MIDEX";
			base.DataSource = dataSource;
			// The stream stays open until ImportCodeTable disposes its StreamReader, which also
			// closes this stream, so only the first import on an instance can read the file.
			base.IdexFileStream = new FileStream(inputFile.FullName, FileMode.Open, FileAccess.Read);
		}

		public ImportResult ImportCodeTable(DataContext context)
		{
			// Importing without a target table is rejected, so callers must use the overload that
			// takes an ICodeTable.
			throw new NotSupportedException();
		}

		public ImportResult ImportCodeTable(ICodeTable codeTable, DataContext context)
		{
			ImportResult result = new ImportResult();
			result.DataSource = base.DataSource;
			using (StreamReader val = new StreamReader(base.IdexFileStream))
			{
				// A missing HEADER section returns a result that carries the data source but has
				// HasDataImported unset.
				if (!Conversion.TryGetIdexSection(val, "HEADER", out Dictionary<string, object> value, false, ',', ';'))
				{
					return result;
				}
				// The header is parsed before the code list is built, because ParseIdexCodeList
				// names its new CodeGroup after DataSource.Name, which a PROJECT NAME entry may
				// have changed here.
				ParseIdexHeader(value);
				if (!Conversion.TryGetIdexSection(val, "CODES", out Dictionary<string, object> value2, false, ',', ';'))
				{
					return result;
				}
				IDictionary<int, ILayer> layers = null;
				// Layers are parsed ahead of the code list so that code rows can look up their
				// layer number in the resulting dictionary. If the entry is not an IdexFormat, the
				// cast yields null and the layers stay null.
				if (value2.TryGetValue("LAYERS", out object value5))
				{
					layers = ParseIdexLayers(value5 as IdexFormat);
				}
				CodeGroup value3 = null;
				// Only the section named CODELIST1 is read.
				if (value2.TryGetValue("CODELIST1", out object value6))
				{
					value3 = ParseIdexCodeList(value6 as IDictionary<string, object>, layers);
				}
				// An absent or empty code group ends the import before any builder is created.
				if (value3 == null || value3.Codes.Count <= 0)
				{
					return result;
				}
				codeTableBuilder = new CodeTableBuilder(codeTable);
				codeTableBuilder.AddCodeGroup(value3);
				// When the merge leaves the table unchanged, Build is skipped and the result
				// reports no import.
				if (!codeTableBuilder.IsModified)
				{
					return result;
				}
				codeTableBuilder.Build(codeTable);
				result.HasDataImported = true;
			}
			return result;
		}

		/// <summary>
		/// Turns a default value text into an int or a double when the declared type is Int or
		/// Real, and otherwise returns the text as given. For example, "12" with Int yields the
		/// boxed int 12, while "abc" with Int, or any text with None or Enum, stays a string.
		/// </summary>
		private static object ParseAttributeDefaultValue(object defaultValue, CodeAttributeType codeAttributeType, NumberStyles numberStyles, object formatProvider)
		{
			if (codeAttributeType == CodeAttributeType.Int)
			{
				if (!int.TryParse((string)defaultValue, numberStyles, (IFormatProvider)formatProvider, out int result))
				{
					return defaultValue;
				}
				return result;
			}
			if (codeAttributeType == CodeAttributeType.Real)
			{
				if (!double.TryParse((string)defaultValue, numberStyles, (IFormatProvider)formatProvider, out double result2))
				{
					return defaultValue;
				}
				return result2;
			}
			return defaultValue;
		}

		/// <summary>
		/// Each row is read by matching its values to the column names in DataNames by position, so
		/// columns may come in any order and unknown columns are ignored.
		/// </summary>
		private void ParseIdexAttributes(IdexFormat idexAttributesValue, IDictionary<string, ICode> codes)
		{
			if (idexAttributesValue == null || codes == null)
			{
				return;
			}
			IList<string> list = idexAttributesValue.DataNames;
			for (int i = 0; i < idexAttributesValue.Count; i++)
			{
				IList<string> list2 = idexAttributesValue[i];
				if (list2 == null)
				{
					continue;
				}
				string text = null;
				string text2 = null;
				string text3 = null;
				CodeAttributeKind codeAttributeKind = CodeAttributeKind.Manual;
				CodeAttributeType codeAttributeType = CodeAttributeType.None;
				bool flag = false;
				for (int j = 0; j < list.Count; j++)
				{
					switch (list[j])
					{
					case "ATTRNAME":
						text = list2[j];
						break;
					case "CODE":
						text2 = list2[j];
						break;
					case "DEFAULT":
						text3 = list2[j];
						break;
					case "ATTRTYPE":
						codeAttributeKind = Conversion.ToCodeAttributeKind(list2[j]);
						break;
					case "DATATYPE":
						codeAttributeType = Conversion.ToCodeAttributeType(list2[j]);
						break;
					case "MANDATORY":
						flag = Conversion.ToBool(list2[j]);
						break;
					}
				}
				// An attribute is attached only when it has a name and refers to a code already
				// parsed. Rows for unknown codes are dropped.
				if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2) && codes.TryGetValue(text2, out var value))
				{
					// A MANDATORY flag upgrades only the Manual kind to Mandatory: Manual with
					// MANDATORY true becomes Mandatory, while any other parsed kind is kept
					// unchanged. A missing DATATYPE becomes Enum, but the default value is still
					// parsed against the raw type.
					CodeAttribute val = new CodeAttribute
					{
						Name = text,
						AttributeKind = ((!flag) ? codeAttributeKind : ((codeAttributeKind != CodeAttributeKind.Manual) ? codeAttributeKind : CodeAttributeKind.Mandatory)),
						AttributeType = ((codeAttributeType == CodeAttributeType.None) ? CodeAttributeType.Enum : codeAttributeType),
						DefaultValue = ParseAttributeDefaultValue(text3, codeAttributeType, base.NumberStyles, base.FormatProvider),
						ValueRegion = CodeAttributeRegion.Undefined
					};
					// An attribute the code already contains, by the collection's equality, is not
					// added a second time.
					if (!value.Attributes.Contains((ICodeAttribute)val))
					{
						value.Attributes.Add((ICodeAttribute)val);
					}
				}
			}
		}

		/// <summary>
		/// Groups CHOICE texts under their integer KEY in row order. For example, rows (1,"A"),
		/// (1,"B") and (2,"C") give {1: [A, B], 2: [C]}.
		/// </summary>
		private IDictionary<int, IList<string>> ParseIdexChoiceList(IdexFormat choiceListValue)
		{
			if (choiceListValue == null)
			{
				return null;
			}
			Dictionary<int, IList<string>> dictionary = new Dictionary<int, IList<string>>();
			IList<string> list = choiceListValue.DataNames;
			for (int i = 0; i < choiceListValue.Count; i++)
			{
				IList<string> list2 = choiceListValue[i];
				if (list2 == null)
				{
					continue;
				}
				string text = string.Empty;
				// int.MinValue marks a missing or unparsable key, so a row whose key really is
				// int.MinValue is dropped like an invalid one.
				int num = int.MinValue;
				for (int j = 0; j < list.Count; j++)
				{
					if (string.Equals(list[j], "KEY", StringComparison.Ordinal))
					{
						if (!int.TryParse(list2[j], base.NumberStyles, base.FormatProvider, out num))
						{
							num = int.MinValue;
						}
					}
					else if (string.Equals(list[j], "CHOICE", StringComparison.Ordinal))
					{
						text = list2[j];
					}
				}
				if (num != int.MinValue && !string.IsNullOrEmpty(text))
				{
					if (!dictionary.TryGetValue(num, out var value))
					{
						value = new List<string>();
					}
					value.Add(text);
					((IDictionary<int, IList<string>>)dictionary).AddOrUpdate(num, value);
				}
			}
			return dictionary;
		}

		private CodeGroup ParseIdexCodeList(IDictionary<string, object> codeListValue, IDictionary<int, ILayer> layers)
		{
			if (codeListValue == null)
			{
				return null;
			}
			// The group is named after the data source unless the code list has its own NAME.
			CodeGroup val = new CodeGroup(base.DataSource.Name);
			if (codeListValue.TryGetValue("NAME", out var value) && Conversion.TryParseString(value, out var result))
			{
				val.Name = result;
			}
			IDictionary<string, ICode> dictionary = null;
			if (codeListValue.TryGetValue("CODES", out var value2))
			{
				dictionary = ParseIdexCodes(value2 as IdexFormat, layers);
			}
			if (codeListValue.TryGetValue("ATTRIBUTES", out var value3))
			{
				// Attributes are parsed after the codes because they are matched against the code
				// dictionary.
				ParseIdexAttributes(value3 as IdexFormat, dictionary);
			}
			if (dictionary != null)
			{
				val.Codes.AddRange((IEnumerable<ICode>)dictionary.Values);
			}
			return val;
		}

		/// <summary>
		/// Builds one point code per row, keyed by its CODE text.
		/// </summary>
		private IDictionary<string, ICode> ParseIdexCodes(IdexFormat idexCodesValue, IDictionary<int, ILayer> layers)
		{
			if (idexCodesValue == null)
			{
				return null;
			}
			Dictionary<string, ICode> dictionary = new Dictionary<string, ICode>();
			IList<string> list = idexCodesValue.DataNames;
			for (int i = 0; i < idexCodesValue.Count; i++)
			{
				IList<string> list2 = idexCodesValue[i];
				if (list2 == null)
				{
					continue;
				}
				string text = null;
				int num = int.MinValue;
				string text2 = null;
				int num2 = int.MinValue;
				int num3 = int.MinValue;
				for (int j = 0; j < list.Count; j++)
				{
					switch (list[j])
					{
					case "CODE":
						text = list2[j];
						break;
					case "KIND":
						if (!int.TryParse(list2[j], base.NumberStyles, base.FormatProvider, out num))
						{
							num = int.MinValue;
						}
						break;
					case "DESCRIPTION":
						text2 = list2[j];
						break;
					case "LAYER":
						if (!int.TryParse(list2[j], base.NumberStyles, base.FormatProvider, out num2))
						{
							num2 = int.MinValue;
						}
						break;
					case "MNEMONIC":
						if (!int.TryParse(list2[j], base.NumberStyles, base.FormatProvider, out num3))
						{
							num3 = int.MinValue;
						}
						break;
					}
				}
				// Rows without a CODE value are skipped.
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}
				ILayer value = null;
				if (layers != null && num2 != int.MinValue)
				{
					layers.TryGetValue(num2, out value);
				}
				((IDictionary<string, ICode>)dictionary).TryAdd(text, new Code(text, CodeKind.Point)
				{
					Description = text2,
					QuickCode = ((num3 != int.MinValue) ? num3.ToString(base.FormatProvider) : null)
				});
			}
			return dictionary;
		}

		private void ParseIdexHeader(IDictionary<string, object> idexHeader)
		{
			if (idexHeader.TryGetValue("HEADERDEFINITION", out var value))
			{
				// A HEADERDEFINITION entry that is not a string is passed on as null.
				base.DataSource.Version = Conversion.ToVersionInfo(value as string);
			}
			if (idexHeader.TryGetValue("FIELDSEPARATOR", out var value2) && Conversion.TryParseChar(value2, out var result))
			{
				base.Separator = result;
			}
			if (idexHeader.TryGetValue("LINETERMINATOR", out var value3) && Conversion.TryParseChar(value3, out var result2))
			{
				base.Terminator = result2;
			}
			// PROJECT is used only when the header parser produced it as a nested dictionary.
			if (idexHeader.TryGetValue("PROJECT", out var value4) && value4 is Dictionary<string, object> idexProjectSubSection)
			{
				ParseIdexProject(idexProjectSubSection);
			}
		}

		/// <summary>
		/// Maps layer numbers to symbology layers. A row needs both a parsable LAYER and a
		/// non-empty NAME, and the first row for a number wins.
		/// </summary>
		private IDictionary<int, ILayer> ParseIdexLayers(IdexFormat idexLayersValue)
		{
			if (idexLayersValue == null)
			{
				return null;
			}
			Dictionary<int, ILayer> dictionary = new Dictionary<int, ILayer>();
			IList<string> list = idexLayersValue.DataNames;
			for (int i = 0; i < idexLayersValue.Count; i++)
			{
				IList<string> list2 = idexLayersValue[i];
				if (list2 == null)
				{
					continue;
				}
				string text = string.Empty;
				int num = int.MinValue;
				for (int j = 0; j < list.Count; j++)
				{
					if (string.Equals(list[j], "LAYER", StringComparison.Ordinal))
					{
						if (!int.TryParse(list2[j], base.NumberStyles, base.FormatProvider, out num))
						{
							num = int.MinValue;
						}
					}
					else if (string.Equals(list[j], "NAME", StringComparison.Ordinal))
					{
						text = list2[j];
					}
				}
				if (num != int.MinValue && !string.IsNullOrEmpty(text))
				{
					((IDictionary<int, ILayer>)dictionary).TryAdd(num, new Layer
					{
						Name = text,
						LayerKind = LayerKind.Symbology
					});
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Values here override the source name set in the constructor and set the creator. Entries
		/// that TryParseString rejects leave the existing values unchanged.
		/// </summary>
		private void ParseIdexProject(IDictionary<string, object> idexProjectSubSection)
		{
			if (idexProjectSubSection.TryGetValue("NAME", out var value) && Conversion.TryParseString(value, out var result))
			{
				base.DataSource.Name = result;
			}
			if (idexProjectSubSection.TryGetValue("CREATOR", out var value2) && Conversion.TryParseString(value2, out var result2))
			{
				base.DataSource.Creator = result2;
			}
		}
	}
}
