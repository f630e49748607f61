using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using MathNet.Numerics.LinearAlgebra.Double;
using CodeAttributeType = Alrinor.Sprout.Dom.Coding.CodeAttributeType;
using CodeKind = Alrinor.Sprout.Dom.Coding.CodeKind;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    ///     Exports a SPROUT document to the HeXML 1.8 format.
    /// </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region Writing - Codes

        /// <summary>
        /// Builds the real-valued attribute payload. A choice list takes precedence over a range:
        /// when choices exist, the range is never written, even if min and max are set.
        /// </summary>
        private static HeXml.V18.CodeAttributesTypeReal CreateCodeAttributesTypeReal(object codeAttribute)
        {
            var result = new HeXml.V18.CodeAttributesTypeReal();
            double rangeFrom, rangeTo;
            List<HeXml.V18.CodeAttributesTypeRealRealChoiceListRealList> realList = null;

            // DefaultValue is unboxed straight to double, so it must hold a boxed double; any
            // other boxed type throws InvalidCastException. A NaN default is treated as "no
            // default" and the value and its Specified flag stay unset.
            if (((ICodeAttribute)codeAttribute).DefaultValue != null)
            {
                double defaultValue = (double)((ICodeAttribute)codeAttribute).DefaultValue;
                if (!double.IsNaN(defaultValue))
                {
                    result.realDefaultValue = defaultValue;
                    result.realDefaultValueSpecified = true;
                }
            }

            // An empty choice list falls through to the range handling, while a non-empty one
            // returns early below.
            if (((ICodeAttribute)codeAttribute).Choicelist != null && ((ICodeAttribute)codeAttribute).Choicelist.Any())
            {
                // Each choice must be a boxed double, or the cast throws during ToList.
                realList = ((ICodeAttribute)codeAttribute).Choicelist.Select(v => new HeXml.V18.CodeAttributesTypeRealRealChoiceListRealList
                {
                    realListValue = (double)v,
                }).ToList();

                // The projection keeps every element, so this is always true once the outer check
                // passed.
                if (realList.Any())
                {
                    result.Item = new HeXml.V18.CodeAttributesTypeRealRealChoiceList
                    {
                        realListValue = realList.ToArray()
                    };
                }

                // Return here so that a range never overwrites the choice list in Item.
                return result;
            }

            // A range needs both bounds; with only one bound set, the result carries at most the
            // default value.
#if OTHER_DOMAIN_VERSION
            if (((ICodeAttribute)codeAttribute).MinValue == null || ((ICodeAttribute)codeAttribute).MaxValue == null)
                return result;
#endif

#if OTHER_DOMAIN_VERSION
            rangeFrom = (double)((ICodeAttribute)codeAttribute).MinValue;
            rangeTo = (double)((ICodeAttribute)codeAttribute).MaxValue;
#endif

            // If either bound is NaN, no range is written at all. There is no partial range.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(rangeFrom) && !double.IsNaN(rangeTo))
            {
                // The upper bound is marked inclusive, while only the lower bound gets its
                // Specified flag. For example, min 0 and max 10 become a range from 0 to 10 that
                // includes 10.
                result.Item = new HeXml.V18.CodeAttributesTypeRealRealRange
                {
                    realRangeFrom = rangeFrom,
                    realRangeFromSpecified = true,
                    realRangeTo = rangeTo,
                    realRangeToInclusive = true
                };
            }
#endif

            return result;
        }

        /// <summary>
        /// Builds the text attribute payload. Unlike the real variant, a choice list and a default
        /// may both be written, and there is no range.
        /// </summary>
        private static HeXml.V18.CodeAttributesTypeText CreateCodeAttributesTypeText(object codeAttribute)
        {
            var result = new HeXml.V18.CodeAttributesTypeText();
            List<HeXml.V18.CodeAttributesTypeTextTextChoiceListTextList> textList = null;
            string defaultValue = null;

            // The default is formatted with the invariant culture, so numeric defaults look the
            // same on every machine. An empty result leaves textDefaultValue unset.
            if (((ICodeAttribute)codeAttribute).DefaultValue != null)
                defaultValue = LandXmlFileExtensions.ToString(((ICodeAttribute)codeAttribute).DefaultValue, CultureInfo.InvariantCulture);

            if (!string.IsNullOrEmpty(defaultValue))
                result.textDefaultValue = defaultValue;

            if (((ICodeAttribute)codeAttribute).Choicelist != null && ((ICodeAttribute)codeAttribute).Choicelist.Any())
            {
                // Each choice must be a string or null; any other type throws
                // InvalidCastException.
                textList = ((ICodeAttribute)codeAttribute).Choicelist.Select(v => new HeXml.V18.CodeAttributesTypeTextTextChoiceListTextList
                {
                    textListValue = (string)v
                }).ToList();
            }

            if (textList != null && textList.Any())
            {
                result.Item = new HeXml.V18.CodeAttributesTypeTextTextChoiceList
                {
                    textListValue = textList.ToArray()
                };
            }

            return result;
        }

        /// <summary>
        /// Styling is only exported when Symbology is a FeatureStyle. Otherwise only the attributes
        /// are written.
        /// </summary>
        private static HeXml.V18.HexagonLandXMLCodelistCodeGroupCodeAreaCode CreateHexagonAreaCode(object code)
        {
            var result = new HeXml.V18.HexagonLandXMLCodelistCodeGroupCodeAreaCode();

            List<HeXml.V18.CodeAttributesType> codeAttributesTypes = null;

#if OTHER_DOMAIN_VERSION
            FeatureStyle featureStyle = ((ICode)code).Symbology as FeatureStyle;
            if (featureStyle != null)
            {
#if OTHER_DOMAIN_VERSION
                result.areaBorderStyle = ToHexagonLineStyle(featureStyle.StrokeStyle);
#endif
                // Truncates the stroke width toward zero, so a width of 1.9 is written as "1".
#if OTHER_DOMAIN_VERSION
                result.areaBorderWidth = ((int)featureStyle.StrokeWidth).ToString(CultureInfo.InvariantCulture);
#endif

                // An empty stroke colour and a transparent fill are omitted rather than written as
                // values.
#if OTHER_DOMAIN_VERSION
                if (!featureStyle.StrokeColor.IsEmpty())
                    result.areaBorderColor = (string)featureStyle.StrokeColor.ToDarkerShade();
#endif

#if OTHER_DOMAIN_VERSION
                if (!featureStyle.FillColor.IsTransparent())
                    result.areaColor = (string)featureStyle.FillColor.ToDarkerShade();
#endif

#if OTHER_DOMAIN_VERSION
                result.areaShadingStyle = (string)ToHexagonShadingStyle(featureStyle.FillStyle);
#endif
            }
#endif

            // Attributes that come back null (null or unnamed) are dropped. If none remain,
            // AttributeObservationMode stays null instead of becoming an empty array.
            if (((ICode)code).Attributes.Any())
            {
                codeAttributesTypes = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(c => c != null).ToList();

                if (codeAttributesTypes.Any())
                {
                    result.AttributeObservationMode = codeAttributesTypes.ToArray();
                }
            }

            return result;
        }

        /// <summary>
        /// Parse from SPROUT item into LandXml item.
        /// </summary>
        /// <param name="code">SPROUT item.</param>
        /// <returns>LandXml item.</returns>
        private static HeXml.V18.HexagonLandXMLCodelistCodeGroupCode CreateHexagonCode(object code)
        {
            // Returns null for a null code or one without a name; callers filter these out.
            HeXml.V18.HexagonLandXMLCodelistCodeGroupCode result = null;

            if (code != null && !string.IsNullOrEmpty(((ICode)code).Name))
            {
                result = new HeXml.V18.HexagonLandXMLCodelistCodeGroupCode { codeName = ((ICode)code).Name };

                if (!string.IsNullOrEmpty(((ICode)code).Description))
                    result.codeDesc = ((ICode)code).Description;

                // RawValue is cast to string, so a non-string raw value throws here.
#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty((string)((ICode)code).RawValue))
                    result.codeValue = (string)((ICode)code).RawValue;
#endif

                // The codeType is only set when the mapping yields a non-empty string.
                string codeType = (string)ToHexagonCodeType(((ICode)code).CodeKind);
                if (!string.IsNullOrEmpty(codeType))
                    result.codeType = codeType;

                // A Standard code carries its description as Item, which may be null. Kinds
                // without a case leave Item null.
                switch (((ICode)code).CodeKind)
                {
                    case CodeKind.Standard:
                        result.Item = ((ICode)code).Description;
                        break;

                    case CodeKind.Point:
                        result.Item = CreateHexagonPointCode(code);
                        break;

                    case CodeKind.Line:
                        result.Item = CreateHexagonLineCode(code);
                        break;

                    case CodeKind.Area:
                        result.Item = CreateHexagonAreaCode(code);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Parse from SPROUT item into LandXml item.
        /// </summary>
        /// <param name="codeAttribute">SPROUT item.</param>
        /// <returns>LandXml item.</returns>
        private static HeXml.V18.CodeAttributesType CreateHexagonCodeAttributesType(object codeAttribute)
        {
            // Returns null for a null attribute or one without a name, so the caller can filter it
            // out.
            HeXml.V18.CodeAttributesType codeAttributesType = null;

            if (codeAttribute != null && !string.IsNullOrEmpty(((ICodeAttribute)codeAttribute).Name))
            {
                codeAttributesType = new HeXml.V18.CodeAttributesType();
                codeAttributesType.name = ((ICodeAttribute)codeAttribute).Name;
                codeAttributesType.attributeKind = ToHexagonAttributeKind(((ICodeAttribute)codeAttribute).AttributeKind);
                codeAttributesType.attributeKindSpecified = true;
                // RegularExpression is dereferenced without a check, so it must not be null for
                // any named attribute.
#if OTHER_DOMAIN_VERSION
                codeAttributesType.valueRegion = ((ICodeAttribute)codeAttribute).RegularExpression.ToString();
#endif
                // This flag is set for every named attribute, regardless of whether a default
                // value exists.
                codeAttributesType.defaultValueSpecified = true;

                CodeAttributeType attributeType = ((ICodeAttribute)codeAttribute).AttributeType;
                // The value type is only flagged as specified for a real type. None leaves both
                // fields unset.
                if (attributeType != CodeAttributeType.None)
                {
                    codeAttributesType.valueType = ToHexagonValueType(attributeType);
                    codeAttributesType.valueTypeSpecified = true;
                }

                // Only String, Integer and Real get a typed payload; any other type leaves Item
                // null.
                switch (attributeType)
                {
                    case CodeAttributeType.String:
                        codeAttributesType.Item = CreateCodeAttributesTypeText(codeAttribute);
                        break;

                    case CodeAttributeType.Integer:
                        codeAttributesType.Item = CreateCodeAttributesTypeInteger(codeAttribute);
                        break;

                    case CodeAttributeType.Real:
                        codeAttributesType.Item = CreateCodeAttributesTypeReal(codeAttribute);
                        break;
                }
            }

            return codeAttributesType;
        }

        /// <summary>
        /// Parse from SPROUT item into LandXml item.
        /// </summary>
        /// <param name="codeGroup">SPROUT item.</param>
        /// <returns>LandXml item.</returns>
        private static HeXml.V18.HexagonLandXMLCodelistCodeGroup CreateHexagonCodeGroup(object codeGroup)
        {
            // Returns null for a null group or one without a name. The description is copied
            // as-is, even when null or empty.
            HeXml.V18.HexagonLandXMLCodelistCodeGroup result = null;

            if (codeGroup != null && !string.IsNullOrEmpty(((ICodeGroup)codeGroup).Name))
            {
                List<HeXml.V18.HexagonLandXMLCodelistCodeGroupCode> codes = null;

                result = new HeXml.V18.HexagonLandXMLCodelistCodeGroup();
                result.codeGroupName = ((ICodeGroup)codeGroup).Name;
                result.codeGroupDescription = ((ICodeGroup)codeGroup).Description;

                // Codes must not be null. Unnamed codes are dropped, and a group without surviving
                // codes keeps Code as null.
                codes = ((ICodeGroup)codeGroup).Codes.Select(CreateHexagonCode).Where(c => c != null).ToList();
                if (codes.Any())
                    result.Code = codes.ToArray();
            }

            return result;
        }
        #endregion
    }
}
