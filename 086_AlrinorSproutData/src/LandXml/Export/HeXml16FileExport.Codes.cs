using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        #region Private Static Helper Methods

        private static HexagonLandXMLCodelistCodeGroupCodeFreeCode CreateHexagonFreeCode(object code)
        {
            var hexagonCode = new HexagonLandXMLCodelistCodeGroupCodeFreeCode();

            // Attributes that are null or unnamed are left out; an empty result leaves
            // CodeAttributes null so no empty list is written.
            var attributesType = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(attribute => attribute != null).ToList();
            if (attributesType.Any()) hexagonCode.CodeAttributes = attributesType.ToArray();

            return hexagonCode;
        }

        private static HexagonLandXMLCodelistCodeGroupCodeLineCode CreateHexagonLineCode(object code)
        {
            var hexagonCode = new HexagonLandXMLCodelistCodeGroupCodeLineCode();

            // Only a FeatureStyle supplies line settings; any other style leaves style, width and
            // colour unset.
            var featureStyle = ((ICode)code).Style as FeatureStyle;
            if (featureStyle != null)
            {
                hexagonCode.lineStyle = featureStyle.StrokePattern.ToString();
                // Invariant culture keeps the decimal point regardless of machine locale, e.g. 0.5
                // stays "0.5" instead of "0,5".
#if OTHER_DOMAIN_VERSION
                hexagonCode.lineWidth = featureStyle.LineWidth.ToString(CultureInfo.InvariantCulture);
#endif

                // A transparent stroke colour is left out so the instrument falls back to its own
                // default.
#if OTHER_DOMAIN_VERSION
                if (!featureStyle.StrokeColor.IsTransparent())
                    hexagonCode.lineColor = featureStyle.StrokeColor.ToCssString();
#endif
            }

            // Returns early when there are no attributes; the filtered check below would give the
            // same result.
            if (!((ICode)code).Attributes.Any()) return hexagonCode;

            var attributesType = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(attribute => attribute != null).ToList();
            if (attributesType.Any()) hexagonCode.CodeAttributes = attributesType.ToArray();

            return hexagonCode;
        }

        private static HexagonLandXMLCodelistCodeGroupCodePointCode CreateHexagonPointCode(object code)
        {
            var hexagonCode = new HexagonLandXMLCodelistCodeGroupCodePointCode
            {
#if OTHER_DOMAIN_VERSION
                codeLinework = ToCodeLineWork(((ICode)code).Linework)
#endif
            };

            var featureStyle = ((ICode)code).Style as FeatureStyle;
            if (featureStyle != null)
            {
                hexagonCode.lineStyle = featureStyle.StrokePattern.ToString();
#if OTHER_DOMAIN_VERSION
                hexagonCode.lineWidth = featureStyle.LineWidth.ToString(CultureInfo.InvariantCulture);
#endif

#if OTHER_DOMAIN_VERSION
                if (!featureStyle.StrokeColor.IsTransparent())
                    hexagonCode.lineColor = featureStyle.StrokeColor.ToCssString();
#endif

                // Only an open-area linework code gets the area fields; they reuse the stroke
                // width and stroke pattern as border width and shading style, so changing the line
                // style also changes how the area border and shading are written.
#if OTHER_DOMAIN_VERSION
                if (((ICode)code).Linework == StringableCode.OpenArea)
                {
                    hexagonCode.areaBorderWidth = featureStyle.LineWidth.ToString(CultureInfo.InvariantCulture);

                    if (!featureStyle.StrokeColor.IsTransparent())
                        hexagonCode.areaBorderColor = Conversion.ToString(featureStyle.StrokeColor);

                    if (!featureStyle.AreaColor.IsTransparent())
                        hexagonCode.areaColor = featureStyle.AreaColor.ToCssString();

                    hexagonCode.areaShadingStyle = featureStyle.StrokePattern.ToString();
                }
#endif
            }

            var attributesType =
                    ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(attribute => attribute != null)
                                  .ToList();
            if (attributesType.Any()) hexagonCode.CodeAttributes = attributesType.ToArray();

            return hexagonCode;
        }

        private static HexagonLandXMLCodelistCodeGroup CreateHexagonCodeGroup(object codeGroup)
        {
            // A null group or a group without a name is dropped, and the caller filters the null
            // out, so unnamed groups never reach the file.
            if (codeGroup == null) return null;

            if (string.IsNullOrEmpty(((ICodeGroup)codeGroup).Name)) return null;

            var hexagonCodeGroup = new HexagonLandXMLCodelistCodeGroup
            {
                name = ((ICodeGroup)codeGroup).Name,
                activatedOnInstrument = ((ICodeGroup)codeGroup).ActivatedOnInstrument
            };

            // Codes that map to null (null, or no export name) are skipped; when none remain the
            // Code array stays null and the group is written with no codes.
            var codes = ((ICodeGroup)codeGroup).Codes.Select(CreateHexagonCode).Where(x => x != null).ToList();
            if (codes.Any()) hexagonCodeGroup.Code = codes.ToArray();

            return hexagonCodeGroup;
        }

        private static HexagonLandXMLCodelistCodeGroupCode CreateHexagonCode(object code)
        {
            if (code == null) return null;

            // The exported name, not the code's own name, decides whether the code is written at
            // all; an empty export name drops the code.
#if OTHER_DOMAIN_VERSION
            string foreignCodeName = ((ICode)code).ExportForeignName();
#endif
#if OTHER_DOMAIN_VERSION
            if (string.IsNullOrEmpty(foreignCodeName)) return null;
#endif

            var hexagonCode = new HexagonLandXMLCodelistCodeGroupCode
            {
#if OTHER_DOMAIN_VERSION
                name = foreignCodeName
#endif
            };

#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrEmpty(((ICode)code).ExportForeignCode()))
                hexagonCode.StandardizedCode = ((ICode)code).ExportForeignCode();
#endif

            if (!string.IsNullOrEmpty(((ICode)code).QuickCode))
                hexagonCode.quickCodeValue = ((ICode)code).QuickCode;

            switch (((ICode)code).CodeKind)
            {
                case CodeKind.Line:
                    hexagonCode.Item = CreateHexagonLineCode(code);
                    break;

                case CodeKind.Point:
                    hexagonCode.Item = CreateHexagonPointCode(code);
                    break;

                case CodeKind.Free:
                    hexagonCode.Item = CreateHexagonFreeCode(code);
                    break;

                // An unlisted code kind still produces a code entry, only without a point, line or
                // free body.
                default:
                    hexagonCode.Item = null;
                    break;
            }

            return hexagonCode;
        }

        private static CodeAttributesType CreateHexagonCodeAttributesType(object codeAttribute)
        {
            if (codeAttribute == null) return null;

            if (string.IsNullOrEmpty(((ICodeAttribute)codeAttribute).Name)) return null;

            var codeAttributesType = new CodeAttributesType
            {
                name = ((ICodeAttribute)codeAttribute).Name,
                type = ToAttributeTypes(((ICodeAttribute)codeAttribute).AttributeKind),
                typeSpecified = true,
                valueRegion = ToTypeValueRegion(((ICodeAttribute)codeAttribute).ValueRegion),
                mustValidateSpecified = true
            };

            // Any attribute whose AttributeType is not Undefined is marked for validation;
            // mustValidateSpecified is always true, so an Undefined attribute is written with
            // mustValidate left at false rather than omitted.
            if (((ICodeAttribute)codeAttribute).AttributeType != CodeAttributeType.Undefined)
                codeAttributesType.mustValidate = true;

            // An Undefined attribute type matches no case, so the attribute is written without a
            // typed value element.
            switch (((ICodeAttribute)codeAttribute).AttributeType)
            {
                case CodeAttributeType.StringElement:
                    // The string element carries the attribute's Name as its value, not a separate
                    // default value.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    codeAttributesType.Item = new CodeAttributesTypeString
                    {
                        Item = ((ICodeAttribute)codeAttribute).Name
                    };
#endif
                    break;

                case CodeAttributeType.IntegerElement:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    codeAttributesType.Item = CreateCodeAttributesTypeInteger(codeAttribute);
#endif
                    break;

                case CodeAttributeType.FloatingElement:
                    // The float element carries the VisualizationFactor as its value.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    codeAttributesType.Item = new CodeAttributesTypeFloat
                    {
#if OTHER_DOMAIN_VERSION
                        Item = ((ICodeAttribute)codeAttribute).VisualizationFactor
#endif
                    };
#endif
                    break;
            }

            return codeAttributesType;
        }

        /// <summary>
        /// Maps the attribute kind to the file's attribute usage: append-once becomes normal and
        /// pick-list becomes mandatory. Any other kind throws, which aborts the export of the whole
        /// code.
        /// </summary>
        private static AttributeTypes ToAttributeTypes(CodeAttributeKind codeAttributeKind)
        {
            switch (codeAttributeKind)
            {
                case CodeAttributeKind.AppendOnce:
                    return AttributeTypes.Normal;

                case CodeAttributeKind.PickList:
                    return AttributeTypes.Mandatory;

                case CodeAttributeKind.Fixed:
                    return AttributeTypes.Fixed;

                default:
                    throw new ArgumentOutOfRangeException();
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
                    // New StringableCode values must be added here and in ToCodeLineWork, or
                    // export throws.
                    throw new ArgumentOutOfRangeException(nameof(stringableCode), stringableCode, null);
            }
        }

        private static string ToCodeLineWork(StringableCode stringableCode)
        {
            switch (stringableCode)
            {
                case StringableCode.None:
                    return null;

                case StringableCode.OpenLine:
                    return "openline";

                case StringableCode.OpenArea:
                    return "openarea";

                default:
                    throw new ArgumentOutOfRangeException(nameof(stringableCode), stringableCode, null);
            }
        }

        #endregion Private Static Helper Methods
    }
}
