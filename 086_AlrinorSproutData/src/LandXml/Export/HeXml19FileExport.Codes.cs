using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the area-code element; stroke settings, colours and fill pattern are taken only
        /// when the style is a FeatureStyle, otherwise the element carries attributes alone.
        /// </summary>
        private static HexagonLandXMLCodelistCodeGroupCodeAreaCode CreateHexagonAreaCode(ICode code)
        {
            var areaCode = new HexagonLandXMLCodelistCodeGroupCodeAreaCode();
            var style = code.Style as FeatureStyle;
            if (style != null)
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeDashStyle
                areaCode.lineType = ToLineType(style.StrokeDashStyle);
#endif
                // Width is written with the invariant culture so the decimal separator stays a
                // point whatever the machine's locale.
                areaCode.lineWidth = style.GetStrokeThickness7200Dpi().ToString(CultureInfo.InvariantCulture);
                // A transparent colour is left out entirely rather than written, so the field
                // stays absent in the output.
                if (!style.StrokeColor.IsTransparent())
                {
                    areaCode.lineColor = ToHexColor(style.StrokeColor);
                }

#if OTHER_DOMAIN_VERSION // FeatureStyle.FillColor
                if (!style.FillColor.IsTransparent())
                {
                    areaCode.areaColor = ToHexColor(style.FillColor);
                }
#endif

#if OTHER_DOMAIN_VERSION // ToAreaShadingStyle missing
                areaCode.areaShadingStyle = ToAreaShadingStyle(style.ShadingPattern);
#endif
            }

            if (!code.Attributes.Any())
            {
                return areaCode;
            }

            // Attributes without a name come back as null and are dropped here; if every one is
            // dropped the element gets no attribute array at all.
            List<CodeAttributesType> attributes = code.Attributes
                .Select(CreateHexagonCodeAttributesType)
                .Where(attribute => attribute != null)
                .ToList();
            if (attributes.Any())
            {
                areaCode.CodeAttributes = attributes.ToArray();
            }

            return areaCode;
        }

        /// <summary>
        /// Returns null for a null code or one with an empty name, so callers must filter nulls
        /// before collecting codes.
        /// </summary>
        private static HexagonLandXMLCodelistCodeGroupCode CreateHexagonCode(ICode code)
        {
            HexagonLandXMLCodelistCodeGroupCode hexagonCode = null;
            if (string.IsNullOrEmpty(code?.Name))
            {
                return hexagonCode;
            }

            hexagonCode = new HexagonLandXMLCodelistCodeGroupCode();
            hexagonCode.code = code.Name;
            if (!string.IsNullOrEmpty(code.Description))
            {
                hexagonCode.description = code.Description;
            }

            if (!string.IsNullOrEmpty(code.QuickCode))
            {
                hexagonCode.quickCodeValue = code.QuickCode;
            }

            // Code type is set only when the kind maps to a non-empty string.
            string codeType = ToCodeType(code.CodeKind);
            if (!string.IsNullOrEmpty(codeType))
            {
                hexagonCode.codeType = codeType;
            }

            // Kinds outside these four leave Item unset, producing a code with no point, line,
            // area or free payload.
            switch (code.CodeKind)
            {
                case CodeKind.Point:
                    hexagonCode.Item = CreateHexagonPointCode(code);
                    break;
                case CodeKind.Line:
                    hexagonCode.Item = CreateHexagonLineCode(code);
                    break;
                case CodeKind.Area:
                    hexagonCode.Item = CreateHexagonAreaCode(code);
                    break;
                case CodeKind.Free:
                    hexagonCode.Item = CreateHexagonFreeCode(code);
                    break;
            }

            return hexagonCode;
        }

        /// <summary>
        /// Returns null for a null attribute or an empty name; every caller filters these out.
        /// </summary>
        private static CodeAttributesType CreateHexagonCodeAttributesType(ICodeAttribute codeAttribute)
        {
            CodeAttributesType attributeType = null;
            if (string.IsNullOrEmpty(codeAttribute?.Name))
            {
                return attributeType;
            }

            attributeType = new CodeAttributesType
            {
                attributeName = codeAttribute.Name,
                attributeType = ToAttributeTypes(codeAttribute.AttributeKind),
                attributeTypeSpecified = true,
                valueRegion = ToValueRegion(codeAttribute.ValueRegion),
                valueRegionSpecified = true
            };

            // None writes no value type, and the switch below then leaves Item unset as well.
            if (codeAttribute.AttributeType != CodeAttributeType.None)
            {
                attributeType.valueType = ToValueType(codeAttribute.AttributeType);
                attributeType.valueTypeSpecified = true;
            }

            // Only Text, Integer and Real get a value payload; any other type keeps just name,
            // kind and region.
            switch (codeAttribute.AttributeType)
            {
                case CodeAttributeType.Text:
                    attributeType.Item = CreateCodeAttributesTypeText(codeAttribute);
                    break;
                case CodeAttributeType.Integer:
                    attributeType.Item = CreateCodeAttributesTypeInteger(codeAttribute);
                    break;
                case CodeAttributeType.Real:
                    attributeType.Item = CreateCodeAttributesTypeReal(codeAttribute);
                    break;
            }

            return attributeType;
        }

        /// <summary>
        /// Returns null for a null group or an empty name; a named group whose codes are all
        /// skipped is still returned, with Code left unset rather than empty.
        /// </summary>
        private static HexagonLandXMLCodelistCodeGroup CreateHexagonCodeGroup(ICodeGroup codeGroup)
        {
            HexagonLandXMLCodelistCodeGroup hexagonCodeGroup = null;
            if (string.IsNullOrEmpty(codeGroup?.Name))
            {
                return hexagonCodeGroup;
            }

            hexagonCodeGroup = new HexagonLandXMLCodelistCodeGroup
            {
                name = codeGroup.Name,
                activatedOnInstrument = codeGroup.ActivatedOnInstrument
            };

            List<HexagonLandXMLCodelistCodeGroupCode> codes = codeGroup.Codes
                .Select(CreateHexagonCode)
                .Where(hexagonCode => hexagonCode != null)
                .ToList();
            if (codes.Any())
            {
                hexagonCodeGroup.Code = codes.ToArray();
            }

            return hexagonCodeGroup;
        }

        /// <summary>
        /// Free codes take no style, only attributes.
        /// </summary>
        private static HexagonLandXMLCodelistCodeGroupCodeFreeCode CreateHexagonFreeCode(ICode code)
        {
            var freeCode = new HexagonLandXMLCodelistCodeGroupCodeFreeCode();
            List<CodeAttributesType> attributes = code.Attributes
                .Select(CreateHexagonCodeAttributesType)
                .Where(attribute => attribute != null)
                .ToList();
            if (attributes.Any())
            {
                freeCode.CodeAttributes = attributes.ToArray();
            }

            return freeCode;
        }

        /// <summary>
        /// Same shape as the area code, minus fill colour and shading, which a line does not carry.
        /// </summary>
        private static HexagonLandXMLCodelistCodeGroupCodeLineCode CreateHexagonLineCode(ICode code)
        {
            var lineCode = new HexagonLandXMLCodelistCodeGroupCodeLineCode();
            var style = code.Style as FeatureStyle;
            if (style != null)
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeDashStyle
                lineCode.lineType = ToLineType(style.StrokeDashStyle);
#endif
                lineCode.lineWidth = style.GetStrokeThickness7200Dpi().ToString(CultureInfo.InvariantCulture);
                if (!style.StrokeColor.IsTransparent())
                {
                    lineCode.lineColor = ToHexColor(style.StrokeColor);
                }
            }

            // Skips building an empty list when there are no attributes; the result matches the
            // filtered path, which also leaves the array unset.
            if (!code.Attributes.Any())
            {
                return lineCode;
            }

            List<CodeAttributesType> attributes = code.Attributes
                .Select(CreateHexagonCodeAttributesType)
                .Where(attribute => attribute != null)
                .ToList();
            if (attributes.Any())
            {
                lineCode.CodeAttributes = attributes.ToArray();
            }

            return lineCode;
        }
    }
}
