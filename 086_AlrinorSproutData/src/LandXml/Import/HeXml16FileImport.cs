using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Concrete implementation of the LandXML format import class for the Hexagon version.
    /// </summary>
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        #region Fields

        private TPSSettings tpsSettings;

        private readonly HexagonLandXML rawHexagonLandXml;

        private Dictionary<ISetup, List<IMeasurement>> groupedMeasurements;

        #endregion

        #region Public API

        /// <summary>
        /// Imports the code table.
        /// </summary>
        /// <param name="codeTable">The code table.</param>
        /// <param name="context">The data context.</param>
        /// <returns>Result of import operation.</returns>
        public ImportResult ImportCodeTable(ICodeTable codeTable, DataContext context)
        {
            ImportResult result = new ImportResult
            {
                DataSource = this.DataSource
            };

            // The builder wraps the target table and is what Restore rolls back from, so it has to
            // exist before any code list is processed.
            this.CodeTableBuilder = new CodeTableBuilder(codeTable);

            this.ProcessCodeLists();
            // Validation runs only after every code list has been processed, so its reports cover
            // the whole import rather than single groups.
#if OTHER_DOMAIN_VERSION
            this.ValidateReports(result, this.CodeTableBuilder.Validate());
#endif

#if OTHER_DOMAIN_VERSION
            if (result.HasErrors)
            {
                // A failed validation puts the code table back into its earlier state, so a partly
                // imported code list never stays in the table; the result still carries the
                // errors.
                this.CodeTableBuilder.Restore(codeTable);
            }
#endif

            return result;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds one code from a code list entry, or returns null when the entry is null or has no
        /// name. Nameless entries are dropped by CreateCodeGroup instead of being added with an
        /// empty name.
        /// </summary>
#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        private static ICode CreateCode(object hexagonCode)
        {
            if (hexagonCode == null)
            {
                return null;
            }

            string codeName =
                ((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeName;

            if (string.IsNullOrEmpty(codeName))
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Code code = new Code(((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeValue, ((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeName)
            {
                // Missing description and comment become empty strings, never null, so later
                // consumers need no null checks for them.
                Description = string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeDesc ) ? string.Empty : ((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).codeDesc,
#if OTHER_DOMAIN_VERSION
                Comment = !string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).codeComment) ? ((HexagonLandXMLCodelistCodeGroupCode)hexagonCode).codeComment : string.Empty
#endif
            };
#endif

            // The entry holds one kind of code payload. Only the first matching kind is processed;
            // any other payload leaves a code with name, value and texts only.
            object value = ((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).Item;

            HexagonLandXMLCodelistCodeGroupCodePointCode pointCode = 
                value as HexagonLandXMLCodelistCodeGroupCodePointCode;

            if (pointCode != null)
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                ProcessPointCodes(code, pointCode);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                return code;
#endif
            }

            HexagonLandXMLCodelistCodeGroupCodeLineCode lineCode = 
                value as HexagonLandXMLCodelistCodeGroupCodeLineCode;

            if (lineCode != null)
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                ProcessLineCodes(code, lineCode);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                return code;
#endif
            }

            HexagonLandXMLCodelistCodeGroupCodeFreeCode freeCode = 
                value as HexagonLandXMLCodelistCodeGroupCodeFreeCode;

            if (freeCode != null)
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                ProcessFreeCodes(code, freeCode);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                return code;
#endif
            }

            HexagonLandXMLCodelistCodeGroupCodeAreaCode areaCode = 
                value as HexagonLandXMLCodelistCodeGroupCodeAreaCode;

            if (areaCode != null)
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                ProcessAreaCodes(code, areaCode);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                return code;
#endif
            }

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            return code;
#endif
        }
#endif

        /// <summary>
        /// Builds a code attribute from its source definition, or returns null when the source is
        /// null or has no attribute name.
        /// </summary>
        private static ICodeAttribute CreateCodeAttribute(object hexagonCodeAttribute)
        {
            if (hexagonCodeAttribute == null)
            {
                return null;
            }

            string attributeName = ((CodeAttributesType) hexagonCodeAttribute).attributeName;

            if (string.IsNullOrEmpty(attributeName))
            {
                return null;
            }

            var codeAttribute = new CodeAttribute(((CodeAttributesType)hexagonCodeAttribute).attributeName)
            {
                DefaultValue = ((CodeAttributesType) hexagonCodeAttribute).defaultValue,
                Description = ((CodeAttributesType)hexagonCodeAttribute).attributeDesc,
#if OTHER_DOMAIN_VERSION
                Comment = ((CodeAttributesType)hexagonCodeAttribute).attributeComment,
#endif
#if OTHER_DOMAIN_VERSION
                Required = ((CodeAttributesType)hexagonCodeAttribute).mandatory
#endif
            };

            // The value type is set only when the source marks it as present, so an absent type
            // keeps the attribute's own default.
            if (((CodeAttributesType) hexagonCodeAttribute).valueTypeSpecified)
            {
#if OTHER_DOMAIN_VERSION
                codeAttribute.ValueType = ((CodeAttributesType) hexagonCodeAttribute).valueType.ToValueType();
#endif
            }

            object value = ((CodeAttributesType)hexagonCodeAttribute).Item;

            // Text attributes carry size, default value and valid range. The valid range is stored
            // as a regular expression.
            CodeAttributesTypeText valueTypeText = value as CodeAttributesTypeText;
            if (valueTypeText != null)
            {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                if (HasValueRestrictions(hexagonCodeAttribute))
                {
                    // An existing byte count or value region is updated in place instead of being
                    // replaced.
#if OTHER_DOMAIN_VERSION
                    if (codeAttribute.ByteCount != null)
                    {
                        codeAttribute.ByteCount.MaxLength = valueTypeText.size;
                    }
                    else
                    {
                        codeAttribute.ByteCount = new ByteCount(valueTypeText.size);
                    }
#endif

                    if (codeAttribute.ValueRegion != null)
                    {
#if OTHER_DOMAIN_VERSION
                        codeAttribute.ValueRegion.DefaultValue = valueTypeText.defaultValue;
#endif
                    }
                    else
                    {
                        codeAttribute.ValueRegion = new ValueRegion{DefaultValue = valueTypeText.defaultValue};
                    }

#if OTHER_DOMAIN_VERSION
                    codeAttribute.ValueRegion.RegularExpression = valueTypeText.validRange;
#endif
                }
#endif

#if OTHER_DOMAIN_VERSION
                codeAttribute.ByteCount = new ByteCount(valueTypeText.size);
#endif
                return codeAttribute;
            }

            // Real attributes take their whole value region from the source, replacing any region
            // already set.
            CodeAttributesTypeReal valueTypeReal = value as CodeAttributesTypeReal;
            if (valueTypeReal != null)
            {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                codeAttribute.ValueRegion = valueTypeReal.ToValueRegion();
#endif
                return codeAttribute;
            }

            // Integer attributes are handled by their own helper. Any other payload returns the
            // attribute with only its common fields set.
            CodeAttributesTypeInteger valueTypeInteger = value as CodeAttributesTypeInteger;
            if (valueTypeInteger != null)
            {
                ProcessCodeAttribute(codeAttribute, valueTypeInteger);
                return codeAttribute;
            }

            return codeAttribute;
        }

        /// <summary>
        /// Builds a named code group, or returns null when the source is null or has no group name.
        /// </summary>
        private static CodeGroup CreateCodeGroup(object hexagonCodeGroup)
        {
            if (hexagonCodeGroup == null)
            {
                return null;
            }

            CodeGroup codeGroup = null;

            string codeGroupName =
                ((HexagonLandXMLCodelistCodeGroup)hexagonCodeGroup).codeGroupName;

            if (string.IsNullOrEmpty(codeGroupName))
            {
                return null;
            }

            var codes = ((HexagonLandXMLCodelistCodeGroup)hexagonCodeGroup).Code;

            codeGroup = new CodeGroup(((HexagonLandXMLCodelistCodeGroup)hexagonCodeGroup).codeGroupName)
            {
                // The source flag isTargetCode decides whether the group is activated on the
                // instrument.
                ActivatedOnInstrument = ((HexagonLandXMLCodelistCodeGroup) hexagonCodeGroup).isTargetCode
            };

            // A group without codes is still returned, so empty groups survive the import.
            if (codes == null)
            {
                return codeGroup;
            }

            // Codes that CreateCode rejects are skipped, so one nameless code does not drop its
            // whole group.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            foreach (var code in codes.Select(CreateCode).Where(c => c != null))
            {
                codeGroup.Codes.Add(code);
            }
#endif

            return codeGroup;
        }

        /// <summary>
        /// Maps the line and area display fields onto a feature style. Every field is optional, and
        /// a value that fails to parse is ignored without an error.
        /// </summary>
        private static FeatureStyle CreateFeatureStyle(object hexagonLineworkAreaCommon)
        {
            // The style is created only when the first recognised value is written, so a source
            // with no usable line or area values yields null rather than an empty style.
            var style = new Lazy<FeatureStyle>(() => new FeatureStyle());

            string height = ((lineworkAreaCommon)hexagonLineworkAreaCommon).lineHeight;
            if (!string.IsNullOrEmpty(height))
            {
                int value;
                if (int.TryParse(height, out value))
                {
                    if (style.IsValueCreated)
                    {
#if OTHER_DOMAIN_VERSION
                        style.Value.LineHeight = Alrinor.Sprout.Geometry.Conversion.TransformLength(value);
#endif
                    }
                }
            }

            var isClosed = ((lineworkAreaCommon)hexagonLineworkAreaCommon).lineClosed;
            if (!string.IsNullOrEmpty(isClosed))
            {
                bool value;
                if (bool.TryParse(isClosed, out value))
                {
#if OTHER_DOMAIN_VERSION
                    style.Value.IsClosed = value;
#endif
                }
            }

            var lineColor = ((lineworkAreaCommon)hexagonLineworkAreaCommon).lineColor;
            if (!string.IsNullOrEmpty(lineColor))
            {
                Color color;
                if (Conversion.TryParseColor(lineColor, out color))
                {
#if OTHER_DOMAIN_VERSION
                    style.Value.LineColor = color;
#endif
                }
            }

            var lineWidth = ((lineworkAreaCommon)hexagonLineworkAreaCommon).lineWidth;
            if (!string.IsNullOrEmpty(lineWidth))
            {
                int value;
                if (int.TryParse(lineWidth, out value))
                {
                    // Widths and heights come in as integers and are converted with
                    // TransformLength before being stored as lengths.
#if OTHER_DOMAIN_VERSION
                    style.Value.LineWidth = Alrinor.Sprout.Geometry.Conversion.TransformLength(value);
#endif
                }
            }

            var lineType = ((lineworkAreaCommon)hexagonLineworkAreaCommon).lineType;
            if (!string.IsNullOrEmpty(lineType))
            {
                style.Value.StrokePattern = Conversion.ParseStrokeStyle(((lineworkAreaCommon)hexagonLineworkAreaCommon).lineType);
            }

            var areaBorderStyle = ((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderStyle;
            if (!string.IsNullOrEmpty(areaBorderStyle))
            {
#if OTHER_DOMAIN_VERSION
                style.Value.BoundaryLineStyle = Conversion.ParseStrokeStyle(((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderStyle);
#endif
            }

            var areaBorderColor = ((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderColor;
            if (!string.IsNullOrEmpty(areaBorderColor))
            {
                Color color;
                if (Conversion.TryParseColor(areaBorderColor, out color))
                {
#if OTHER_DOMAIN_VERSION
                    style.Value.BoundaryColor = color;
#endif
                }
            }

            var areaBorderWidth = ((lineworkAreaCommon)hexagonLineworkAreaCommon).areaBorderWidth;
            if (!string.IsNullOrEmpty(areaBorderWidth))
            {
                int value;
                if (int.TryParse(areaBorderWidth, out value))
                {
#if OTHER_DOMAIN_VERSION
                    style.Value.BoundaryLineWidth = Alrinor.Sprout.Geometry.Conversion.TransformLength(value);
#endif
                }
            }

            var areaShading = ((lineworkAreaCommon)hexagonLineworkAreaCommon).areaShading;
            if (!string.IsNullOrEmpty(areaShading))
            {
                int value;
                if (int.TryParse(areaShading, out value))
                {
                    if (style.IsValueCreated)
                    {
#if OTHER_DOMAIN_VERSION
                        style.Value.AreaTransparency = value;
#endif
                    }
                }
            }

            var areaShadingColor = ((lineworkAreaCommon)hexagonLineworkAreaCommon).areaShadingColor;
            if (!string.IsNullOrEmpty(areaShadingColor))
            {
                Color color;
                if (Conversion.TryParseColor(areaShadingColor, out color))
                {
#if OTHER_DOMAIN_VERSION
                    style.Value.AreaColor = color;
#endif
                }
            }

            // Null here means no field produced a value; callers then attach a style attribute
            // whose style is null.
            return style.IsValueCreated ? style.Value : null;
        }

        /// <summary>
        /// Adds the area's display style as a style attribute, then every named attribute defined
        /// on the area code.
        /// </summary>
        private static void ProcessAreaCodes(object code, object hexagonAreaCode)
        {
            // Only a style of type lineworkAreaCommon is mapped; any other item adds no style
            // attribute.
            var style = ((HexagonLandXMLCodelistCodeGroupCodeAreaCode) hexagonAreaCode).Item as lineworkAreaCommon;
            
            if (style != null)
            {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                ((ICode)code).Attributes.Add(CreateCodeAttribute(CodeAttributesStyle.Name, CodeAttributesStyle.Description, CodeAttributesStyle.Default, CreateFeatureStyle(style)));
#endif
            }

            // An area code without attributes keeps only its style attribute.
            if (((HexagonLandXMLCodelistCodeGroupCodeAreaCode) hexagonAreaCode).CodeAttributes == null)
            {
                return;
            }

            var hexagonAreaCodeCodeAttributeses= (CodeAttributesType[]) ((HexagonLandXMLCodelistCodeGroupCodeAreaCode)hexagonAreaCode).CodeAttributes;
            for (int i = 0; i < hexagonAreaCodeCodeAttributeses.Length; i++)
            {
                var attribute = CreateCodeAttribute(hexagonAreaCodeCodeAttributeses[i]);
                // Attributes without a name come back as null and are left out, so the code's
                // attribute list holds no null entries from this loop.
                if (attribute != null)
                {
                    ((ICode) code).Attributes.Add(attribute);
                }
            }
        }

        #endregion
    }
}
