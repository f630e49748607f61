using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
// The code-list element types of the HeXML 1.9 schema, under the short names this file uses.
using HexagonFreeCode = Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCodelistCodeGroupCodeFreeCode;
using HexagonLineCode = Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCodelistCodeGroupCodeLineCode;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        private static void ProcessCodeAttribute(ICodeAttribute codeAttribute, CodeAttributesTypeInteger codeAttributeTypeInteger)
        {
            // A missing or unparsable default leaves DefaultValue untouched instead of setting
            // zero; parsing is invariant, so "1,000" or "12.5" is rejected.
            if (codeAttributeTypeInteger.integerDefaultValue != null && int.TryParse(codeAttributeTypeInteger.integerDefaultValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var defaultValue))
            {
                codeAttribute.DefaultValue = defaultValue;
            }

            if (codeAttributeTypeInteger.Item is CodeAttributesTypeIntegerIntegerChoiceList integerChoiceList)
            {
                var integerList = integerChoiceList.integerList;
                if (integerList != null)
                {
                    // An empty list still replaces Choicelist with an empty list, and entries that
                    // fail to parse are dropped silently, so "1", "x", "3" gives [1, 3].
                    codeAttribute.Choicelist = new List<object>();
                    for (var i = 0; i < integerList.Length; i++)
                    {
                        var integer = integerList[i];
                        if (int.TryParse(integer.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var integerValue))
                        {
                            ((List<object>)codeAttribute.Choicelist).Add(integerValue);
                        }
                    }
                }
            }
            else if (codeAttributeTypeInteger.Item is CodeAttributesTypeIntegerIntegerRange integerRange)
            {
                // Both bounds must parse; if either fails, neither RangeFrom nor RangeTo is set,
                // so a half range is never stored.
                if (int.TryParse(integerRange.integerRangeFrom, NumberStyles.Integer, CultureInfo.InvariantCulture, out var rangeFrom)
                    && int.TryParse(integerRange.integerRangeTo, NumberStyles.Integer, CultureInfo.InvariantCulture, out var rangeTo))
                {
                    codeAttribute.RangeFrom = rangeFrom;
                    codeAttribute.RangeTo = rangeTo;
                }
            }
        }

        private static void ProcessCodeAttribute(ICodeAttribute codeAttribute, CodeAttributesTypeReal codeAttributeTypeReal)
        {
            // The XML serializer's Specified flag separates an absent default from a real 0.0, so
            // only an explicit value is copied.
            if (codeAttributeTypeReal.realDefaultValueSpecified)
            {
                codeAttribute.DefaultValue = codeAttributeTypeReal.realDefaultValue;
            }

            if (codeAttributeTypeReal.Item is CodeAttributesTypeRealRealChoiceList realChoiceList)
            {
                var realList = realChoiceList.realList;
                if (realList != null)
                {
                    codeAttribute.Choicelist = new List<object>();
                    // Null entries are skipped here, whereas the integer list parses every entry
                    // and the text list adds each Value as is.
                    foreach (var real in realList.Where(real => real != null))
                    {
                        ((List<object>)codeAttribute.Choicelist).Add(real.Value);
                    }
                }
            }
            else if (codeAttributeTypeReal.Item is CodeAttributesTypeRealRealRange realRange)
            {
                // Unlike integer ranges, each real bound is applied on its own, so an open-ended
                // range keeps just one bound.
                if (realRange.realRangeFromSpecified)
                {
                    codeAttribute.RangeFrom = realRange.realRangeFrom;
                }

                if (realRange.realRangeToSpecified)
                {
                    codeAttribute.RangeTo = realRange.realRangeTo;
                }
            }
        }

        private static void ProcessCodeAttribute(ICodeAttribute codeAttribute, CodeAttributesTypeText codeAttributeTypeText)
        {
            // An empty default string counts as absent and leaves any existing default in place.
            if (!string.IsNullOrEmpty(codeAttributeTypeText.textDefaultValue))
            {
                codeAttribute.DefaultValue = codeAttributeTypeText.textDefaultValue;
            }

            if (codeAttributeTypeText.Item is CodeAttributesTypeTextTextChoiceList textChoiceList)
            {
                var textList = textChoiceList.textList;
                if (textList != null)
                {
                    codeAttribute.Choicelist = new List<object>();
                    // Text choices are copied verbatim, including empty strings; a null entry in
                    // the array would throw here.
                    foreach (var text in textList)
                    {
                        ((List<object>)codeAttribute.Choicelist).Add(text.Value);
                    }
                }
            }
        }

        private static void ProcessFreeCodes(ICode code, HexagonFreeCode hexagonFreeCode)
        {
            if (hexagonFreeCode.CodeAttributes != null)
            {
                foreach (var item in hexagonFreeCode.CodeAttributes)
                {
                    // Attributes go through the AutoMapper configuration; a null mapping result is
                    // skipped so one unmappable attribute does not stop the rest.
                    var attribute = Mapper.Map<ICodeAttribute>(item);
                    if (attribute is not null)
                    {
                        code.Attributes.Add(attribute);
                    }
                }
            }
        }

        private static void ProcessLineCodes(ICode code, HexagonLineCode hexagonLineCode)
        {
            // A null style leaves the code's existing Style unchanged rather than clearing it.
            var featureStyle = Mapper.Map<FeatureStyle>(hexagonLineCode);
            if (featureStyle is not null)
            {
                code.Style = featureStyle;
            }

            if (hexagonLineCode.CodeAttributes != null)
            {
                foreach (var item in hexagonLineCode.CodeAttributes)
                {
                    var attribute = Mapper.Map<ICodeAttribute>(item);
                    if (attribute is not null)
                    {
                        code.Attributes.Add(attribute);
                    }
                }
            }
        }

        private static void ProcessPointCodes(ICode code, HexagonLandXMLCodelistCodeGroupCodePointCode hexagonPointCode)
        {
            var featureStyle = Mapper.Map<FeatureStyle>(hexagonPointCode);
            if (featureStyle is not null)
            {
                code.Style = featureStyle;
            }

            // Linework is set only for point codes; line and free codes keep whatever Linework
            // they already have.
#if OTHER_DOMAIN_VERSION // ICode.Linework
            code.Linework = ToStringableCode(hexagonPointCode.codeLinework);
#endif

            if (hexagonPointCode.CodeAttributes != null)
            {
                foreach (var item in hexagonPointCode.CodeAttributes)
                {
                    var attribute = Mapper.Map<ICodeAttribute>(item);
                    if (attribute is not null)
                    {
                        code.Attributes.Add(attribute);
                    }
                }
            }
        }

        private static CodeAttributeKind ToAttributeKind(AttributeTypes hexagonAttributeType)
        {
            // An attribute type outside Normal, Mandatory and Fixed throws and aborts the mapping,
            // unlike the value type mapping, which degrades to Unsupported.
            return hexagonAttributeType switch
            {
                AttributeTypes.Normal => CodeAttributeKind.Normal,
                AttributeTypes.Mandatory => CodeAttributeKind.Mandatory,
                AttributeTypes.Fixed => CodeAttributeKind.Fixed,
                _ => throw new ArgumentOutOfRangeException(),
            };
        }

        /// <summary>
        /// Value types other than Text, Real and Integer map to Unsupported so the code list still
        /// loads.
        /// </summary>
        private static CodeAttributeType ToAttributeType(CodeAttributesTypeValueType hexagonValueType)
        {
            return hexagonValueType switch
            {
                CodeAttributesTypeValueType.Text => CodeAttributeType.Text,
                CodeAttributesTypeValueType.Real => CodeAttributeType.Real,
                CodeAttributesTypeValueType.Integer => CodeAttributeType.Integer,
                _ => CodeAttributeType.Unsupported
            };
        }

        private static CodeKind ToCodeKind(object codeType)
        {
            // The cast throws InvalidCastException when codeType is not a string; a null reference
            // yields null and falls through to CodeKind.Id.
            var sCodeType = (string)codeType;
            // Only "Logic" is matched case-sensitively, as is "Text" below; "Measurement",
            // "Alphanumeric" and "Polyline" accept any casing.
            if (sCodeType == "Logic")
            {
                return CodeKind.LogicalOperator;
            }
            if (string.Equals(sCodeType, "Measurement", StringComparison.InvariantCultureIgnoreCase))
            {
                return CodeKind.Measurement;
            }
            if (sCodeType == "Text" || string.Equals(sCodeType, "Alphanumeric", StringComparison.InvariantCultureIgnoreCase))
            {
                return CodeKind.Attribute;
            }
            if (string.Equals(sCodeType, "Polyline", StringComparison.InvariantCultureIgnoreCase))
            {
                return CodeKind.Lines;
            }
            // Any unrecognised or null code type becomes an identifier code rather than failing
            // the import.
            return CodeKind.Id;
        }

        // "None”: Entity and Code is a point
        // "Openline”: Entity is a polyline
        // "Openarea”: Entity is a polygon
        private static StringableCode ToStringableCode(CodeLineworkType codeLinework)
        {
            // A linework value outside none, openline and openarea throws, so a point code with an
            // unknown linework stops the import.
            return codeLinework switch
            {
                CodeLineworkType.none => StringableCode.None,
                CodeLineworkType.openline => StringableCode.PolyLine,
                CodeLineworkType.openarea => StringableCode.Polygon,
                _ => throw new ArgumentOutOfRangeException(nameof(codeLinework), codeLinework, null)
            };
        }
    }
}
