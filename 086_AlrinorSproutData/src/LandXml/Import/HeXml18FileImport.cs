using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Media;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Imports information from a hexagon landxml file into an active project.
    /// </summary>
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// The raw hexagon LandXml data to import 
        /// </summary>
        private readonly HexagonLandXML rawHexagonLandXml;

        /// <summary>
        /// The data context
        /// </summary>
        private DataContext dataContext;
        private Dictionary<ISetup, List<IMeasurement>> groupedMeasurements;
        private LevelSettings levelSettings;
        private TPSSettings tpsSettings;

        public ImportResult ImportCodeTable(ICodeTable codeTable, DataContext context)
        {
            dataContext = context;
            ImportResult importResult = new ImportResult();
#if OTHER_DOMAIN_VERSION
            importResult.AddSource(DataSource);
#endif
            this.CodeTableBuilder = new CodeTableBuilder(codeTable);

            this.ProcessCodeLists();
#if OTHER_DOMAIN_VERSION
            importResult.AddMessages(this.CodeTableBuilder.Messages);
#endif
            // When the builder reported failures, the target table is returned unchanged; only a
            // successful build is copied into it.
#if OTHER_DOMAIN_VERSION
            if (!importResult.IsSuccessful)
            {
                return importResult;
            }
#endif

            // Codes are collected in the builder first and written to the table only here, so a
            // failed import never leaves the table half filled.
#if OTHER_DOMAIN_VERSION
            this.CodeTableBuilder.CopyTo(codeTable);
#endif

            return importResult;
        }

        /// <summary>
        /// Creates the default code object.
        /// </summary>
        /// <param name="hexagonCode">The hexagon code to create object from.</param>
        /// <returns>Returns the created code object, or null if the hexagon code is null or has no name.</returns>
        private static ICode CreateCode(object hexagonCode)
        {
            var code = (Code)null;
            HexagonLandXMLCodelistCodeGroupCodePointCode hexagonPointCode = null;
            HexagonLandXMLCodelistCodeGroupCodeLineCode hexagonLineCode = null;
            HexagonLandXMLCodelistCodeGroupCodeAreaCode hexagonAreaCode = null;
            HexagonLandXMLCodelistCodeGroupCodeFreeCode hexagonFreeCode = null;

            // Codes without a name are skipped by returning null; callers must drop null results.
            if (hexagonCode == null
                || string.IsNullOrWhiteSpace(((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).codeName))
            {
                return null;
            }

            var hexagonGroupCode = (HexagonLandXMLCodelistCodeGroupCode)hexagonCode;

            // A blank identifier or quick code becomes an empty string, so Identifier and
            // Description are never null.
#if OTHER_DOMAIN_VERSION
            code = new Code(hexagonGroupCode.codeName, hexagonGroupCode.codeType) { Identifier = (!string.IsNullOrWhiteSpace(hexagonGroupCode.codeID) ? hexagonGroupCode.codeID : string.Empty) };              
#endif
            code.Description = (string.IsNullOrWhiteSpace(hexagonGroupCode.quickCodeValue) 
                                ? string.Empty 
                                : hexagonGroupCode.quickCodeValue);

            var codeValue = hexagonGroupCode.Item;

            // A code with no point, line, area or free item is still returned, with name,
            // identifier and description only.
            if (codeValue == null)
            {
                return code;
            }

            // The item is tested against each kind in turn; it matches at most one, so at most one
            // of the branches runs.
            hexagonPointCode = codeValue as HexagonLandXMLCodelistCodeGroupCodePointCode;

            if (hexagonPointCode != null)
            {
                ProcessPointCodes(code, hexagonPointCode);
            }

            hexagonLineCode = codeValue as HexagonLandXMLCodelistCodeGroupCodeLineCode;

            if (hexagonLineCode != null)
            {
                ProcessLineCodes(code, hexagonLineCode);
            }

            hexagonAreaCode = codeValue as HexagonLandXMLCodelistCodeGroupCodeAreaCode;

            if (hexagonAreaCode != null)
            {
                ProcessAreaCodes(code, hexagonAreaCode);
            }

            hexagonFreeCode = codeValue as HexagonLandXMLCodelistCodeGroupCodeFreeCode;
            if (hexagonFreeCode != null)
            {
                code.Style = HeXml18FileImport.CreateFeatureStyle(hexagonFreeCode);
            }

            return code;
        }

        /// <summary>
        /// Creates the code attribute.
        /// </summary>
        /// <param name="hexagonCodeAttribute">The hexagon code attribute.</param>
        /// <returns>Return the created code attribute, or null if the hexagon code attribute is null or has no name.</returns>
        private static ICodeAttribute CreateCodeAttribute(object hexagonCodeAttribute)
        {
            CodeAttributesTypeText hexagonCodeAttributeText = null;
            CodeAttributesTypeReal hexagonCodeAttributeReal = null;
            CodeAttributesTypeInteger hexagonCodeAttributeInteger = null;
            CodeAttribute attribute = null;

            // Attributes without a name yield null, which the area processing skips.
            if (hexagonCodeAttribute == null
                || string.IsNullOrWhiteSpace(((CodeAttributesType)hexagonCodeAttribute).attributeName))
            {
                return null;
            }

            attribute = new CodeAttribute(((CodeAttributesType)hexagonCodeAttribute).attributeName);
            // IsRequired is copied only when the required flag is specified; otherwise it keeps the
            // CodeAttribute default.
#if OTHER_DOMAIN_VERSION
            if (((CodeAttributesType)hexagonCodeAttribute).attributeValueRequiredSpecified)
            {
                attribute.IsRequired = ((CodeAttributesType)hexagonCodeAttribute).attributeValueRequired;
            }
#endif

            if (((CodeAttributesType)hexagonCodeAttribute).valueTypeSpecified)
            {
#if OTHER_DOMAIN_VERSION
                attribute.ValueType = ((CodeAttributesType)hexagonCodeAttribute).valueType;
#endif
            }
            if (((CodeAttributesType)hexagonCodeAttribute).valueRegionSpecified)
            {
#if OTHER_DOMAIN_VERSION
                attribute.ValueRange = ((CodeAttributesType)hexagonCodeAttribute).valueRegion;
#endif
            }

            // Only one of the text, real and integer checks can match the single Item, so each
            // attribute receives one kind of value settings.
            hexagonCodeAttributeText = ((CodeAttributesType)hexagonCodeAttribute).Item as CodeAttributesTypeText;
            if (hexagonCodeAttributeText != null)
            {
                WriteTextValues(attribute, hexagonCodeAttributeText);
            }

            hexagonCodeAttributeReal = ((CodeAttributesType)hexagonCodeAttribute).Item as CodeAttributesTypeReal;
            if (hexagonCodeAttributeReal != null)
            {
                WriteRealValues(attribute, hexagonCodeAttributeReal);
            }

            hexagonCodeAttributeInteger = ((CodeAttributesType)hexagonCodeAttribute).Item as CodeAttributesTypeInteger;
            if (hexagonCodeAttributeInteger != null)
            {
                ProcessCodeAttribute(attribute, hexagonCodeAttributeInteger);
            }

            return attribute;
        }

        /// <summary>
        /// Creates the feature style.
        /// </summary>
        /// <returns>Returns the created feature style, or null if no style value was set.</returns>
        private static FeatureStyle CreateFeatureStyle(object hexagonLineworkAreaCommon)
        {
            int width, borderWidth;
            Color onStrokeColor, borderColor, fillColor;

            var styleVal = new Lazy<FeatureStyle>(() =>
            {
                return new FeatureStyle();
            });

            // Widths use int.TryParse with the current culture; text that does not parse leaves
            // StrokeWidth unset rather than failing the import.
            if (!string.IsNullOrWhiteSpace(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineWidth)
                && int.TryParse(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineWidth, out width))
            {
#if OTHER_DOMAIN_VERSION
                styleVal.Value.StrokeWidth = width;               
#endif
            }
            // Only null and empty are skipped here, not whitespace; a whitespace-only colour
            // reaches TryParseColor and is dropped only if parsing fails.
            if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineColor)
                && Conversion.TryParseColor(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineColor, out onStrokeColor))
            {
                styleVal.Value.StrokeColor = onStrokeColor;               
            }
            // Border width is applied after line width, so when a record carries both, the area
            // border width overwrites the line width in the single StrokeWidth field.
            if (!string.IsNullOrWhiteSpace(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderWidth)
                && int.TryParse(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderWidth, out borderWidth))
            {
#if OTHER_DOMAIN_VERSION
                styleVal.Value.StrokeWidth = borderWidth;               
#endif
            }
            // As with width, a parsed border colour replaces any line colour already set on
            // StrokeColor.
            if (!string.IsNullOrWhiteSpace(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderColor)
                && Conversion.TryParseColor(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderColor, out borderColor))
            {
                styleVal.Value.StrokeColor = borderColor;              
            }
            // Unlike widths and colours, the stroke style is handed to ParseStrokeStyle without a
            // try-parse, so any non-blank text creates the style.
            if (!string.IsNullOrWhiteSpace(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineStyle))
            {
#if OTHER_DOMAIN_VERSION
                styleVal.Value.StrokeStyle = Conversion.ParseStrokeStyle(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineStyle);                
#endif
            }
            // A non-blank border style replaces the line style set just above; both share
            // StrokeStyle.
            if (!string.IsNullOrWhiteSpace(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderStyle))
            {
#if OTHER_DOMAIN_VERSION
                styleVal.Value.StrokeStyle = Conversion.ParseStrokeStyle(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderStyle);                
#endif
            }
            if (!string.IsNullOrEmpty(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaFillColor)
                && Conversion.TryParseColor(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaFillColor, out fillColor))
            {
#if OTHER_DOMAIN_VERSION
                styleVal.Value.FillColor = fillColor;
#endif
            }
            if (!string.IsNullOrWhiteSpace(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaShadingStyle))
            {
#if OTHER_DOMAIN_VERSION
                styleVal.Value.ShadingStyle = Conversion.ParseShadingStyle(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaShadingStyle);               
#endif
            }

            // The Lazy only creates a style when at least one field parsed, so a code with no
            // usable style values gets null and keeps whatever style it had.
            return styleVal.IsValueCreated ? styleVal.Value : null;
        }

        /// <summary>
        /// Adds the area code style and code attributes to the code.
        /// </summary>
        /// <param name="code">The code to add code attributes to.</param>
        /// <param name="hexagonAreaCode">The hexagon area code.</param>
        private static void ProcessAreaCodes(object code, object hexagonAreaCode)
        {
            FeatureStyle style;
            CodeAttributesType[] attributes;
            ICodeAttribute attribute;

            // The area style comes from TheFeatureStyle on the area code; when it is null the
            // code's existing style is left as is.
#if OTHER_DOMAIN_VERSION
            style = (hexagonAreaCode as HexagonLandXMLCodelistCodeGroupCodeAreaCode)?.TheFeatureStyle;
            if (style != null)
            {
                ((ICode)code).Style = style;
            }
#endif

            attributes = ((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonAreaCode).CodeAttributes;
            if (attributes == null)
            {
                return;
            }

            // Unnamed attributes are filtered out, so the attribute list can be shorter than the
            // source array.
            for (int i = 0; i < attributes.Length; i++)
            {
                attribute = CreateCodeAttribute(attributes[i]);
                if (attribute != null)
                {
                    ((ICode)code).Attributes.Add(attribute);
                }
            }
        }

        /// <summary>
        /// Processes the integer code attribute.
        /// </summary>
        /// <param name="codeAttribute">The code attribute.</param>
        /// <param name="hexagonCodeAttribute">The hexagon integer code attribute.</param>
        private static void ProcessCodeAttribute(object codeAttribute, object hexagonCodeAttribute)
        {
            CodeAttributesTypeInteger codeAttributeTypeInteger = null;
            CodeAttributesTypeIntegerIntegerChoiceList integerChoiceList = null;
            CodeAttributesTypeIntegerIntegerRange integerRange = null;
            int integerDefaultValue;
            int parsedInteger;
            int defaultValue;
            int tempInteger;
            CodeAttributesTypeIntegerIntegerChoiceListIntegerList[] intList;

            codeAttributeTypeInteger = (CodeAttributesTypeInteger)hexagonCodeAttribute;
            // The default value is parsed with the invariant culture so that files read the same
            // on every machine; an unparsable default is ignored.
            if (codeAttributeTypeInteger.integerDefaultValue != null
                && int.TryParse(codeAttributeTypeInteger.integerDefaultValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out integerDefaultValue))
            {
#if OTHER_DOMAIN_VERSION
                ((ICodeAttribute)codeAttribute).DefaultIntegerValue = integerDefaultValue;
#endif
            }

            integerChoiceList = codeAttributeTypeInteger.Item as CodeAttributesTypeIntegerIntegerChoiceList;
            intList = integerChoiceList?.integerList;

            // A choice list takes precedence over a range, since the range is only looked at when
            // no choice list is present.
            if (intList != null)
            {
                ((ICodeAttribute)codeAttribute).Choicelist = new List<object>();
                for (int i = 0; i < intList.Length; i++)
                {
                    // Entries that are not invariant integers are silently dropped, so "1", "x",
                    // "3" gives the list [1, 3]; an all-invalid list leaves an empty choice list.
                    if (int.TryParse(intList[i].value, NumberStyles.Integer, CultureInfo.InvariantCulture, out tempInteger))
                    {
                        ((List<object>)((ICodeAttribute)codeAttribute).Choicelist).Add(tempInteger);
                    }
                }
            }
            else
            {
                integerRange = codeAttributeTypeInteger.Item as CodeAttributesTypeIntegerIntegerRange;
                if (integerRange != null)
                {
                    // Min and max are set together only when both bounds parse; one bad bound
                    // leaves the range entirely unset. For from "0" and to "10", MinInt is 0 and
                    // MaxInt is 10; the order of the bounds is not checked.
                    if (int.TryParse(integerRange.integerRangeFrom, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedInteger)
                        && int.TryParse(integerRange.integerRangeTo, NumberStyles.Integer, CultureInfo.InvariantCulture, out defaultValue))
                    {
#if OTHER_DOMAIN_VERSION
                        ((ICodeAttribute)codeAttribute).MinInt = parsedInteger;
                        ((ICodeAttribute)codeAttribute).MaxInt = defaultValue;
#endif
                    }
                }
            }
        }
    }
}
