using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Returns null for a null or unnamed code, and callers filter these out. The argument is
        /// cast to ICode, so any other object throws InvalidCastException.
        /// </summary>
        private static HexagonLandXMLCodelistCodeGroupCode CreateHexagonCode(Object code)
        {
            HexagonLandXMLCodelistCodeGroupCode result = null;
            if (code != null && !String.IsNullOrEmpty(((ICode)code).Name))
            {
                result = new HexagonLandXMLCodelistCodeGroupCode { name = ((ICode)code).Name };

                String description = ((ICode)code).Description;
                if (!String.IsNullOrEmpty(description))
                {
                    result.desc = description;
                }

                if (!String.IsNullOrEmpty(((ICode)code).QuickCode))
                {
                    result.codeQuickCode = ((ICode)code).QuickCode;
                }

                CodeKind codeKind = ((ICode)code).CodeKind;
                // The enum name is written as codeType for every kind. Kinds not handled in the
                // switch below still get a codeType, but no nested Code element.
                String codeType = codeKind.ToString();
                if (!String.IsNullOrEmpty(codeType))
                {
                    result.codeType = codeType;
                }

                switch (codeKind)
                {
                    case CodeKind.Point:
                        result.Code = CreateHexagonPointCode(code);
                        break;
                    case CodeKind.Free:
                        result.Code = CreateHexagonFreeCode(code);
                        break;
                    case CodeKind.Line:
                        result.Code = CreateHexagonLineCode(code);
                        break;
                    case CodeKind.Area:
                        result.Code = CreateHexagonAreaCode(code);
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        private static CodeAttributesType CreateHexagonCodeAttributesType(Object codeAttribute)
        {
            CodeAttributesType result = null;

            if (codeAttribute != null && !String.IsNullOrEmpty(((ICodeAttribute)codeAttribute).Name))
            {
                // attributeType and valueRegion are always flagged as specified, so both always
                // appear in the output. An unknown attribute kind throws from ToAttributeTypes and
                // stops the export.
                result = new CodeAttributesType
                {
                    attributeName = ((ICodeAttribute)codeAttribute).Name,
                    attributeType = ToAttributeTypes(((ICodeAttribute)codeAttribute).AttributeKind),
                    attributeTypeSpecified = true,
#if OTHER_DOMAIN_VERSION // ToValueRegion (guarded above)
                    valueRegion = ToValueRegion(((ICodeAttribute)codeAttribute).ValueRegion),
#endif
                    valueRegionSpecified = true
                };

                // valueType is set only for a typed attribute. With None, valueTypeSpecified stays
                // false and the attribute is left out.
                if (((ICodeAttribute)codeAttribute).AttributeType != CodeAttributeType.None)
                {
#if OTHER_DOMAIN_VERSION // ToValueTypes (guarded above)
                    result.valueType = ToValueTypes(((ICodeAttribute)codeAttribute).AttributeType);
#endif
                    result.valueTypeSpecified = true;
                }

                // Only Integer, Double and String values are copied into Item. Any other type
                // leaves Item null.
#if OTHER_DOMAIN_VERSION // ICodeAttribute.DoubleValue, ICodeAttribute.IntegerValue, ICodeAttribute.StringValue, ICodeAttribute.Type
                switch (((ICodeAttribute)codeAttribute).Type)
                {
                    case CodeAttributeType.Integer:
                        result.Item = ((ICodeAttribute)codeAttribute).IntegerValue;
                        break;
                    case CodeAttributeType.Double:
                        result.Item = ((ICodeAttribute)codeAttribute).DoubleValue;
                        break;
                    case CodeAttributeType.String:
                        result.Item = ((ICodeAttribute)codeAttribute).StringValue;
                        break;
                    default:
                        break;
                }
#endif
            }

            return result;
        }

        private static HexagonLandXMLCodelistCodeGroup CreateHexagonCodeGroup(Object codeGroup)
        {
            HexagonLandXMLCodelistCodeGroup result = null;

            if (codeGroup != null && !String.IsNullOrEmpty(((ICodeGroup)codeGroup).Name))
            {
                result = new HexagonLandXMLCodelistCodeGroup
                {
                    name = ((ICodeGroup)codeGroup).Name,
                    desc = ((ICodeGroup)codeGroup).Description
                };

                // The method group converts because CreateHexagonCode takes Object. Unnamed or
                // null codes come back as null and are removed on the next line.
                IEnumerable<HexagonLandXMLCodelistCodeGroupCode> codes = ((ICodeGroup)codeGroup).Codes.Select<ICode, HexagonLandXMLCodelistCodeGroupCode>(CreateHexagonCode);
                List<HexagonLandXMLCodelistCodeGroupCode> codeList = codes.Where((sender) => sender != null).ToList();
                // An empty list leaves Code null, so the group is written without code children
                // instead of with an empty array.
                if (codeList.Any())
                {
                    result.Code = codeList.ToArray();
                }
            }

            return result;
        }

        private static HexagonLandXMLCodelistCodeGroupCodeFreeCode CreateHexagonFreeCode(Object code)
        {
            HexagonLandXMLCodelistCodeGroupCodeFreeCode result = new HexagonLandXMLCodelistCodeGroupCodeFreeCode();

            IEnumerable<CodeAttributesType> attribute = ((ICode)code).Attributes.Select<ICodeAttribute, CodeAttributesType>(CreateHexagonCodeAttributesType);
            List<CodeAttributesType> attributeList = attribute.Where((sender) => sender != null).ToList();
            // As with the other code kinds, CodeAttributes stays null when no named attribute
            // remains, and the element is omitted.
            if (attributeList.Any())
            {
                result.CodeAttributes = attributeList.ToArray();
            }

            return result;
        }

        private static HexagonLandXMLCodelistCodeGroupCodeLineCode CreateHexagonLineCode(Object code)
        {
            HexagonLandXMLCodelistCodeGroupCodeLineCode result = new HexagonLandXMLCodelistCodeGroupCodeLineCode();

            // A style that is not a FeatureStyle is treated like no style. The line attributes
            // stay unset and only the code attributes are exported.
            FeatureStyle style = ((ICode)code).Style as FeatureStyle;
            if (style != null)
            {
                result.lineType = style.StrokePattern.ToString();
                // Invariant culture keeps the decimal point independent of the machine locale. A
                // width of 0.5 is written as "0.5", never "0,5".
                result.lineWidth = style.StrokeThickness.ToString(CultureInfo.InvariantCulture);

                // A transparent stroke leaves lineColor unset, so the attribute is omitted instead
                // of exporting an invisible colour.
                if (!ColorExtensions.IsTransparent(style.StrokeColor))
                {
                    result.lineColor = style.StrokeColor.ToString();
                }
            }

            // An empty attribute list skips the projection. The result is the same as the
            // unguarded form used for point and free codes.
            if (((ICode)code).Attributes.Any())
            {
                IEnumerable<CodeAttributesType> attribute = ((ICode)code).Attributes.Select<ICodeAttribute, CodeAttributesType>(CreateHexagonCodeAttributesType);
                List<CodeAttributesType> attributeList = attribute.Where((sender) => sender != null).ToList();
                if (attributeList.Any())
                {
                    result.CodeAttributes = attributeList.ToArray();
                }
            }

            return result;
        }

        private static HexagonLandXMLCodelistCodeGroupCodePointCode CreateHexagonPointCode(Object code)
        {
            HexagonLandXMLCodelistCodeGroupCodePointCode result = new HexagonLandXMLCodelistCodeGroupCodePointCode();

            FeatureStyle style = ((ICode)code).Style as FeatureStyle;
            if (style != null)
            {
                result.lineType = style.StrokePattern.ToString();
                result.lineWidth = style.StrokeThickness.ToString(CultureInfo.InvariantCulture);

                if (!ColorExtensions.IsTransparent(style.StrokeColor))
                {
                    result.lineColor = style.StrokeColor.ToString();
                }

                // Point codes whose StringableCode is Code also carry area-border settings, and
                // these copy the stroke pattern, width and colour. Fill colour and symbol name are
                // exported only in this case.
                if (((ICode)code).StringableCode == StringableCode.Code)
                {
                    result.areaBorderType = style.StrokePattern.ToString();
                    result.areaBorderWidth = style.StrokeThickness.ToString(CultureInfo.InvariantCulture);

                    if (!ColorExtensions.IsTransparent(style.StrokeColor))
                    {
                        result.areaBorderColor = style.StrokeColor.ToString();
                    }

                    if (!ColorExtensions.IsTransparent(style.ShadingColor))
                    {
                        result.areaColor = style.ShadingColor.ToString();
                    }

#if OTHER_DOMAIN_VERSION // FeatureStyle.Symbol
                    result.symbolName = style.Symbol.ToString();
#endif
                }
            }

            // symbolType is written even when the style is missing or not a FeatureStyle, so every
            // point code records its StringableCode.
            result.symbolType = ((ICode)code).StringableCode.ToString();

            IEnumerable<CodeAttributesType> attribute = ((ICode)code).Attributes.Select<ICodeAttribute, CodeAttributesType>(CreateHexagonCodeAttributesType);
            List<CodeAttributesType> attributeList = attribute.Where((sender) => sender != null).ToList();
            if (attributeList.Any())
            {
                result.CodeAttributes = attributeList.ToArray();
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
                    // Any CodeAttributeKind without a matching AttributeTypes value is rejected
                    // instead of being exported with a default.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
