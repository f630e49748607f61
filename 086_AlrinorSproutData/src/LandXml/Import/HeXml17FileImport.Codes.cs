#region Using Directives

using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using System.Linq;
using System.Globalization;

#endregion

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Fills Value, Choicelist and range bounds on an existing attribute from the integer
        /// variant; inputs that cannot be parsed are ignored rather than reported.
        /// </summary>
        private static void ProcessCodeAttribute(object codeAttribute, object codeAttributeTypeInteger)
        {
            var integerValue = ((CodeAttributesTypeInteger)codeAttributeTypeInteger).integer;
            if (integerValue != null)
            {
                int value;

                // Parsing uses the invariant culture, so "1,000" or values outside Int32 fail and
                // leave Value unchanged rather than throwing.
#if OTHER_DOMAIN_VERSION // ICodeAttribute.Value stands in no part
                if (int.TryParse(integerValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    ((ICodeAttribute)codeAttribute).Value = value;
#endif
            }

            var choiceList = ((CodeAttributesTypeInteger)codeAttributeTypeInteger).Item as CodeAttributesTypeIntegerIntegerChoiceList;
            if (choiceList != null && choiceList.integerList != null)
            {
                var values = choiceList.integerList;

                ((ICodeAttribute)codeAttribute).Choicelist = new List<object>();

                for (int i = 0; i < values.Length; ++i)
                {
                    int value;

                    // Unparseable entries are skipped silently, so the resulting list can be
                    // shorter than integerList, for example 3 entries where one is "x" give 2
                    // values.
                    if (Int32.TryParse(values[i].integerListValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                        ((List<object>)((ICodeAttribute)codeAttribute).Choicelist).Add(value);
                }

                // A choice list takes precedence: when one is present the range branch is skipped,
                // even if Item could carry both.
                return;
            }

            var range = ((CodeAttributesTypeInteger)codeAttributeTypeInteger).Item as CodeAttributesTypeIntegerIntegerRange;
            if (range != null)
            {
                int rangeFrom;
                int rangeTo;

                // Both bounds must parse; if either fails, neither RangeFrom nor RangeTo is
                // assigned, so a half-open integer range is dropped.
                if (((int.TryParse(range.integerRangeFrom, NumberStyles.Integer, CultureInfo.InvariantCulture, out rangeFrom)) &&
                     (int.TryParse(range.integerRangeTo, NumberStyles.Integer, CultureInfo.InvariantCulture, out rangeTo))))
                {
                    ((ICodeAttribute)codeAttribute).RangeFrom = (object)rangeFrom;
                    ((ICodeAttribute)codeAttribute).RangeTo = (object)rangeTo;
                }
            }
        }

        private static void ProcessRealCodeAttribute(object codeAttribute, object codeAttributeTypeReal)
        {
            // Value is assigned only when the serializer marked it as specified, so a zero from an
            // absent element is not taken as a real value.
            if (((CodeAttributesTypeReal)codeAttributeTypeReal).realSpecified)
            {
#if OTHER_DOMAIN_VERSION // ICodeAttribute.Value stands in no part
                ((ICodeAttribute)codeAttribute).Value = ((CodeAttributesTypeReal)codeAttributeTypeReal).real;
#endif
            }

            var choiceList = ((CodeAttributesTypeReal)codeAttributeTypeReal).Item as CodeAttributesTypeRealRealChoiceList;
            if (choiceList != null && choiceList.realList != null)
            {
                var values = choiceList.realList;

                ((ICodeAttribute)codeAttribute).Choicelist = new List<object>();

                // Entries are kept only when realListValue is present, and that value is what
                // gets added to the list.
                var choicelistRealList = values.Where(x =>
                    x.realListValue != null);
                foreach (var value in choicelistRealList)
                    ((List<object>)((ICodeAttribute)codeAttribute).Choicelist).Add(value.realListValue);

                // Returns here so a choice list and a range are never both set on the same
                // attribute.
                return;
            }

            var range = ((CodeAttributesTypeReal)codeAttributeTypeReal).Item as CodeAttributesTypeRealRealRange;
            if (range != null)
            {
                // Unlike the integer case, each real bound is applied independently, so a range
                // with only a lower bound keeps RangeFrom and leaves RangeTo unset.
                if (range.realRangeFromSpecified)
                    ((ICodeAttribute)codeAttribute).RangeFrom = range.realRangeFrom;

                if (range.realRangeToSpecified)
                    ((ICodeAttribute)codeAttribute).RangeTo = range.realRangeTo;
            }
        }

        private static void ProcessTextCodeAttribute(object codeAttribute, object codeAttributeTypeText)
        {
            // An empty string is treated the same as missing and leaves Value untouched.
            if (!string.IsNullOrEmpty(((CodeAttributesTypeText)codeAttributeTypeText).text))
            {
#if OTHER_DOMAIN_VERSION // ICodeAttribute.Value stands in no part
                ((ICodeAttribute)codeAttribute).Value = ((CodeAttributesTypeText)codeAttributeTypeText).text;
#endif
            }

            // This is a direct cast, not "as", so an Item of any other type throws
            // InvalidCastException, while a null Item passes through as null.
            var choiceList = (CodeAttributesTypeTextTextChoiceList)((CodeAttributesTypeText)codeAttributeTypeText).Item;
            if (choiceList != null && choiceList.textList != null)
            {
                ((ICodeAttribute)codeAttribute).Choicelist = new List<object>();

                var values = choiceList.textList;

                for (int i = 0; i < values.Length; ++i)
                {
                    var value = values[i];

                    ((List<object>)((ICodeAttribute)codeAttribute).Choicelist).Add(value.textListValue);
                }
            }
        }

        /// <summary>
        /// Copies the free code's attributes onto the code; free codes get no style or linework
        /// here.
        /// </summary>
        private static void ProcessFreeCodes(object code, object hexagonFreeCode)
        {
            if ((CodeAttributesType[])((HexagonLandXMLCodelistCodeGroupCodeFreeCode)hexagonFreeCode).CodeAttributes != default(CodeAttributesType[]))
            {
                var codeAttributes =
                    (CodeAttributesType[])((HexagonLandXMLCodelistCodeGroupCodeFreeCode)hexagonFreeCode).
                        CodeAttributes;

                for (int i = 0; i < codeAttributes.Length; ++i)
                {
                    var codeAttribute = (ICodeAttribute)CreateCodeAttribute(codeAttributes[i]);
                    // Attributes for which the single-argument ProcessCodeAttribute returns null
                    // are skipped, so the code's list can be shorter than the source array.
                    if (codeAttribute != default(ICodeAttribute))
                    {
                        ((ICode)code).Attributes.Add(codeAttribute);
                    }
                }
            }
        }

        private static void ProcessLineCodes(object code, object hexagonLineCode)
        {
            // Line codes take a style but, unlike point codes, set no StringableCode.
            var style = (FeatureStyle)CreateFeatureStyle((HexagonLandXMLCodelistCodeGroupCodeLineCode)hexagonLineCode);

            if (style != default(FeatureStyle))
            {
                ((ICode)code).Style = style;
            }

            if (((HexagonLandXMLCodelistCodeGroupCodeLineCode)hexagonLineCode).CodeAttributes != null)
            {
                var codeAttributes = (CodeAttributesType[])((HexagonLandXMLCodelistCodeGroupCodeLineCode)hexagonLineCode).CodeAttributes;

                for (int i = 0; i < codeAttributes.Length; ++i)
                {
                    var codeAttribute = (ICodeAttribute)CreateCodeAttribute(codeAttributes[i]);
                    if (codeAttribute != default(ICodeAttribute))
                    {
                        ((ICode)code).Attributes.Add(codeAttribute);
                    }
                }
            }
        }

        private static void ProcessPointCodes(object code, object hexagonPointCode)
        {
            var style = CreateFeatureStyle(hexagonPointCode);
            if (style != default(IFeatureStyle))
            {
                ((ICode)code).Style = style;
            }

            // StringableCode is set only when GeometryAttribute is non-empty; otherwise whatever
            // the code already holds is kept.
            if (!string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).GeometryAttribute))
            {
                ((ICode)code).StringableCode = (StringableCode)ToStringableCode((string)((HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).GeometryAttribute);
            }

            if (((HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).CodeAttributes != null)
            {
                var codeAttributes = ((HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).CodeAttributes;

                for (int i = 0; i < codeAttributes.Length; ++i)
                {
                    var codeAttribute = (ICodeAttribute)CreateCodeAttribute(codeAttributes[i]);
                    if (codeAttribute != default(ICodeAttribute))
                    {
                        ((ICode)code).Attributes.Add(codeAttribute);
                    }
                }
            }
        }

        private static CodeAttributeKind ToAttributeKind(AttributeTypes hexagonAttributeType)
        {
            switch (hexagonAttributeType)
            {
                case AttributeTypes.Normal:
                    return CodeAttributeKind.Normal;

                case AttributeTypes.Mandatory:
                    return CodeAttributeKind.Mandatory;

                case AttributeTypes.Fixed:
                    return CodeAttributeKind.Fixed;

                default:
                    // Any attribute type beyond the three known ones aborts the import rather than
                    // being defaulted.
                    throw new ArgumentOutOfRangeException("hexagonAttributeType");
            }
        }

        private static CodeAttributeType ToAttributeType(CodeAttributesTypeValueType hexagonValueType)
        {
            switch (hexagonValueType)
            {
                case CodeAttributesTypeValueType.Text:
                    return CodeAttributeType.Text;

                case CodeAttributesTypeValueType.Real:
                    return CodeAttributeType.Real;

                case CodeAttributesTypeValueType.Integer:
                    return CodeAttributeType.Int;
            }

            // Unknown value types map to Undefined instead of throwing, unlike ToAttributeKind.
            return CodeAttributeType.Undefined;
        }

        private static StringableCode ToStringableCode(CodeLineworkType codeLinework)
        {
            switch (codeLinework)
            {
                case CodeLineworkType.none:
                    return StringableCode.None;

                case CodeLineworkType.openline:
                    return StringableCode.OpenLine;

                case CodeLineworkType.openarea:
                    return StringableCode.OpenArea;

                default:
                    throw new ArgumentOutOfRangeException("codeLinework", codeLinework, null);
            }
        }

        private static StringableCode ToStringableCode(object codeLinework)
        {
            if ((string)codeLinework == "none")
                return StringableCode.None;

            if ((string)codeLinework == "openline")
                return StringableCode.OpenLine;

            if ((string)codeLinework == "openarea")
                return StringableCode.OpenArea;

            return StringableCode.None;
        }

        private static CodeKind ToCodeKind(object codeType)
        {
            // Matched with ordinal, case-sensitive string equality, so "XS:anyURI" or surrounding
            // whitespace falls through to CodeKind.None.
            if ((string)codeType == "xs:anyURI")
            {
                return CodeKind.ReferencedCode;
            }

            if ((string)codeType == "xs:string")
            {
                return CodeKind.EmbeddedCode;
            }

            if ((string)codeType == "xs:none")
            {
                return CodeKind.Undefined;
            }

            // Any unrecognised value yields None, which differs from Undefined, the result
            // reserved for the literal "xs:none".
            return CodeKind.None;
        }
    }
}
