using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region Methods

        /// <summary>
        /// Takes object so it can be passed as a converter delegate; a value that is not an ICode
        /// throws InvalidCastException.
        /// </summary>
        private static HexagonLandXMLCodelistCodeGroupCodeFreeCode CreateHexagonFreeCode(object code)
        {
            // Create a freecode element;
            var hexagonFreeCode = new HexagonLandXMLCodelistCodeGroupCodeFreeCode();

            // Get the attributes
            var attributes = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(a => a != null).ToList();

            // Add atrributes to the freecode
            if (attributes.Any())
            {
                // If every attribute converts to null, CodeAttributes stays unset rather than
                // becoming an empty array.
                hexagonFreeCode.CodeAttributes = attributes.ToArray();
            }

            // Return the freecode
            return hexagonFreeCode;
        }

        private static HexagonLandXMLCodelistCodeGroupCodeLineCode CreateHexagonLineCode(object code)
        {
            // Create a linecode element;
            var hexagonCode = new HexagonLandXMLCodelistCodeGroupCodeLineCode();

            // Look for linestyle attributes and set them on the code.
            if (((ICode)code).Style is FeatureStyle style)
            {
                // The invariant culture keeps the decimal separator a period whatever the
                // machine's locale, so 0.5 is written as "0.5" and not "0,5".
#if OTHER_DOMAIN_VERSION
                hexagonCode.weight = style.StrokeWidth.ToString(CultureInfo.InvariantCulture);
                if (style.StrokeColor.HasValue)
                    hexagonCode.color = style.StrokeColor.Value.ToHexInt();
                hexagonCode.pattern = style.StrokeDashPattern.ToString();
#endif
            }

            // A code with no attributes returns here, so CodeAttributes stays unset and is left
            // out of the element instead of being written empty.
            if (!((ICode)code).Attributes.Any())
            {
                return hexagonCode;
            }

            // Get the attributes
            var attributes = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(a => a != null).ToList();

            // Add attributes to the code if any exist.
            if (attributes.Any())
            {
                hexagonCode.CodeAttributes = attributes.ToArray();
            }
            return hexagonCode;
        }

        private static HexagonLandXMLCodelistCodeGroupCodePointCode CreateHexagonPointCode(object code)
        {
            // Create a pointcode element;
            var hexagonCode = new HexagonLandXMLCodelistCodeGroupCodePointCode();

            hexagonCode.type = ((ICode)code).StringableCode.ToString();

            if (((ICode)code).Style is FeatureStyle style)
            {
#if OTHER_DOMAIN_VERSION
                hexagonCode.pattern = style.StrokeDashPattern.ToString();
                hexagonCode.weight = style.StrokeWidth.ToString(CultureInfo.InvariantCulture);
#endif
                // This color goes through Conversion.ToString, while the line code and the symbol
                // color use ToHexInt.
#if OTHER_DOMAIN_VERSION
                if (style.StrokeColor.HasValue)
                    hexagonCode.color = Conversion.ToString(style.StrokeColor);
#endif

                // Only LineString codes get the symbol fields; they repeat the stroke pattern,
                // width and color, and add the shading color and the icon style as a fill style.
                if (((ICode)code).StringableCode == StringableCode.LineString)
                {
#if OTHER_DOMAIN_VERSION
                    hexagonCode.symbolPattern = style.StrokeDashPattern.ToString();
                    hexagonCode.symbolWeight = style.StrokeWidth.ToString(CultureInfo.InvariantCulture);
                    if (style.StrokeColor.HasValue)
                        hexagonCode.symbolColor = style.StrokeColor.Value.ToHexInt();
                    if (style.ShadingColor.HasValue)
                        hexagonCode.symbolFillColor = style.ShadingColor.Value.ToHexInt();
                    hexagonCode.symbolStyle = Conversion.ToShadingStyle(style.IconStyle);
#endif
                }
            }

            // Get the attributes
            var attributes = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(a => a != null).ToList();
            // CodeAttributes is set only when at least one attribute converts; attributes that
            // come back null are dropped first.
            if (attributes.Any())
            {
                hexagonCode.CodeAttributes = attributes.ToArray();
            }

            return hexagonCode;
        }

        /// <summary>
        /// Values outside Normal, Mandatory and Fixed stop the export with
        /// ArgumentOutOfRangeException.
        /// </summary>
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
                    throw new ArgumentOutOfRangeException(Strings.Messages_CodeAttributeKindIsNotSupported);
            }
        }

        /// <summary>
        /// None and LineWork both map to "None"; only LineString produces a linework name. Any
        /// other value throws.
        /// </summary>
        private static string ToCodeLineWork(StringableCode stringableCode)
        {
            switch (stringableCode)
            {
                case StringableCode.LineString:
                    return "LineString";
                case StringableCode.None:
                case StringableCode.LineWork:
                    return "None";
                default:
                    throw new ArgumentOutOfRangeException(nameof(stringableCode), stringableCode, null);
            }
        }

        /// <summary>
        /// Unlike ToCodeLineWork, LineWork keeps its own value here (openline), and LineString maps
        /// to openarea.
        /// </summary>
        private static CodeLineworkType ToCodeLineWorkType(StringableCode stringableCode)
        {
            switch (stringableCode)
            {
                case StringableCode.None:
                    return CodeLineworkType.none;
                case StringableCode.LineWork:
                    return CodeLineworkType.openline;
                case StringableCode.LineString:
                    return CodeLineworkType.openarea;
                default:
                    throw new ArgumentOutOfRangeException(nameof(stringableCode), stringableCode, null);
            }
        }

        /// <summary>
        /// An unknown kind gives an empty string instead of throwing, unlike the other mappings in
        /// this class.
        /// </summary>
        private static string ToCodeType(CodeKind codeKind)
        {
            switch (codeKind)
            {
                case CodeKind.Line:
                    return "Line";
                case CodeKind.Area:
                    return "Area";
                case CodeKind.Point:
                    return "Point";
                case CodeKind.Text:
                    return "Text";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Every region other than ChoiceList or Range becomes None, so a new region kind is
        /// exported without a region rather than failing.
        /// </summary>
        private static CodeAttributesTypeValueRegion ToTypeValueRegion(CodeAttributeRegion region)
        {
            if (region == CodeAttributeRegion.Choicelist)
            {
                return CodeAttributesTypeValueRegion.ChoiceList;
            }

            if (region == CodeAttributeRegion.Range)
            {
                return CodeAttributesTypeValueRegion.Range;
            }

            return CodeAttributesTypeValueRegion.None;
        }

        /// <summary>
        /// Values outside Double, Integer and String stop the export with
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static CodeAttributesTypeValueType ToValueType(CodeAttributeType codeAttributeType)
        {
            switch (codeAttributeType)
            {
                case CodeAttributeType.Double:
                    return CodeAttributesTypeValueType.Real;
                case CodeAttributeType.Integer:
                    return CodeAttributesTypeValueType.Integer;
                case CodeAttributeType.String:
                    return CodeAttributesTypeValueType.Text;
                default:
                    throw new ArgumentOutOfRangeException(Strings.Messages_CodeAttributeTypeIsNotSupported);
            }
        }

        /// <summary>
        /// Returns null when the feature has no code instance or the resolved code has no usable
        /// name. Returns a bare element with an empty rawCode when no lookup table exists or the
        /// lookup fails.
        /// </summary>
        private HexagonLandXMLParcelAreaCode CreateAreaCode(IFeature feature)
        {
            var instances = feature.CodeInstances;

            if (instances is null)
            {
                return null;
            }

            // Only the first code instance is exported; any further instances on the feature are
            // ignored.
            var codeInstance = instances.FirstOrDefault();

            if (codeInstance is null)
            {
                return null;
            }

            // rawCode is set to empty so the element still carries the field when the code cannot
            // be resolved below.
            var hexagonCode = new HexagonLandXMLParcelAreaCode { rawCode = string.Empty };

            CodeInfo codeInfo;

            if (CodeLookupTable is null)
            {
                return hexagonCode;
            }

            // The lookup depends on the feature's local coordinate system, so the same instance
            // can resolve differently for each feature.
#if OTHER_DOMAIN_VERSION
            if (!CodeLookupTable.TryGet(codeInstance, feature.GetLocalCoordinateSystem(), out codeInfo))
            {
                return hexagonCode;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var code = codeInfo?.Code;
#endif

            // A resolved code with a blank name returns null, which drops the element, unlike an
            // unresolved code that still yields the bare element.
#if OTHER_DOMAIN_VERSION
            if (code is null || string.IsNullOrWhiteSpace(code.Name))
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION
            hexagonCode.code = code.Name;
#endif

#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrWhiteSpace(code.Description))
            {
                hexagonCode.desc = code.Description;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var codeGroup = codeInfo.CodeGroup;
#endif

            // The group name is written only when a group exists and its name is not blank.
#if OTHER_DOMAIN_VERSION
            if (!(codeGroup is null || string.IsNullOrWhiteSpace(codeGroup.Name)))
            {
                hexagonCode.codeGroup = codeGroup.Name;
            }
#endif

#if OTHER_DOMAIN_VERSION
            hexagonCode.CodeAttributes = CreateHexagonCodeAttributes(codeInstance, code);
#endif

#if OTHER_DOMAIN_VERSION
            if (code.Style != null)
            {
#if OTHER_DOMAIN_VERSION
                if (code.Style.StrokeColor.HasValue)
                    hexagonCode.color  = code.Style.StrokeColor.ToHexInt();
                hexagonCode.style  = Conversion.ToLandXmlAreaStyle(code.Style.FillPattern);
#endif
            }
#endif

            return hexagonCode;
        }

        /// <summary>
        /// Returns null for a missing table or a table with no groups, so no empty code list
        /// element is emitted.
        /// </summary>
        private HexagonLandXMLCodelist CreateHexagonCodeList(ICodeTable codeTable)
        {
            if (codeTable is null)
            {
                return null;
            }

            if (codeTable.CodeGroups.Count == 0)
            {
                return null;
            }

            return CreateHexagonCodeList(
                codeTable.Name,
                codeTable.Description,
                codeTable.Created,
                codeTable.Creator?.Name,
                codeTable.CodeGroups);
        }
        #endregion

    }
}
