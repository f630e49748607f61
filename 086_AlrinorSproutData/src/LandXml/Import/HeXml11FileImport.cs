namespace Alrinor.Sprout.Data.LandXml.Import
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;

	using G = Sprout.Geomatics;
	using H = HeXml.V11;

	using Alrinor.Sprout.Data.LandXml.HeXml.V11;

	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Coding;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geomatics;
	using Alrinor.Sprout.Media;
	using Alrinor.Sprout.Dom.Features;

	internal sealed partial class HeXml11FileImport : LandXml12FileImport
	{     
		private readonly HexagonLandXML rawHexagonLandXml;

		#region Read Codes

		/// <summary>
		/// Converts a HexagonLandXMLCodeLineworkType enum value into a Sprout StringableCode enum value.
		/// </summary>
		/// <param name="codeLinework">The enum value of HexagonLandXMLCodeLineworkType enum.</param>
		/// <returns>The converted StringableCode enum value.</returns>
		private static StringableCode ToStringableCode(CodeLineworkType codeLinework)
		{
			// Any linework value other than these three throws, so a new value in the schema must
			// be mapped here.
			switch (codeLinework)
			{
				case CodeLineworkType.none:
					return StringableCode.NonStringable;
				case CodeLineworkType.openline:
					return StringableCode.OpenLine;
				case CodeLineworkType.openarea:
					return StringableCode.OpenArea;
				default:
					throw new ArgumentOutOfRangeException("codeLinework", codeLinework, null);
			}
		}

		/// <summary>
		/// Builds the code instance, code, code group and style for one area from its vendor code
		/// record; every field of the record may be empty.
		/// </summary>
		private void ProcessAreaCodes(IFeature area, HexagonLandXMLParcelAreaCode hexagonAreaCode)
		{
			var areaStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());
			CodeInstance codeInstance = null;
			CodeGroup codeGroup = null;
			Code code = null;

			//hatch
#if OTHER_DOMAIN_VERSION
			if (!string.IsNullOrEmpty(hexagonAreaCode.style))
			{
#if OTHER_DOMAIN_VERSION
				areaStyle.Value.Hatch = hexagonAreaCode.style;
#endif
			}
#endif

			//color
			Color areaColor;
			// A colour that fails to parse is skipped without error and leaves the stroke colour
			// unset.
			if (!string.IsNullOrEmpty(hexagonAreaCode.color) && Conversion.TryParseColor(hexagonAreaCode.color, out areaColor))
			{
				areaStyle.Value.StrokeColor = areaColor;
			}

			// Create code instance and code if needed.
			if (!string.IsNullOrEmpty(hexagonAreaCode.code))
			{
				codeInstance = new CodeInstance(hexagonAreaCode.code, this.DataSource);
				code = new Code(hexagonAreaCode.code, CodeKind.Area);
			}

			if (string.IsNullOrEmpty(hexagonAreaCode.codeDesc) == false)
			{
				if (code == null)
				{
					code = new Code(hexagonAreaCode.code, CodeKind.Area);
				}

				code.Description = hexagonAreaCode.codeDesc;
			}

			// Create new code group, if needed.
			if (!string.IsNullOrEmpty(hexagonAreaCode.codeGroup))
			{
				codeGroup = new CodeGroup(hexagonAreaCode.codeGroup);
			}

			// Add attributes if available.
			if (hexagonAreaCode.Attribute != null)
			{
				// Create code instance if needed.
				if (codeInstance == null)
				{
					codeInstance = new CodeInstance();
					// Fill sets the data source on an instance that was created without a code
					// value.
					this.Fill(codeInstance, this.DataSource);
				}

				// Create empty attributes dictionary if needed.
				if (codeInstance.Attributes == null)
				{
					codeInstance.Attributes = new Dictionary<string, object>();
				}

				// Create new code if needed.
				if (code == null)
				{
					// A code with no value is created here so the attribute names still have a
					// code to hold them.
					code = new Code { CodeKind = CodeKind.Area };
				}

				for (int i = 0; i < hexagonAreaCode.Attribute.Length; i++)
				{
					var attribute = hexagonAreaCode.Attribute[i];
					// TryAdd keeps the first value when an attribute name repeats, while the code
					// still gets one CodeAttribute entry per occurrence.
					codeInstance.Attributes.TryAdd(attribute.name, attribute.value);
					code.Attributes.Add(new CodeAttribute(attribute.name));
				}
			}

			if (code != null && codeGroup != null)
			{
				codeGroup.Codes.Add(code);
			}

			// An instance made only to carry attributes, with no code value, is never attached to
			// the feature.
			if (codeInstance != null && !string.IsNullOrEmpty(codeInstance.CodeId))
			{
#if OTHER_DOMAIN_VERSION
				area.CodeInstance = codeInstance;
#endif
			}

			// A group reaches the code table only when both the group and its code pass
			// validation; a group with no code, or with an invalid one, is dropped here although
			// the feature may still keep its code instance and style.
			if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
			{
#if OTHER_DOMAIN_VERSION
				this.CodeTableBuilder.Add(codeGroup);
#endif
			}

			// IsValueCreated is false when neither hatch nor a parseable colour was found, so
			// features with no style data keep their existing style.
			if (areaStyle.IsValueCreated && areaStyle.Value.IsValid)
			{
				area.Style = areaStyle.Value;

				if (code != null)
				{
					// The code and the feature share one FeatureStyle object, so changing one
					// changes the other.
					code.Style = areaStyle.Value;
				}
			}
		}


		/// <summary>
		/// Line counterpart of ProcessAreaCodes, following the same steps but creating codes of
		/// kind Line.
		/// </summary>
		private void ProcessLineCodes(IFeature line, HexagonLandXMLPlanFeatureLineCode hexagonLineCode)
		{
			var lineStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());

			CodeInstance codeInstance = null;
			Code code = null;
			CodeGroup codeGroup = null;

			//color
			Color lineColor;
			if (!string.IsNullOrEmpty(hexagonLineCode.color) && Conversion.TryParseColor(hexagonLineCode.color, out lineColor))
			{
				lineStyle.Value.StrokeColor = lineColor;
			}

			//hatch
