using AutoMapper;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Feature = Alrinor.Sprout.Dom.Features.Feature;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        private readonly HexagonLandXML rawHexagonLandXml;
        private DataContext dataContext;
        private Dictionary<Dom.ISetup, List<Dom.IMeasurement>> groupedMeasurements;
        private LevelSettings levelSettings;
        private TPSSettings tpsSettings;

        /// <summary>
        /// Builds the table in a separate builder and merges into codeTable only when the import
        /// succeeded, so a failed import leaves the existing table unchanged.
        /// </summary>
        public ImportResult ImportCodeTable(ICodeTable codeTable, DataContext context)
        {
            dataContext = context;
            var importResult = new ImportResult() { DataSource = this.DataSource };
            CodeTableBuilder = new CodeTableBuilder(codeTable);
            // Must run before InitializeImportResult, because the result is built from the
            // messages the builder collected while processing.
            ProcessCodeLists();
#if OTHER_DOMAIN_VERSION // CodeTableBuilder.Messages
            InitializeImportResult(importResult, CodeTableBuilder.Messages);
#endif
#if OTHER_DOMAIN_VERSION // ImportResult.IsSuccessful
            if (importResult.IsSuccessful)
            {
#if OTHER_DOMAIN_VERSION // CodeTableBuilder.Merge
                CodeTableBuilder.Merge(codeTable);
#endif
            }
#endif

            return importResult;
        }

#if OTHER_DOMAIN_VERSION // CreateCode inner guard left no return
        private static ICode CreateCode(object hexagonCode)
        {
            var hexagonCodeGroupCode = hexagonCode as HexagonLandXMLCodelistCodeGroupCode;

            // Returns null when the object is not a code group code or has no usable name; callers
            // filter these nulls out, so such entries are skipped rather than failing the import.
            if (hexagonCode == null || string.IsNullOrWhiteSpace(hexagonCodeGroupCode?.codeName))
            {
                return null;
            }

            // The initializer sets Description from DescriptionFlag, but the next statement always
            // overwrites it with codeDescription or an empty string, so Description never keeps
            // DescriptionFlag.
#if OTHER_DOMAIN_VERSION // GetFeatureType missing
            var code = new Dom.Coding.Code(hexagonCodeGroupCode.codeName, GetFeatureType(hexagonCodeGroupCode.codeType)) { Description = !string.IsNullOrEmpty(hexagonCodeGroupCode.DescriptionFlag) ? hexagonCodeGroupCode.DescriptionFlag : string.Empty };
#endif
#if OTHER_DOMAIN_VERSION // code guarded above
            code.Description = string.IsNullOrWhiteSpace(hexagonCodeGroupCode.codeDescription) ? string.Empty : hexagonCodeGroupCode.codeDescription;
#endif

            var hexagonCodeItem = hexagonCodeGroupCode.Item;
            // A code without a type-specific item keeps only its name, feature type and
            // description, with no default coding style or attributes.
            if (hexagonCodeItem == null)
            {
#if OTHER_DOMAIN_VERSION // code guarded above
                return code;
#endif
            }

            var hexagonCodeGroupPointCode = hexagonCodeItem as HexagonLandXMLCodelistCodeGroupCodePointCode;
            var hexagonCodeGroupLineCode = hexagonCodeItem as HexagonLandXMLCodelistCodeGroupCodeLineCode;
            var hexagonCodeGroupAreaCode = hexagonCodeItem as HexagonLandXMLCodelistCodeGroupCodeAreaCode;
            var hexagonCodeGroupFreeCode = hexagonCodeItem as HexagonLandXMLCodelistCodeGroupCodeFreeCode;

            // Only the first matching item kind is applied; point, line and free codes take a
            // default coding style, while area codes also get attributes from their value ranges.
            if (hexagonCodeGroupPointCode != null)
            {
#if OTHER_DOMAIN_VERSION // Code.SetDefaultCodingStyle
                code.SetDefaultCodingStyle(hexagonCodeGroupPointCode);
#endif
            }
            else if (hexagonCodeGroupLineCode != null)
            {
#if OTHER_DOMAIN_VERSION // Code.SetDefaultCodingStyle
                code.SetDefaultCodingStyle(hexagonCodeGroupLineCode);
#endif
            }
            else if (hexagonCodeGroupAreaCode != null)
            {
#if OTHER_DOMAIN_VERSION // code guarded above
                ProcessAreaCodes(code, hexagonCodeGroupAreaCode);
#endif
            }
            else if (hexagonCodeGroupFreeCode != null)
            {
#if OTHER_DOMAIN_VERSION // Code.SetDefaultCodingStyle
                code.SetDefaultCodingStyle(hexagonCodeGroupFreeCode);
#endif
            }
#if OTHER_DOMAIN_VERSION // code guarded above
            return code;
#endif
        }
