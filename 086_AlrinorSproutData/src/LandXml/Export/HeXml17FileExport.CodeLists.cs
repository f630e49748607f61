// ReSharper disable InconsistentNaming
namespace Alrinor.Sprout.Data.LandXml.Export
{
	using Alrinor.Sprout.Data.LandXml.HeXml.V17;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Media;
    using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Globalization;
    using static System.Math;

    internal sealed partial class HeXml17FileExport : LandXml12FileExport
	{
		private static HexagonLandXMLCodelistCodeGroupCodePointCode CreateHexagonPointCode(object code)
		{
			var result = new HexagonLandXMLCodelistCodeGroupCodePointCode();
			// A style that is not a FeatureStyle leaves all line and area styling unset; only the
			// linework and attributes are filled in.
			var style = ((ICode)code).Style as FeatureStyle;

			if (style != null)
			{
				result.lineStyle = Conversion.ToStrokeStyle(style.StrokePattern);
                result.lineWidth = style.GetStrokeThickness7200Dpi().ToString(CultureInfo.InvariantCulture);

				// A transparent stroke leaves lineColor unset instead of writing a colour, so the
				// attribute is omitted from the output.
				if (style.StrokeColor.IsTransparent() == false)
				{
					result.lineColor = Conversion.ToString(style.StrokeColor);
				}

				// Area border, fill and shading are written only for open-area codes; line and
				// point codes carry just the line style, width and colour.
				if (((ICode)code).StringableCode == StringableCode.OpenArea)
				{
					result.areaBorderStyle = Conversion.ToStrokeStyle(style.StrokePattern);
					result.areaBorderWidth = style.GetStrokeThickness7200Dpi().ToString(CultureInfo.InvariantCulture);

					if (style.StrokeColor.IsTransparent() == false)
					{
						result.areaBorderColor = Conversion.ToString(style.StrokeColor);
					}

#if OTHER_DOMAIN_VERSION // FeatureStyle.FillColor stands in no part
					if (style.FillColor.IsTransparent() == false)
					{
						result.areaColor = Conversion.ToString(style.FillColor);
					}
#endif

#if OTHER_DOMAIN_VERSION // FeatureStyle.FillPattern stands in no part
					result.areaShadingStyle = Conversion.ToShadingStyle(style.FillPattern);
#endif
				}
			}

			result.codeLinework = ToCodeLineWork(((ICode)code).StringableCode);

			// Attributes that convert to null are skipped; when none remain, CodeAttributes stays
			// null so no empty element is written.
			IEnumerable<CodeAttributesType> codeAttributes =
				((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(a => a != null);
			var codeAttributesList = codeAttributes.ToList();
			if (codeAttributesList.Any())
			{
				result.CodeAttributes = codeAttributesList.ToArray();
			}

			return result;
		}

		private static AttributeTypes ToAttributeTypes(CodeAttributeKind codeAttributeKind)
		{
			switch (codeAttributeKind)
			{
				case CodeAttributeKind.Normal:
					return AttributeTypes.Normal;
				case CodeAttributeKind.Mandatory:
					return AttributeTypes.Mandatory;
				case CodeAttributeKind.Fixed:
					return AttributeTypes.Fixed;
				default:
					throw new ArgumentOutOfRangeException("codeAttributeKind");
			}
		}

		private static string ToCodeLineWork(StringableCode stringableCode)
		{
			switch (stringableCode)
			{
				case StringableCode.None:
					return "none";
				case StringableCode.OpenLine:
					return "openline";
				case StringableCode.OpenArea:
					return "openarea";
				default:
					throw new ArgumentOutOfRangeException("stringableCode", stringableCode, null);
			}
		}

		private static CodeLineworkType ToCodeLineWorkType(StringableCode stringableCode)
		{
			switch (stringableCode)
			{
				case StringableCode.None:
					return CodeLineworkType.none;
				case StringableCode.OpenLine:
					return CodeLineworkType.openline;
				case StringableCode.OpenArea:
					return CodeLineworkType.openarea;
				default:
					throw new ArgumentOutOfRangeException(nameof(stringableCode), stringableCode, null);
			}
		}

		private static string ToCodeType(CodeKind codeKind)
		{
			switch (codeKind)
			{
				case CodeKind.Point:
					return "point";
				case CodeKind.Family:
					return "family";
				case CodeKind.Line:
					return "line";
				case CodeKind.ThreeD:
					return "threed";
				// None and unknown kinds map to an empty string rather than throwing, unlike the
				// linework and attribute conversions.
				case CodeKind.None:
				default:
					return string.Empty;
			}
		}

		private static CodeAttributesTypeValueRegion ToTypeValueRegion(CodeAttributeRegion region)
		{
			switch (region)
			{
				case CodeAttributeRegion.Choicelist:
					return CodeAttributesTypeValueRegion.ChoiceList;
				case CodeAttributeRegion.Range:
					return CodeAttributesTypeValueRegion.Range;
				// Any region other than choice list or range is exported as no region.
				default:
					return CodeAttributesTypeValueRegion.None;
			}
		}

		private static CodeAttributesTypeValueType ToValueType(CodeAttributeType codeAttributeType)
		{
			switch (codeAttributeType)
			{
				case CodeAttributeType.String:
					return CodeAttributesTypeValueType.Text;
				case CodeAttributeType.Double:
					return CodeAttributesTypeValueType.Real;
				case CodeAttributeType.Int:
					return CodeAttributesTypeValueType.Integer;
				default:
					throw new ArgumentOutOfRangeException("codeAttributeType");
			}
		}

		private HexagonLandXMLParcelAreaCode CreateAreaCode(IFeature feature)
		{
			// A feature without code instances, or with a null collection, gets no area code; only
			// the first instance is used.
			ICodeInstance firstCodeInstance = feature.CodeInstances?.FirstOrDefault();
			if (firstCodeInstance == null)
			{
				return null;
			}

			var parcelAreaCode = new HexagonLandXMLParcelAreaCode
			{
				codeIndex = string.Empty
			};

			// With no lookup table or no match, the area code is still exported with an empty code
			// index rather than dropped; only a matched code without a name yields null.
#if OTHER_DOMAIN_VERSION // IFeature.Uuid stands in no part
			if (CodeLookupTable == null || CodeLookupTable.TryGet(firstCodeInstance, feature.Uuid, out var codeInformation) == false)
			{
				return parcelAreaCode;
			}
#endif

#if OTHER_DOMAIN_VERSION // needs codeInformation (guarded above)
			var code = (ICode)codeInformation?.Node;
#endif
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
			if (string.IsNullOrEmpty(code?.Name))
			{
				return null;
			}
#endif

#if OTHER_DOMAIN_VERSION // needs code (guarded above)
			parcelAreaCode.codeIndex = code.Name;
#endif

#if OTHER_DOMAIN_VERSION // needs code (guarded above)
			if (string.IsNullOrEmpty(code.Description) == false)
			{
				parcelAreaCode.codeDescription = code.Description;
			}
#endif

#if OTHER_DOMAIN_VERSION // needs codeInformation (guarded above)
			var codeGroup = (ICodeGroup)codeInformation.Parent;
#endif
#if OTHER_DOMAIN_VERSION // needs codeGroup (guarded above)
			if (string.IsNullOrEmpty(codeGroup?.Name) == false)
			{
				parcelAreaCode.codeGroup = codeGroup.Name;
			}
#endif

			IDictionary<string, object> attributes = firstCodeInstance.Attributes;
			if (attributes != null && attributes.Count > 0)
			{
				// Each attribute value is written through ToString, so a null value in the
				// dictionary throws here.
				parcelAreaCode.CodeAttribute =
					attributes.Select(a => new AttributeType {name = a.Key, value = a.Value.ToString()}).ToArray();
			}

#if OTHER_DOMAIN_VERSION // needs code (guarded above)
			if (code.Style != null)
			{
				var style = (IFeatureStyle)code.Style;
#if OTHER_DOMAIN_VERSION // IFeatureStyle.FillColor stands in no part
				if (style.FillColor.IsTransparent() == false)
				{
					parcelAreaCode.areaColor = Conversion.ToString(style.FillColor);
				}
#endif

#if OTHER_DOMAIN_VERSION // IFeatureStyle.FillPattern stands in no part
				parcelAreaCode.areaShadingStyle = Conversion.ToShadingStyle(style.FillPattern);
#endif
			}
#endif

			return parcelAreaCode;
		}

#if OTHER_DOMAIN_VERSION // whole CreateHexagonCodeList(ICodeTable): its result needs statements guarded for missing domain members
		private HexagonLandXMLCodelist CreateHexagonCodeList(ICodeTable codeTable)
		{
			// A table with no code groups produces no code list at all rather than an empty one.
			if (codeTable == null || codeTable.CodeGroups.Count == 0)
			{
				return null;
			}

#if OTHER_DOMAIN_VERSION // IContact.DisplayName stands in no part
			return CreateHexagonCodeList(codeTable.Name, codeTable.Description, codeTable.Created,
				codeTable.Creator?.DisplayName, codeTable.CodeGroups);
#endif
		}
#endif

		private HexagonLandXMLCodelist CreateHexagonCodeList(string name, string description, DateTime created,
			string creatorName, IEnumerable<ICodeGroup> codeGroups)
		{
			// An empty or null name falls back to the exporter's code table name, so codelistName
			// is never empty unless that fallback is.
			var landXmlcodeList = new HexagonLandXMLCodelist {codelistName = string.IsNullOrEmpty(name) ? GetCodeTableName() : name};

			if (string.IsNullOrEmpty(description) == false)
			{
				landXmlcodeList.codelistDescription = description;
			}

			// DateTime.MinValue means no creation date; dateCreatedSpecified stays false so the
			// serializer leaves dateCreated out.
			if (created != DateTime.MinValue)
			{
				landXmlcodeList.dateCreatedSpecified = true;
				landXmlcodeList.dateCreated = created;
			}

			if (string.IsNullOrEmpty(creatorName) == false)
			{
				landXmlcodeList.codelistCreator = creatorName;
			}

			// Groups that convert to null are dropped, and CodeGroup is left null when none
			// remain.
			List<HexagonLandXMLCodelistCodeGroup> codeGroupList = codeGroups.Select(CreateHexagonCodeGroup).Where(cg => cg != null)
				.ToList();
			if (codeGroupList.Any())
			{
				landXmlcodeList.CodeGroup = codeGroupList.ToArray();
			}

			return landXmlcodeList;
		}

		private HexagonLandXMLCodelist CreateHexagonCodeList()
		{
			// Returns null when no code groups can be gathered from the lookup table and project
			// metadata.
			if (LandXmlFileExtensions.TryGetCodeGroups(CodeLookupTable, DataContext.ProjectMetadata,
				out string name, out string description, out DateTime created, out string creatorName,
				out List<ICodeGroup> codeGroups))
			{
				return CreateHexagonCodeList(name, description, created, creatorName, codeGroups);
			}
			return null;
		}
	}
}