#if OTHER_DOMAIN_VERSION
			if (string.IsNullOrEmpty(hexagonLineCode.style) == false)
			{
#if OTHER_DOMAIN_VERSION
				lineStyle.Value.Hatch = hexagonLineCode.style;
#endif
			}
#endif

			// create code instance and code
			if (!string.IsNullOrEmpty(hexagonLineCode.code))
			{
				codeInstance = new CodeInstance(hexagonLineCode.code, this.DataSource);
				code = new Code(hexagonLineCode.code, CodeKind.Line);
			}

			if (string.IsNullOrEmpty(hexagonLineCode.codeDesc) == false)
			{
				if (code == null)
				{
					code = new Code(hexagonLineCode.code, CodeKind.Line);
				}

				code.Description = hexagonLineCode.codeDesc;
			}

			if (string.IsNullOrEmpty(hexagonLineCode.codeGroup) == false)
			{
				codeGroup = new CodeGroup(hexagonLineCode.codeGroup);
			}

			// Add attributes if available.
			if (hexagonLineCode.Attribute != null)
			{
				// Create code instance if needed.
				if (codeInstance == null)
				{
					codeInstance = new CodeInstance();
					this.Fill(codeInstance, this.DataSource);
				}

				// Create empty attributes dictionary if needed.
				if (codeInstance.Attributes == null)
				{
					codeInstance.Attributes = new Dictionary<string, object>();
				}

				if (code == null)
				{
					code = new Code { CodeKind = CodeKind.Line };
				}

				// Repeated attribute names follow the same rules as for areas: the first value
				// wins and each occurrence adds an attribute to the code.
				for (int i = 0; i < hexagonLineCode.Attribute.Length; i++)
				{
					AttributeType attributeType = hexagonLineCode.Attribute[i];
					codeInstance.Attributes.TryAdd(attributeType.name, attributeType.value);
					code.Attributes.Add(new CodeAttribute(attributeType.name));
				}
			}

			if (code != null && codeGroup != null)
			{
				codeGroup.Codes.Add(code);
			}

			if (codeInstance != null && !string.IsNullOrEmpty(codeInstance.CodeId))
			{
#if OTHER_DOMAIN_VERSION
				line.CodeInstance = codeInstance;
#endif
			}

			if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
			{
#if OTHER_DOMAIN_VERSION
				this.CodeTableBuilder.Add(codeGroup);
#endif
			}

			if (lineStyle.IsValueCreated && lineStyle.Value.IsValid)
			{
				line.Style = lineStyle.Value;

				if (code != null)
				{
					code.Style = lineStyle.Value;
				}
			}
		}
		#endregion
	}
}