#endif

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "The complexity of this method is minimal")]
        private static ICodeAttribute CreateCodeAttribute(object hexagonCodeAttribute)
        {
            CodeAttribute codeAttribute;
            // Any non-null input is cast to CodeAttributesType, so an object of another type
            // throws InvalidCastException here instead of being skipped.
            if (null != hexagonCodeAttribute && !string.IsNullOrWhiteSpace(((CodeAttributesType)hexagonCodeAttribute).attributeName))
            {
                codeAttribute = new CodeAttribute(((CodeAttributesType)hexagonCodeAttribute).attributeName);
                if (IsAttributeType(hexagonCodeAttribute))
                {
                    codeAttribute.AttributeKind = ToAttributeKind(((CodeAttributesType)hexagonCodeAttribute).attributeType);
                }
            }
            else
            {
                // Attributes without a name are dropped; ProcessAreaCodes skips the null and
                // continues with the next value range.
                return null;
            }

            if (IsAttributeRule(hexagonCodeAttribute))
            {
#if OTHER_DOMAIN_VERSION // CodeAttribute.AttributeRule
                codeAttribute.AttributeRule = ToAttributeRule(((CodeAttributesType)hexagonCodeAttribute).attributeRule);
#endif
            }

            if (IsValueRange(hexagonCodeAttribute))
            {
                codeAttribute.ValueRegion = ToValueRegion(((CodeAttributesType)hexagonCodeAttribute).valueRegion);
            }

            // Item is tested against text, real and integer in turn; it can match at most one of
            // them, so at most one ProcessCodeAttribute overload runs.
            var textHexagonCodeAttribute = ((CodeAttributesType)hexagonCodeAttribute).Item as CodeAttributesTypeText;
            if (textHexagonCodeAttribute != null)
            {
                ProcessCodeAttribute(codeAttribute, textHexagonCodeAttribute);
            }

            var realHexagonCodeAttribute = ((CodeAttributesType)hexagonCodeAttribute).Item as CodeAttributesTypeReal;
            if (realHexagonCodeAttribute != null)
            {
                ProcessCodeAttribute(codeAttribute, realHexagonCodeAttribute);
            }

            var intHexagonCodeAttribute = ((CodeAttributesType)hexagonCodeAttribute).Item as CodeAttributesTypeInteger;
            if (intHexagonCodeAttribute != null)
            {
                ProcessCodeAttribute(codeAttribute, intHexagonCodeAttribute);
            }

            return codeAttribute;
        }

        private static CodeGroup CreateCodeGroup(object hexagonCodeGroup)
        {
            var hexagonCodeGroupCode = hexagonCodeGroup as HexagonLandXMLCodelistCodeGroup;
            if (hexagonCodeGroupCode == null || string.IsNullOrWhiteSpace(hexagonCodeGroupCode.codeGroupName))
            {
                return null;
            }

            var codeGroup = new CodeGroup(hexagonCodeGroupCode.codeGroupName) { Description = hexagonCodeGroupCode.codeGroupDescription };

            // This check comes after the group object is built, so a named group with no codes
            // element yields null and is dropped entirely rather than kept empty.
            if (hexagonCodeGroupCode.codes == null)
            {
                return null;
            }

            // Codes that CreateCode rejects are filtered out, so a group can still end up with an
            // empty Codes collection when every entry was invalid.
#if OTHER_DOMAIN_VERSION // CS0123 No overload for 'HeXml19FileImport.CreateCode(object)' matches delegat
            var hexagonCodeGroupCodes = hexagonCodeGroupCode.codes.Select(CreateCode).Where(eachCode => eachCode != null);
#endif
#if OTHER_DOMAIN_VERSION // hexagonCodeGroupCodes guarded above
            foreach (var eachCode in hexagonCodeGroupCodes)
            {
                codeGroup.Codes.Add(eachCode);
            }
#endif

            return codeGroup;
        }

        private static FeatureStyle CreateFeatureStyle(object hexagonLineworkAreaCommon)
        {
            // The style is created lazily so that it exists only when at least one property
            // parsed; IsValueCreated then decides between returning a style and returning null.
            Lazy<FeatureStyle> featureStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());

            // Values that are empty or fail to parse are skipped without a message, leaving that
            // style property at its default.
            if (!string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaShadingTransparency) && int.TryParse(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaShadingTransparency, out int shadingTransparency))
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.Opacity
                featureStyle.Value.Opacity = shadingTransparency;
