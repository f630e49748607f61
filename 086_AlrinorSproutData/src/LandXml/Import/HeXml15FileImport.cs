namespace Alrinor.Sprout.Data.LandXml.Import
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Alrinor.Sprout.Data;
	using Alrinor.Sprout.Data.LandXml.HeXml.V15;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Coding;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Persistence;
	using Alrinor.Sprout.Dom.Persistence.Settings;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Media;

	using Conversion = Alrinor.Sprout.Data.LandXml.Conversion;

	/// <summary>
	/// HeXml 15 file import routines.
	/// </summary>
	internal sealed partial class HeXml15FileImport : LandXml12FileImport
	{
		#region Fields

		/// <summary>
		/// The tps settings.
		/// </summary>
		private TPSSettings tpsSettings;

		/// <summary>
		/// The raw hexagon land xml.
		/// </summary>
		private readonly HexagonLandXML rawHexagonLandXml;

		/// <summary>
		/// The groupedMeasurements.
		/// </summary>
		private Dictionary<ISetup, List<IMeasurement>> groupedMeasurements;

		#endregion Fields

		#region ILandXmlImport Members

		/// <summary>
		/// Imports the code table.
		/// </summary>
		/// <param name="codeTable">The code table.</param>
		/// <param name="context">The context.</param>
		/// <returns>The import result.</returns>
		public ImportResult ImportCodeTable(ICodeTable codeTable, DataContext context)
		{
			var result = new ImportResult { DataSource = this.DataSource };
			// Code lists are read into this builder first and mapped into the result before
			// anything reaches the table.
			this.CodeTableBuilder = new CodeTableBuilder(codeTable);
			ProcessCodeLists();
#if OTHER_DOMAIN_VERSION // ImportResult.AddEntities, MapCodeTableEntities (guarded above)
			result.AddEntities(MapCodeTableEntities(this.CodeTableBuilder));
#endif
			// The builder is applied only on success, so a failed import leaves the existing code
			// table untouched.
#if OTHER_DOMAIN_VERSION // CodeTableBuilder.ApplyTo, ImportResult.IsSuccessful
			if (result.IsSuccessful)
			{
				this.CodeTableBuilder.ApplyTo(codeTable);
			}
#endif

			return result;
		}
		#endregion ILandXmlImport Members

		/// <summary>
		/// Creates the code.
		/// </summary>
		/// <param name="hexagonCode">
		/// The hexagon code.
		/// </param>
		/// <returns>
		/// The code.
		/// </returns>
		private static ICode CreateCode(object hexagonCode)
		{
			var code = default(Code);

			// A code without a name is dropped: the method returns null and CreateCodeGroup
			// filters it out.
			if (hexagonCode != null && !string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).codeName))
			{
				var currentCodeItem = ((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).Item;

				var codePoint = currentCodeItem as HexagonLandXMLCodelistCodeGroupCodePointCode;
				var codeLine = currentCodeItem as HexagonLandXMLCodelistCodeGroupCodeLineCode;
				var codeArea = currentCodeItem as HexagonLandXMLCodelistCodeGroupCodeAreaCode;
				var codeFree = currentCodeItem as HexagonLandXMLCodelistCodeGroupCodeFreeCode;

#if OTHER_DOMAIN_VERSION // ToCodeType (guarded above)
				code = new Code(
					((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).codeName,
					ToCodeType(((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).codeType))
						   {
							   // A missing description becomes an empty string, never null.
							   Description = string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).codeDesc)
												 ? string.Empty
												 : ((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).codeDesc
						   };
#endif

				// Only the first matching kind is processed; the checks run in the order point,
				// line, area, free. An item of any other kind gets just its name, type,
				// description and quick code.
				if (codePoint != null)
				{
					ProcessPointCodes(code, codePoint);
				}
				else if (codeLine != null)
				{
					ProcessLineCodes(code, codeLine);
				}
				else if (codeArea != null)
				{
					ProcessAreaCodes(code, codeArea);
				}
				else if (codeFree != null)
				{
					ProcessFreeCodes(code, codeFree);
				}

				// A missing quick code value is stored as an empty string in the same way.
#if OTHER_DOMAIN_VERSION // Code.QuickCodeValue
				code.QuickCodeValue = string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).quickCodeValue)
								  ? string.Empty
								  : ((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).quickCodeValue;
#endif
			}

			return code;
		}

		/// <summary>
		/// Creates the code attribute.
		/// </summary>
		/// <param name="hexagonCodeAttribute">
		/// The hexagon code attribute.
		/// </param>
		/// <returns>
		/// The code attribute.
		/// </returns>
		private static ICodeAttribute CreateCodeAttribute(object hexagonCodeAttribute)
		{
			var codeAttribute = default(CodeAttribute);

			// An attribute without a name yields null, and callers skip it.
			if (hexagonCodeAttribute != null && !string.IsNullOrEmpty(((CodeAttributesType)hexagonCodeAttribute).attributeName))
			{
				var codeAttributew = hexagonCodeAttribute as CodeAttributesType;
				var codeAttributewText = ((CodeAttributesType)hexagonCodeAttribute).Item as CodeAttributesTypeText;
				var codeAttributewInteger = ((CodeAttributesType)hexagonCodeAttribute).Item as CodeAttributesTypeInteger;
				var codeAttributewReal = ((CodeAttributesType)hexagonCodeAttribute).Item as CodeAttributesTypeReal;

				codeAttribute = new CodeAttribute((string)codeAttributew.attributeName);

				// Kind, data type and default value are set only when the file marks them as
				// specified, so unmarked ones keep the CodeAttribute defaults.
				if (((CodeAttributesType)hexagonCodeAttribute).attributeTypeSpecified)
				{
					codeAttribute.AttributeKind = ToAttributeKind(((CodeAttributesType)hexagonCodeAttribute).attributeType);
				}

				if (((CodeAttributesType)hexagonCodeAttribute).valueTypeSpecified)
				{
#if OTHER_DOMAIN_VERSION // CodeAttribute.DataType, ToAttributeDataType (guarded above)
					codeAttribute.DataType = ToAttributeDataType(((CodeAttributesType)hexagonCodeAttribute).valueType);
#endif
				}

				if (((CodeAttributesType)hexagonCodeAttribute).defaultValueSpecified)
				{
					codeAttribute.DefaultValue = ((CodeAttributesType)hexagonCodeAttribute).defaultValue.ToString();
				}

				// At most one typed value is kept, checked in the order text, integer, real.
				if (codeAttributewText != null)
				{
#if OTHER_DOMAIN_VERSION // CodeAttribute.Text
					codeAttribute.Text = codeAttributewText;
#endif
				}
				else if (codeAttributewInteger != null)
				{
#if OTHER_DOMAIN_VERSION // CodeAttribute.Integer
					codeAttribute.Integer = codeAttributewInteger;
#endif
				}
				else if (codeAttributewReal != null)
				{
#if OTHER_DOMAIN_VERSION // CodeAttribute.Real
					codeAttribute.Real = codeAttributewReal;
#endif
				}
			}

			return codeAttribute;
		}

		/// <summary>
		/// Creates the code group.
		/// </summary>
		/// <param name="hexagonCodeGroup">
		/// The hexagon code group.
		/// </param>
		/// <returns>
		/// The code group.
		/// </returns>
		private static CodeGroup CreateCodeGroup(object hexagonCodeGroup)
		{
			// A group is skipped (null) when it is missing, has no name or has no code list at
			// all.
			if (hexagonCodeGroup == null)
			{
				return null;
			}

			var codeGroupName = (string)((HexagonLandXMLCodelistCodeGroup)hexagonCodeGroup).codeGroupName;
			if (string.IsNullOrEmpty(codeGroupName))
			{
				return null;
			}

			if (((HexagonLandXMLCodelistCodeGroup)hexagonCodeGroup).Code == null)
			{
				return null;
			}

			// The query is deferred, so codes are created while the foreach below runs. A group
			// whose codes all lack names is still returned, but with no codes.
			var codes =
				((HexagonLandXMLCodelistCodeGroup)hexagonCodeGroup).Code
				.Select(hexagonCode => CreateCode(hexagonCode))
				.Where(code => code != null);

			var codeGroup = new CodeGroup(codeGroupName)
				{
					Description = ((HexagonLandXMLCodelistCodeGroup)hexagonCodeGroup).codeGroupDesc
				};

			foreach (var code in codes)
			{
				codeGroup.Codes.Add(code);
			}

			return codeGroup;
		}

		/// <summary>
		/// Creates the feature style.
		/// </summary>
		/// <param name="hexagonLineworkAreaCommon">
		/// The hexagon linework area common.
		/// </param>
		/// <returns>
		/// The feature style.
		/// </returns>
		private static FeatureStyle CreateFeatureStyle(object hexagonLineworkAreaCommon)
		{
			// The style object is built only when the first property is set, so a code with no
			// usable style values gets null rather than an empty style (see the return below).
			var featureStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());

			if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineStyle))
			{
#if OTHER_DOMAIN_VERSION // FeatureStyle.LineStyle, ToLineStyle (guarded above)
				featureStyle.Value.LineStyle = ToLineStyle(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineStyle);
#endif
			}

			if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineWidth))
			{
				int lineWidth;
				// A width that does not parse as an integer is skipped and leaves the thickness
				// unchanged; no error is raised.
				if (int.TryParse(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineWidth, out lineWidth))
				{
					featureStyle.Value.SetStrokeThickness7200Dpi(lineWidth);
				}
			}

			if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineColor))
			{
				Color color;
				// Colours that fail to parse are skipped the same way, so a bad value never
				// creates the style on its own.
				if (Conversion.TryParseColor(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineColor, out color))
				{
					featureStyle.Value.StrokeColor = color;
				}
			}

			// Area border values are applied after the line values, so when both are present the
			// border style, width and colour win.
			if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderStyle))
			{
#if OTHER_DOMAIN_VERSION // FeatureStyle.LineStyle, ToLineStyle (guarded above)
				featureStyle.Value.LineStyle = ToLineStyle(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderStyle);
#endif
			}

			if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderWidth))
			{
				int borderWidth;
				if (int.TryParse(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderWidth, out borderWidth))
				{
					featureStyle.Value.SetStrokeThickness7200Dpi(borderWidth);
				}
			}

			if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderColor))
			{
				Color color;
				if (Conversion.TryParseColor(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderColor, out color))
				{
					featureStyle.Value.StrokeColor = color;
				}
			}

			if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaColor))
			{
				Color color;
				if (Conversion.TryParseColor(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaColor, out color))
				{
					featureStyle.Value.ShadingColor = color;
				}
			}

			if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaPattern))
			{
#if OTHER_DOMAIN_VERSION // ToShadingPattern (guarded above)
				featureStyle.Value.ShadingPattern = ToShadingPattern(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaPattern);
#endif
			}

			// Null here means no property was set, and callers keep whatever style the code
			// already had.
			return featureStyle.IsValueCreated ? featureStyle.Value : null;
		}

		/// <summary>
		/// Processes the area codes.
		/// </summary>
		/// <param name="code">
		/// The code.
		/// </param>
		/// <param name="hexagonAreaCode">
		/// The hexagon area code.
		/// </param>
		private static void ProcessAreaCodes(object code, object hexagonAreaCode)
		{
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCodelistCodeGroupCodeAreaCode.featureStyle
			var style = CreateFeatureStyle(hexagonAreaCode);
#endif
			// A null style leaves any style already on the code in place.
#if OTHER_DOMAIN_VERSION // style (guarded above)
			if (style != null)
			{
				((ICode)code).FeatureStyle = style;
			}
#endif

			// handle code attributes
			if (((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonAreaCode).CodeAttribute == null)
			{
				// No attribute list means the code keeps only its style.
				return;
			}

			var hexagonCodeAttributes = (CodeAttributesType[])((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonAreaCode).CodeAttribute;

			for (int i = 0; i < hexagonCodeAttributes.Length; i++)
			{
				// Unnamed attributes come back null and are left out, so the attribute list may be
				// shorter than the source array.
				var codeAttribute = (ICodeAttribute)CreateCodeAttribute(hexagonCodeAttributes[i]);
				if (codeAttribute != null)
				{
					((ICode)code).Attributes.Add(codeAttribute);
				}
			}
		}
	}
}
