using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using DictionaryExtensions = Alrinor.Sprout.Extensions.DictionaryExtensions;
using Dom = Alrinor.Sprout.Dom;
using System;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Importer for the version 17 vendor extension on top of the base LandXML import, adding free
    /// codes, area codes and code lists.
    /// </summary>
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Maps the file's value region onto the model's; any other value becomes Unspecified.
        /// </summary>
        private static Dom.Coding.CodeAttributeRegion ToValueRegion(
            CodeAttributesTypeValueRegion hexagonValueRegion)
        {
            switch (hexagonValueRegion)
            {
                case CodeAttributesTypeValueRegion.ChoiceList:
                    return Dom.Coding.CodeAttributeRegion.Choice;
                case CodeAttributesTypeValueRegion.Range:
                    return Dom.Coding.CodeAttributeRegion.Range;
                default:
                    return Dom.Coding.CodeAttributeRegion.Unspecified;
            }
        }


        /// <summary>
        /// Returns null for a missing entry or an empty code so callers can skip it. Each free code
        /// gets a fresh GUID name, so repeated imports never share names.
        /// </summary>
        private Dom.Coding.FreeCode CreateFreeCode(HexagonLandXMLFreeCode hexagonFreeCode)
        {
            if (hexagonFreeCode == null ||
                string.IsNullOrEmpty(hexagonFreeCode.code))
                return null;

            var result = new Dom.Coding.FreeCode
            {
#if OTHER_DOMAIN_VERSION // FreeCode.Name stands in no part
                Name = Guid.NewGuid().ToString(),
#endif
                DataSource = DataSource
            };

            Dom.Coding.CodeInstance codeInstance = new Dom.Coding.CodeInstance(hexagonFreeCode.code, DataSource);
            result.CodeInstances = new List<Dom.Coding.ICodeInstance>
            {
                codeInstance
            };

            if (hexagonFreeCode.Attribute != null)
            {
                var attributeTypes = (AttributeType[])hexagonFreeCode.Attribute;
                for (int i = 0; i < attributeTypes.Length; ++i)
                {
                    var attribute = attributeTypes[i];
                    // Unnamed attributes are ignored, and a repeated name keeps its first value.
                    if (!string.IsNullOrEmpty(attribute.attName))
                    {
                        if (codeInstance.Attributes == null)
                            codeInstance.Attributes = new Dictionary<string, object>();

                        codeInstance.Attributes.TryAdd(attribute.attName, attribute.value);
                    }
                }
            }
            return result;
        }

        private void CreateFreeCodes()
        {
            if (rawHexagonLandXml.FreeCodes == null)
                return;

            HexagonLandXMLFreeCode[] freeCodes =
                (HexagonLandXMLFreeCode[]) rawHexagonLandXml.FreeCodes;

            for (int i = 0; i < freeCodes.Length; ++i)
            {
                Dom.Coding.FreeCode freeCode = CreateFreeCode(freeCodes[i]);

                if (freeCode == null)
                    continue;

                // Entries that were built but fail validation abort the whole import rather than
                // being skipped.
                if (!freeCode.IsValid)
                    throw new InvalidDataException("Invalid free code.");

                FreeCodes.Add(freeCode);
            }
        }

        private void ProcessAreaCodes(Dom.Features.IFeature area, HexagonLandXMLParcelAreaCode hexagonAreaCode)
        {
            // Lazy so that a style object is only created when colour or pattern is present,
            // letting IsValueCreated tell whether any stroke data was found.
            var strokeStyle = new Lazy<Dom.Features.FeatureStyle>(() => new Dom.Features.FeatureStyle());

            Dom.Coding.CodeInstance codeInstance = null;
            Dom.Coding.CodeGroup codeGroup = null;
            Dom.Coding.Code areaCode = null;

            if (!string.IsNullOrEmpty(hexagonAreaCode.color))
            {
                Color color;
                if (Conversion.TryParseColor(hexagonAreaCode.color, out color))
                    strokeStyle.Value.StrokeColor = color;
            }

            if (hexagonAreaCode.style != LineStyleType.notSet)
                strokeStyle.Value.StrokePattern = ToStrokePattern(hexagonAreaCode.style);

            if (!string.IsNullOrEmpty(hexagonAreaCode.code))
            {
                codeInstance = new Dom.Coding.CodeInstance(hexagonAreaCode.code, DataSource);
                areaCode = new Dom.Coding.Code(hexagonAreaCode.code, CodeKind.CodeledFeature);
            }

            if (!string.IsNullOrEmpty(hexagonAreaCode.desc))
            {
                // A description without a code still yields a code object, built with the null or
                // empty code value, so the description is not lost.
                if (areaCode == null)
                    areaCode = new Dom.Coding.Code(hexagonAreaCode.code, CodeKind.CodeledFeature);

                areaCode.Description = hexagonAreaCode.desc;
            }

            if(!string.IsNullOrEmpty(hexagonAreaCode.codeGroup))
                codeGroup = new Dom.Coding.CodeGroup(hexagonAreaCode.codeGroup);

            if (hexagonAreaCode.Attribute != null)
            {
                if (codeInstance == null)
                {
                    codeInstance = new Dom.Coding.CodeInstance
                    {
                        DataSource = DataSource
                    };
                }

                if (codeInstance.Attributes == null)
                    codeInstance.Attributes = new Dictionary<string, object>();

                // Attributes alone force a code to exist so attribute definitions have somewhere
                // to live.
#if OTHER_DOMAIN_VERSION // Code.Kind stands in no part
                if (areaCode == null)
                    areaCode = new Dom.Coding.Code { Kind = CodeKind.CodeledFeature };
#endif

                var attributeTypes = (AttributeType[]) hexagonAreaCode.Attribute;
                for (int i = 0; i < attributeTypes.Length; ++i)
                {
                    var attribute = attributeTypes[i];

                    // Duplicate attribute names keep the first value on the instance, but each
                    // occurrence still adds a definition to the code.
                    codeInstance.Attributes.TryAdd(attribute.attName, attribute.value);
                    areaCode.Attributes.Add(new CodeAttribute(attribute.attName));
                }
            }

            if (areaCode != null && codeGroup != null)
                codeGroup.Codes.Add(areaCode);

            // An instance created only for attributes has no code and is not attached to the area.
#if OTHER_DOMAIN_VERSION // CodeInstance.Code, IFeature.CodeInstance stand in no part
            if (codeInstance != null && !string.IsNullOrEmpty(codeInstance.Code))
                area.CodeInstance = codeInstance;
#endif

            // The group is registered only when both it and its code pass validation; otherwise
            // the group is dropped.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1929)
            if (codeGroup != null && codeGroup.IsValid() &&
                areaCode != null && areaCode.IsValid())
                CodeTableBuilder.AddCodeGroup(codeGroup);
#endif

            // Style is applied only when at least one stroke property was actually set, the result
            // is valid, and there is a code to carry it.
            if (!strokeStyle.IsValueCreated || !strokeStyle.Value.IsValid || areaCode == null)
                return;

            areaCode.Style = strokeStyle.Value;

            // An existing area style is kept; the parsed stroke style only fills in when the area
            // has none.
            if (area.Style == null)
                area.Style = strokeStyle.Value;
        }

        private void ProcessCodeLists()
        {
            HexagonLandXMLCodelist[] codeLists = null;

            // Missing root or missing list leaves the import without code lists.
            if (rawHexagonLandXml?.Codelist != null)
                codeLists = (HexagonLandXMLCodelist[]) rawHexagonLandXml.Codelist;

            if (codeLists == null)
                return;

#if OTHER_DOMAIN_VERSION // ProcessCodeList (no part)
            for (int i = 0; i < codeLists.Length; ++i)
                ProcessCodeList(codeLists[i]);
#endif

        }
    }
}
