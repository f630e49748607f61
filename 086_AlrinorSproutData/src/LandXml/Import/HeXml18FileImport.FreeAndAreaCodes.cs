using System;
using System.IO;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using CodeKind = Alrinor.Sprout.Dom.Coding.CodeKind;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {

        /// <summary>
        /// Creates a FreeCode instance
        /// </summary>
        private FreeCode CreateFreeCode(HexagonLandXMLFreeCode hexagonFreeCode)
        {
            // A free code without a code string is skipped rather than rejected.
            if (hexagonFreeCode == null || string.IsNullOrEmpty(hexagonFreeCode.code))
                return null;

            FreeCode freeCode = null;

            freeCode = new FreeCode { DateTime = hexagonFreeCode.timeStamp };

            SetId(freeCode, DataSource);

            CodeInstance codeInstance = new CodeInstance(hexagonFreeCode.code, DataSource);

            freeCode.CodeInstances = new System.Collections.Generic.List<ICodeInstance>() { codeInstance };

            if (hexagonFreeCode.Attribute == null)
                return freeCode;

            var attributes = hexagonFreeCode.Attribute;

            for (int i = 0; i < attributes.Length; i++)
            {
                AttributeType attribute = attributes[i];
                // Unnamed attributes are dropped; for a duplicated name the first value is kept.
                if (!string.IsNullOrEmpty(attribute.name))
                {
                    if (codeInstance.Attributes == null)
                        codeInstance.Attributes = new System.Collections.Generic.Dictionary<string, object>();

                    codeInstance.Attributes.TryAdd(attribute.name, attribute.Item);
                }
            }
            return freeCode;
        }

        private void CreateFreeCodes()
        {

            if (rawHexagonLandXml.FreeCodes == null)
                return;

            var rawFreeCodes = rawHexagonLandXml.FreeCodes;

            for (int i = 0; i < rawFreeCodes.Length; i++)
            {
                var freeCode = CreateFreeCode(rawFreeCodes[i]);

                if (freeCode != null)
                {
                    // One invalid free code aborts the whole import instead of being skipped.
#if OTHER_DOMAIN_VERSION
                    if (freeCode.IsValid())
                        FreeCodes.Add(freeCode);
                    else
                        throw new InvalidDataException("");
#endif
                }
            }
        }

        /// <summary>
        /// Builds the coding for one parcel area: a code instance on the area, a code in a group
        /// for the code table, and a fill style on the code (and on the area if it has none).
        /// </summary>
        private void ProcessAreaCodes(IFeature area, HexagonLandXMLParcelAreaCode hexagonAreaCode)
        {
            // Lazy so a style only exists when the area code sets a pattern or a parseable color;
            // an untouched style is never attached.
#if OTHER_DOMAIN_VERSION
            Lazy<FeatureStyle> style = new Lazy<FeatureStyle>(() => new FeatureStyle() { FillColor = new Color(Constants.OperationalLayerDefaultFillColor) });
#endif

#if OTHER_DOMAIN_VERSION
            if (hexagonAreaCode.style != HexagonLandXMLParcelAreaCodeStyle.none)
            {
#if OTHER_DOMAIN_VERSION
                style.Value.Pattern = new FeatureStyle.StylePatternInfo() { PatternID = hexagonAreaCode.style.ToString() };
#endif
            }
#endif

            if (!string.IsNullOrEmpty(hexagonAreaCode.color))
            {
                Color color;

                // A color that fails to parse is ignored, leaving the default operational layer
                // fill.
                if (Conversion.TryParseColor(hexagonAreaCode.color, out color))
                {
#if OTHER_DOMAIN_VERSION
                    style.Value.FillColor = color;
#endif
                }
            }

            CodeGroup codeGroup = null;
            Code code = null;
            CodeInstance codeInstance = null;

            if (!string.IsNullOrEmpty(hexagonAreaCode.codeRef))
            {
                codeInstance = new CodeInstance(hexagonAreaCode.codeRef, DataSource);
                code = new Code(hexagonAreaCode.codeRef, CodeKind.Entity);
            }

            // A description without a codeRef still yields a code, but its name is then the empty
            // codeRef value.
            if (!string.IsNullOrEmpty(hexagonAreaCode.description))
            {
                if (code == null)
                {
                    code = new Code(hexagonAreaCode.codeRef, CodeKind.Entity);
                }

                code.Description = hexagonAreaCode.description;
            }

            if (!string.IsNullOrEmpty(hexagonAreaCode.groupCode))
            {
                codeGroup = new CodeGroup(hexagonAreaCode.groupCode);
            }

            if (hexagonAreaCode.Attribute != null)
            {
                // Attributes without a codeRef get an unnamed instance, which the name check
                // further down keeps off the area.
                if (codeInstance == null)
                {
                    codeInstance = new CodeInstance();
                    SetId(codeInstance, DataSource);
                }

                if (codeInstance.Attributes == null)
                    codeInstance.Attributes = new System.Collections.Generic.Dictionary<string, object>();

                if (code == null)
                {
#if OTHER_DOMAIN_VERSION
                    code = new Code() { Kind = CodeKind.Entity };
#endif
                }

                var attributes = hexagonAreaCode.Attribute;

                for (int i = 0; i < attributes.Length; i++)
                {
                    AttributeType attribute = attributes[i];
                    if (string.IsNullOrEmpty(attribute.name))
                        continue;
                    // TryAdd keeps the first value of a repeated attribute name, while the code
                    // attribute list gets one entry per occurrence.
                    codeInstance.Attributes.TryAdd(attribute.name, attribute.Item);
                    code.Attributes.Add(new CodeAttribute(attribute.name));
                }
            }

            // A code without a group is never registered in the code table; it only carries the
            // style.
            if (code != null && codeGroup != null)
                codeGroup.Codes.Add(code);

#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrEmpty(codeInstance?.Name))
                area.AddCodeInstance(codeInstance);
#endif

            // Both group and code must pass validation, otherwise nothing is added to the code
            // table.
#if OTHER_DOMAIN_VERSION
            if (codeGroup != null && codeGroup.IsValid() && code != null && code.IsValid())
                CodeTableBuilder.AddCodeGroup(codeGroup);
#endif

#if OTHER_DOMAIN_VERSION
            if (style.IsValueCreated && style.Value.IsValid() && code != null)
            {
                code.Style = style.Value;

                // An existing area style wins; the imported style then only lives on the code.
                if (area.Style == null)
                    area.Style = style.Value;
            }
#endif
        }

        private void ProcessCodeLists()
        {
            var codeLists = rawHexagonLandXml?.Codelist;

            if (codeLists == null)
                return;

            for (int i = 0; i < codeLists.Length; i++)
            {
                var codeList = codeLists[i];
                ProcessCodeList(codeList);
            }
        }
    }
}