#endif
            }

            if (!string.IsNullOrEmpty((((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaFillName)) && int.TryParse(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaFillName, out int areaFill))
            {
                // Both areaShadingTransparency and areaFillName are written to Opacity, so when
                // both parse as integers the areaFillName value wins; for example "40" and "70"
                // give an opacity of 70.
#if OTHER_DOMAIN_VERSION // FeatureStyle.Opacity
                featureStyle.Value.Opacity = areaFill;
#endif
            }

            if (!string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).lineColor) && Conversion.TryParseColor(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).lineColor, out Color lineColor))
            {
                featureStyle.Value.StrokeColor = lineColor;
            }

            if (!string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaShadingColor) && Conversion.TryParseColor(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaShadingColor, out Color areaShadingColor))
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.FillColor
                featureStyle.Value.FillColor = areaShadingColor;
#endif
            }

            if (!string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaBorderWidth) && int.TryParse(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaBorderWidth, out int areaBorderWidth))
            {
                featureStyle.Value.StrokeThickness = areaBorderWidth;
            }

            // Enum.TryParse is case-sensitive here and also accepts numeric strings, so "3" parses
            // even when no LineStyle member has that value.
#if OTHER_DOMAIN_VERSION // CS0453 The type 'LineStyle' must be a non-nullable value type in order to use
            if (!string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaBorderStyle) && Enum.TryParse(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaBorderStyle, out LineStyle lineStyle))
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeStyle
                featureStyle.Value.StrokeStyle = lineStyle;
#endif
            }
#endif

            // areaBorderStyle and areaFillBorderStyle both set StrokeStyle; when both parse,
            // areaFillBorderStyle overrides the border style because it is applied last.
#if OTHER_DOMAIN_VERSION // CS0453 The type 'LineStyle' must be a non-nullable value type in order to use
            if (!string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaFillBorderStyle) && Enum.TryParse(((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonLineworkAreaCommon).areaFillBorderStyle, out LineStyle strokeStyle))
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeStyle
                featureStyle.Value.StrokeStyle = strokeStyle;
#endif
            }
#endif

            if (featureStyle.IsValueCreated)
            {
                return featureStyle.Value;
            }

            return null;
        }

        /// <summary>
        /// Parameters are typed object, but code must be a Dom.Coding.Code and hexagonAreaCode an
        /// area code, or the casts throw.
        /// </summary>
        private static void ProcessAreaCodes(object code, object hexagonAreaCode)
        {
            if (((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonAreaCode).valueRanges != null)
            {
                var hexagonAreaCodeValueRanges = ((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonAreaCode).valueRanges;
                var i = 0;
                // Each value range becomes its own code attribute, in file order; ranges that do
                // not produce an attribute are skipped.
                while (i < hexagonAreaCodeValueRanges.Length)
                {
                    var codeAttributes = (ICodeAttribute)CreateCodeAttribute(hexagonAreaCodeValueRanges[i]);
                    if (codeAttributes == null)
                    {
                        i++;
                        continue;
                    }

                    ((ICode)code).Attributes.Add(codeAttributes);
                    i++;
                }
            }

            var style = CreateFeatureStyle(hexagonAreaCode);
            if (style == null)
            {
                // When no style property parsed, the code keeps whatever DefaultCodingStyle it
                // already had instead of being set to null.
                return;
            }

#if OTHER_DOMAIN_VERSION // Code.DefaultCodingStyle
            ((Dom.Coding.Code)code).DefaultCodingStyle = style;
#endif
        }
    }
}
