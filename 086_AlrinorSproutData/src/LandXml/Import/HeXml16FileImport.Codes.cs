using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.XPath;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using ICodeAttribute = Alrinor.Sprout.Dom.Coding.ICodeAttribute;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Fills default value, choice list and range of an integer attribute from its
        /// exchange-file form; values are parsed with the invariant culture so the result does not
        /// depend on the machine's regional settings.
        /// </summary>
        private static void ProcessCodeAttribute(object codeAttribute, object codeAttributeTypeInteger)
        {
            if (((CodeAttributesTypeInteger)codeAttributeTypeInteger).integerDefaultValue != null)
            {
                int integerDefaultValue;

                // An unparsable default is dropped silently; the attribute keeps whatever
                // DefaultValue it already had, and no error reaches the caller.
                if (int.TryParse(((CodeAttributesTypeInteger)codeAttributeTypeInteger).integerDefaultValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out integerDefaultValue))
                {
                    ((ICodeAttribute)codeAttribute).DefaultValue = integerDefaultValue;
                }
            }

            // Item holds either a choice list or a range, never both, so the range branch below is
            // only reached when no choice list is present.
            var codeAttributesTypeIntegerChoiceList = ((CodeAttributesTypeInteger)codeAttributeTypeInteger).Item as CodeAttributesTypeIntegerIntegerChoiceList;

            if (codeAttributesTypeIntegerChoiceList != null)
            {
                var integerList = codeAttributesTypeIntegerChoiceList.integerList;

                if (integerList != null)
                {
                    ((ICodeAttribute)codeAttribute).Choicelist = new List<object>();

                    for (var i = 0; i < integerList.Length; i++)
                    {
                        int integerChoice;

                        // Entries that fail to parse are skipped, so a list "1","a","3" becomes
                        // the choices 1 and 3; the resulting list can be empty even though it was
                        // created.
                        if (int.TryParse(integerList[i].integer, NumberStyles.Integer, CultureInfo.InvariantCulture, out integerChoice))
                        {
                            ((List<object>)((ICodeAttribute)codeAttribute).Choicelist).Add(integerChoice);
                        }
                    }
                }
            }
            else
            {
                var integerRange = ((CodeAttributesTypeInteger)codeAttributeTypeInteger).Item as CodeAttributesTypeIntegerIntegerRange;

                if (integerRange != null)
                {
                    int integerRangeFrom;
                    int integerRangeTo;

                    // Both bounds must parse before either is written, so a range such as "1".."x"
                    // leaves RangeFrom and RangeTo both unset rather than half-filled.
                    if (int.TryParse(integerRange.integerRangeFrom, NumberStyles.Integer, CultureInfo.InvariantCulture, out integerRangeFrom)
                        && int.TryParse(integerRange.integerRangeTo, NumberStyles.Integer, CultureInfo.InvariantCulture, out integerRangeTo))
                    {
                        ((ICodeAttribute)codeAttribute).RangeFrom = integerRangeFrom;
                        ((ICodeAttribute)codeAttribute).RangeTo = integerRangeTo;
                    }
                }
            }
        }

        /// <summary>
        /// Real attributes use the schema's "Specified" flags rather than parsing text, so a
        /// default or range bound is copied only when the file actually supplies it; an absent
        /// value leaves the existing property untouched instead of writing 0.
        /// </summary>
        private static void ProcessRealCodeAttribute(object codeAttribute, object codeAttributeTypeReal)
        {
            if (((CodeAttributesTypeReal)codeAttributeTypeReal).realDefaultValueSpecified)
            {
                ((ICodeAttribute)codeAttribute).DefaultValue = ((CodeAttributesTypeReal)codeAttributeTypeReal).realDefaultValue;
            }

            var codeAttributesTypeRealChoiceList = ((CodeAttributesTypeReal)codeAttributeTypeReal).Item as CodeAttributesTypeRealRealChoiceList;

            if (codeAttributesTypeRealChoiceList != null)
            {
                var codeAttributesTypeRealChoiceListRealLists = codeAttributesTypeRealChoiceList.realList;

                if (codeAttributesTypeRealChoiceListRealLists != null)
                {
                    ((ICodeAttribute)codeAttribute).Choicelist = new List<object>();

                    // Entries without a value are skipped instead of being stored as null choices.
                    foreach (var codeAttributesTypeRealChoiceListRealList in codeAttributesTypeRealChoiceListRealLists.Where(arg => arg.real != null))
                    {
                        ((List<object>)((ICodeAttribute)codeAttribute).Choicelist).Add(codeAttributesTypeRealChoiceListRealList.real);
                    }
                }
            }
            else
            {
                var codeAttributesTypeRealRange = ((CodeAttributesTypeReal)codeAttributeTypeReal).Item as CodeAttributesTypeRealRealRange;

                if (codeAttributesTypeRealRange != null)
                {
                    // Each bound is applied on its own, so a range may end up with only a lower or
                    // only an upper limit.
                    if (codeAttributesTypeRealRange.realRangeFromSpecified)
                    {
                        ((ICodeAttribute)codeAttribute).RangeFrom = codeAttributesTypeRealRange.realRangeFrom;
                    }

                    if (codeAttributesTypeRealRange.realRangeToSpecified)
                    {
                        ((ICodeAttribute)codeAttribute).RangeTo = codeAttributesTypeRealRange.realRangeTo;
                    }
                }
            }
        }

        private static void ProcessTextCodeAttribute(object codeAttribute, object codeAttributeTypeText)
        {
            // An empty default text is treated like a missing one and is not copied.
            if (!string.IsNullOrEmpty(((CodeAttributesTypeText)codeAttributeTypeText).textDefaultValue))
            {
                ((ICodeAttribute)codeAttribute).DefaultValue = (((CodeAttributesTypeText)codeAttributeTypeText).textDefaultValue);
            }

            // This is a direct cast, not "as": any Item that is not a text choice list throws
            // InvalidCastException, while a null Item passes through and is handled below.
            var codeAttributesTypeTextChoiceList = (CodeAttributesTypeTextTextChoiceList)((CodeAttributesTypeText)codeAttributeTypeText).Item;

            if (codeAttributesTypeTextChoiceList != null)
            {
                var codeAttributesTypeTextChoiceLists = (CodeAttributesTypeTextTextChoiceListTextList[])codeAttributesTypeTextChoiceList.textList;

                if (codeAttributesTypeTextChoiceLists != null)
                {
                    ((ICodeAttribute)codeAttribute).Choicelist = new List<object>();

                    for (var i = 0; i < codeAttributesTypeTextChoiceLists.Length; i++)
                    {
                        ((List<object>)((ICodeAttribute)codeAttribute).Choicelist).Add((codeAttributesTypeTextChoiceLists[i]).text);
                    }
                }
            }
        }

        /// <summary>
        /// Free codes carry no style or linework; only their attributes are imported.
        /// </summary>
        private static void ProcessFreeCodes(object code, object hexagonFreeCode)
        {
            if (((HexagonLandXMLCodelistCodeGroupCodeFreeCode)hexagonFreeCode).CodeAttributes == null)
            {
                return;
            }

            var codeAttributeTypes = (CodeAttributesType[])((HexagonLandXMLCodelistCodeGroupCodeFreeCode)hexagonFreeCode).CodeAttributes;

            for (var i = 0; i < codeAttributeTypes.Length; i++)
            {
                // Attributes that cannot be created come back as null and are left out instead of
                // aborting the import of the code.
                var codeAttribute = CreateCodeAttribute(codeAttributeTypes[i]);

                if (codeAttribute != null)
                {
                    ((ICode)code).Attributes.Add(codeAttribute);
                }
            }
        }

        private static void ProcessLineCodes(object code, object hexagonLineCode)
        {
            var featureStyle = (FeatureStyle)((HexagonLandXMLCodelistCodeGroupCodeLineCode)hexagonLineCode).featureStyle;

            if (featureStyle != null)
            {
                // Line codes hand their style to SetCodeProperties, whereas point codes below
                // assign Style directly.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                SetCodeProperties(code, featureStyle);
#endif
            }

            if (((HexagonLandXMLCodelistCodeGroupCodeLineCode)hexagonLineCode).CodeAttributes == null)
            {
                return;
            }

            var codeAttributeTypes = (CodeAttributesType[])((HexagonLandXMLCodelistCodeGroupCodeLineCode)hexagonLineCode).CodeAttributes;

            for (var i = 0; i < codeAttributeTypes.Length; i++)
            {
                var codeAttribute = (ICodeAttribute)CreateCodeAttribute(codeAttributeTypes[i]);

                if (codeAttribute != null)
                {
                    ((ICode)code).Attributes.Add(codeAttribute);
                }
            }
        }

        private static void ProcessPointCodes(object code, object hexagonPointCode)
        {
            var featureStyle = (FeatureStyle)((HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).featureStyle;

            if (featureStyle != null)
            {
                ((ICode)code).Style = featureStyle;
            }

#if OTHER_DOMAIN_VERSION
            ((ICode)code).Linework = ToStringableCode(((HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).codeLinework);
#endif

            if (((HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).CodeAttributes == null)
            {
                return;
            }

            var codeAttributeTypes = (CodeAttributesType[])((HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).CodeAttributes;

            for (var i = 0; i < codeAttributeTypes.Length; i++)
            {
                var codeAttribute = CreateCodeAttribute(codeAttributeTypes[i]);

                if (codeAttribute != null)
                {
                    ((ICode)code).Attributes.Add(codeAttribute);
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
                    // Fixed attributes become read-only in the code model.
                    return CodeAttributeKind.Read;
                default:
                    // Unknown attribute kinds stop the import with an exception, unlike value
                    // types below, which fall back to Undefined.
                    throw new ArgumentOutOfRangeException("Invalid attribute kind: " + hexagonAttributeType);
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
                    return CodeAttributeType.Integer;

                // Unrecognised value types map to Undefined instead of throwing, so callers must
                // handle an Undefined attribute type.
                default:
                    return CodeAttributeType.Undefined;
            }
        }

        private static CodeKind ToCodeKind(object codeType)
        {
            // The cast requires codeType to be a string or null; the comparisons use ordinal,
            // case-sensitive string equality.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if ((string)codeType == CodeTypes.Point)
            {
                return CodeKind.Point;
            }
#endif

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if ((string)codeType == CodeTypes.ClosedLine)
            {
                return CodeKind.ClosedLine;
            }
#endif

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if ((string)codeType == CodeTypes.OpenLine)
            {
                return CodeKind.OpenLine;
            }
#endif

            // A closed area in the file maps to the generic Area kind.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if ((string)codeType == CodeTypes.ClosedArea)
            {
                return CodeKind.Area;
            }
#endif

            // Any other or missing code type yields Undefined rather than an error.
            return CodeKind.Undefined;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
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
    }
}
