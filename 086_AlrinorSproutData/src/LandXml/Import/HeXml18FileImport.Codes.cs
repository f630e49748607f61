/*
 * Copies code-list data from deserialized HeXML 1.8 schema objects onto code and code-attribute
 * objects. Most parameters are typed as object and cast inside, so a caller must pass the matching
 * schema type or the cast throws InvalidCastException. The point, line and free-code methods can
 * set a style or linework on the code first, then turn each nested entry into an attribute through
 * CreateCodeAttribute. The two value writers fill in a default and then either a choice list or a
 * range. The To* methods translate schema enums and strings into the domain enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        #region Private methods

        private static void WriteRealValues(object codeAttribute, object codeAttributeTypeReal)
        {
            var realType = (Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeReal)codeAttributeTypeReal;
            // The Specified flag marks whether the optional default was present in the XML, so an
            // absent default is not written as 0.
            if (realType.realDefaultSpecified)
            {
                WriteDefaultValue(codeAttribute, realType.realDefault);
            }

            // Item holds either a choice list or a range, and the choice list takes priority: when
            // one is found the method returns before any range is read.
            var choicelist = realType.Item as CodeAttributesTypeRealRealChoiceList;
            var values = choicelist != null ? choicelist.realList : null;
            if (values != null)
            {
                ((ICodeAttribute)codeAttribute).Choicelist = new List<object>();
                foreach (var value in values.Where(item => item is CodeAttributesTypeRealRealChoiceListRealList))
                {
                    ((List<object>)((ICodeAttribute)codeAttribute).Choicelist).Add(value.realListValue);
                }
                return;
            }

            var range = realType.Item as CodeAttributesTypeRealRealRange;
            if (range == null) return;

            // Each bound is written on its own, so a range with only a from value sets a minimum
            // and leaves the maximum untouched.
            if (range.realRangeFromSpecified)
            {
                WriteMinimumValue(codeAttribute, range.realRangeFrom);
            }
            if (!range.realRangeToSpecified) return;
            WriteMaximumValue(codeAttribute, range.realRangeTo);
        }

        private static void WriteTextValues(object codeAttribute, object codeAttributeTypeText)
        {
            var textType = (Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeText)codeAttributeTypeText;
            // Text has no Specified flag, so an empty default is treated the same as a missing one
            // and is not written.
            if (!string.IsNullOrEmpty(textType.textDefault))
            {
                WriteDefaultValue(codeAttribute, textType.textDefault);
            }

            // Text attributes only read a choice list here, and any other Item type ends the
            // method after the default.
            var choicelist = textType.Item as CodeAttributesTypeTextTextChoiceList;
            if (choicelist == null) return;

            var values = choicelist.textList;
            if (values == null) return;

            ((ICodeAttribute)codeAttribute).Choicelist = new List<object>();
            foreach (var value in values)
            {
                ((List<object>)((ICodeAttribute)codeAttribute).Choicelist).Add(value.textListValue);
            }
        }

        private static void ProcessFreeCodes(object code, object hexagonFreeCode)
        {
            // A missing freeCode array adds nothing and is not an error.
            var freeCodes = ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeFreeCodes)hexagonFreeCode).freeCode;
            if (freeCodes == null) return;

            for (int i = 0; i < freeCodes.Length; i++)
            {
                // Entries that CreateCodeAttribute does not turn into an ICodeAttribute are
                // skipped, so the code can gain fewer attributes than the array holds.
                var freeCode = CreateCodeAttribute(freeCodes[i]) as ICodeAttribute;
                if (freeCode == null) continue;

                ((ICode)code).Attributes.Add(freeCode);
            }
        }

        private static void ProcessLineCodes(object code, object hexagonLineCode)
        {
            // The style is built from the whole line-code object and is applied only when one
            // could be created.
            var featureStyle = CreateFeatureStyle(hexagonLineCode);
            if (featureStyle != null)
            {
                WriteFeatureStyle(code, featureStyle);
            }

            var lineCodes = ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodeLineCode2D)hexagonLineCode).lineCode;
            if (lineCodes == null) return;

            for (int i = 0; i < lineCodes.Length; i++)
            {
                var lineCode = CreateCodeAttribute(lineCodes[i]) as ICodeAttribute;
                if (lineCode == null) continue;

                ((ICode)code).Attributes.Add(lineCode);
            }
        }

        private static void ProcessPointCodes(object code, object hexagonPointCode)
        {
            // This relies on AutoMapper's static Mapper already having a map from the point-code
            // type to FeatureStyle; otherwise the call throws.
            var featureStyle = Mapper.Map<Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCodePointCode, FeatureStyle>((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode);
            if (featureStyle != null)
            {
                ((ICode)code).Style = featureStyle;
            }

            var codeLinework = ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).codeLinework;
            // An empty or null linework leaves the code's StringableCode as it was. Because the
            // value is a string, this resolves to the object overload, which compares it with
            // XmlConstants.
            if (!string.IsNullOrEmpty(codeLinework))
            {
                ((ICode)code).StringableCode = ToStringableCode(codeLinework);
            }

            var pointCodes = ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCodePointCode)hexagonPointCode).code;
            if (pointCodes == null) return;

            for (int i = 0; i < pointCodes.Length; i++)
            {
                var pointCode = CreateCodeAttribute(pointCodes[i]) as ICodeAttribute;
                if (pointCode == null) continue;

                ((ICode)code).Attributes.Add(pointCode);
            }
        }

        private static CodeAttributeKind ToAttributeKind(AttributeTypes hexagonAttributeType)
        {
            // Only the three known attribute types are accepted, and any other value throws
            // instead of falling back to a default.
            switch (hexagonAttributeType)
            {
                case AttributeTypes.Normal:
                    return CodeAttributeKind.Normal;
                case AttributeTypes.Mandatory:
                    return CodeAttributeKind.Mandatory;
                case AttributeTypes.Fixed:
                    return CodeAttributeKind.Fixed;
                default:
                    throw new ArgumentOutOfRangeException("hexagonAttributeType");
            }
        }

        private static CodeAttributeType ToAttributeType(CodeAttributesTypeValueType hexagonValueType)
        {
            // Unlike ToAttributeKind, an unknown value type does not throw but maps to tVoid.
            switch (hexagonValueType)
            {
                case CodeAttributesTypeValueType.Text:
                    return CodeAttributeType.tText;
                case CodeAttributesTypeValueType.Real:
                    return CodeAttributeType.tReal;
                case CodeAttributesTypeValueType.Integer:
                    return CodeAttributeType.tInt;
                default:
                    return CodeAttributeType.tVoid;
            }
        }

        /// <summary>
        /// The value is compared as a string, so a non-string argument throws on the cast, while
        /// null or an unmatched string gives CodeKind.None.
        /// </summary>
        private static CodeKind ToCodeKind(object codeType)
        {
            if ((string)codeType == XmlConstants.CodeValueText)
            {
                return CodeKind.Text;
            }
            if ((string)codeType == XmlConstants.CodeValueRealValue)
            {
                return CodeKind.real;
            }
            // Both the int-value and the integer constants lead to CodeKind.integer.
            if ((string)codeType == XmlConstants.CodeValueIntValue)
            {
                return CodeKind.integer;
            }
            if ((string)codeType == XmlConstants.CodeValueInteger)
            {
                return CodeKind.integer;
            }
            if ((string)codeType == XmlConstants.CodeValueBool)
            {
                return CodeKind.boolean;
            }

            return CodeKind.None;
        }

        private static StringableCode ToStringableCode(Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeLineworkType codeLinework)
        {
            // This overload takes the schema enum and throws on any member other than the three
            // listed.
            switch (codeLinework)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeLineworkType.none:
                    return StringableCode.None;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeLineworkType.openline:
                    return StringableCode.OpenLine;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeLineworkType.openarea:
                    return StringableCode.OpenArea;
                default:
                    throw new ArgumentOutOfRangeException("codeLinework", codeLinework, null);
            }
        }

        /// <summary>
        /// This overload takes raw text. An unmatched or null string returns None rather than
        /// throwing, which is the opposite of the enum overload.
        /// </summary>
        private static StringableCode ToStringableCode(object codeLinework)
        {
            if ((string)codeLinework == XmlConstants.CodeLineOpen)
            {
                return StringableCode.OpenLine;
            }

            if ((string)codeLinework == XmlConstants.CodeAreaOpen)
            {
                return StringableCode.OpenArea;
            }

            return StringableCode.None;
        }

        /// <summary>
        /// Any region other than Range or ChoiceList becomes Unspecified.
        /// </summary>
        private static CodeAttributeRegion ToValueRegion(CodeAttributesTypeValueRegion hexagonValueRegion)
        {
            if (hexagonValueRegion == CodeAttributesTypeValueRegion.Range)
            {
                return CodeAttributeRegion.Range;
            }
            else if (hexagonValueRegion == CodeAttributesTypeValueRegion.ChoiceList)
            {
                return CodeAttributeRegion.Choicelist;
            }

            return CodeAttributeRegion.Unspecified;
        }

        #endregion
    }
}
