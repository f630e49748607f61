using System;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using FeatureStyle = Alrinor.Sprout.Dom.Features.FeatureStyle;
using IFeature = Alrinor.Sprout.Dom.Features.IFeature;
using AutoMapper;
using System.IO;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        private static StringableCode ToStringableCode(object codeLinework)
        {
            // Equals compares by value here, so only the exact strings "None", "Start" and "End"
            // match; anything else, null included, becomes None.
            if (Equals(codeLinework, "None"))
                return StringableCode.None;
            if (Equals(codeLinework, "Start"))
                return StringableCode.Start;
            if (Equals(codeLinework, "End"))
                return StringableCode.End;

            return StringableCode.None;
        }


        private static CodeAttributeRegion ToValueRegion(CodeAttributesTypeValueRegion hexagonValueRegion)
        {
            if (hexagonValueRegion == CodeAttributesTypeValueRegion.Range)
                return CodeAttributeRegion.Range;
            if (hexagonValueRegion == CodeAttributesTypeValueRegion.ChoiceList)
                return CodeAttributeRegion.Choicelist;

            // Any region other than Range or ChoiceList is read as free text.
            return CodeAttributeRegion.Text;
        }


        private FreeCode CreateFreeCode(HexagonLandXMLFreeCode hexagonFreeCode)
        {
            FreeCode freeCode = null;
            CodeInstance codeInstance = null;

            if (hexagonFreeCode == null)
                return null;

            // Free codes without a code are skipped, not treated as errors.
            if (string.IsNullOrEmpty(hexagonFreeCode.code))
                return null;

            // The desc element is stored as the free code's DateTime.
#if OTHER_DOMAIN_VERSION // CS0029 Cannot implicitly convert type 'string' to 'System.DateTime'
            freeCode = new FreeCode { DateTime = hexagonFreeCode.desc };
#endif
            freeCode.DataSource = DataSource;

            codeInstance = new CodeInstance(hexagonFreeCode.code, DataSource);

            if (hexagonFreeCode.Attribute != null)
            {
                foreach (AttributeType hexagonAttribute in hexagonFreeCode.Attribute)
                {
                    // Attributes without a name are skipped; for a repeated name the first value
                    // wins through TryAdd.
                    if (string.IsNullOrEmpty(hexagonAttribute.name))
                        continue;

                    if (codeInstance.Attributes == null)
                    {
                        codeInstance.Attributes = new System.Collections.Generic.Dictionary<string, object>();
                    }

                    codeInstance.Attributes.TryAdd(hexagonAttribute.name, hexagonAttribute.value);
                }
            }

            freeCode.CodeInstances = new System.Collections.Generic.List<ICodeInstance> { codeInstance };

            return freeCode;
        }

        private void CreateFreeCodes()
        {
            var hexagonAttributeCodes = rawHexagonLandXml.FreeCodes;

            if (hexagonAttributeCodes == null)
                return;

            for (int index = 0; index < hexagonAttributeCodes.Length; index++)
            {
                var hexagonAttributeCode = hexagonAttributeCodes[index];
                var groupedCode = CreateFreeCode(hexagonAttributeCode);

                if (groupedCode == null)
                    continue;

                // One invalid free code aborts the whole import with an exception, after earlier
                // codes have already been added.
                if (groupedCode.IsValid)
                    FreeCodes.Add(groupedCode);
                else
                {
                    throw new InvalidDataException("Invalid code");
                }
            }
        }
        private void ProcessAreaCodes(IFeature area, HexagonLandXMLParcelAreaCode hexagonAreaCode)
        {
            // The style is created lazily so that IsValueCreated tells whether the file gave a
            // colour or fill kind.
            var style = new Lazy<FeatureStyle>(() => new FeatureStyle());
            CodeInstance codeInstance = null;
            CodeGroup groupCode = null;
            Code code = null;

            if (!string.IsNullOrEmpty(hexagonAreaCode.color))
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.FillColor
                if (Conversion.TryParseColor(hexagonAreaCode.color, out Color color))
                    style.Value.FillColor = color;
#endif
            }

            // Zero means no fill kind; any other value is cast across to FillKind by its number,
            // so both enums must keep matching values.
            if ((int)hexagonAreaCode.type != 0)
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.FillKind
                style.Value.FillKind = (FillKind)(int)hexagonAreaCode.type;
#endif
            }

            if (!string.IsNullOrEmpty(hexagonAreaCode.code))
            {
                codeInstance = new CodeInstance(hexagonAreaCode.code, DataSource);
                code = new Code(hexagonAreaCode.code, CodeKind.Area);
            }

            if (!string.IsNullOrEmpty(hexagonAreaCode.codeDesc))
            {
                // A description with no code still yields an area code, named by the empty or null
                // code string.
                if (code == null)
                    code = new Code(hexagonAreaCode.code, CodeKind.Area);
                code.Description = hexagonAreaCode.codeDesc;
            }

            if (!string.IsNullOrEmpty(hexagonAreaCode.name))
                groupCode = new CodeGroup(hexagonAreaCode.name);

            if (hexagonAreaCode.Attribute != null)
            {
                if (codeInstance == null)
                    codeInstance = new CodeInstance { DataSource = DataSource };

                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new System.Collections.Generic.Dictionary<string, object>();
                }

#if OTHER_DOMAIN_VERSION // Code.Kind
                if (code == null)
                    code = new Code { Kind = CodeKind.Area };
#endif

                foreach (var hexagonAttribute in hexagonAreaCode.Attribute)
                {
                    if (hexagonAttribute.name != null)
                        codeInstance.Attributes.TryAdd(hexagonAttribute.name, hexagonAttribute.value);
                    // Attribute names go to the code's attribute list unfiltered, so empty or
                    // repeated names are kept there, while the instance dictionary keeps only the
                    // first value per name.
                    code.Attributes.Add(new CodeAttribute(hexagonAttribute.name));
                }
            }

            if (code != null && groupCode != null)
                groupCode.Codes.Add(code);

            // The area only takes the instance when it carries a code; an instance built just to
            // hold attributes is otherwise dropped.
#if OTHER_DOMAIN_VERSION // IFeature.CodeInstance
            if (!string.IsNullOrEmpty(codeInstance?.Code))
                area.CodeInstance = codeInstance;
#endif

            // With both a valid group and a valid code, the group goes into the code table and the
            // style is attached even when nothing set it, so the code then holds an empty default
            // style.
            if (groupCode != null && groupCode.IsValid && code != null && code.IsValid)
            {
#if OTHER_DOMAIN_VERSION // CS0411 The type arguments for method 'ValueTransformerConfigurationExtensions
                CodeTableBuilder.Add(groupCode);
#endif
                code.Style = style.Value;

                // An area style already present is never replaced.
                if (area.Style == null)
                    area.Style = style.Value;
                return;
            }

            // Without a group, a style is applied only if colour or fill kind was actually set and
            // the style is valid.
            if (!style.IsValueCreated || !style.Value.IsValid || code == null)
                return;

            code.Style = style.Value;

            if (area.Style == null)
                area.Style = style.Value;
        }

        private void ProcessCodeList(HexagonLandXMLCodelist hexagonCodeList)
        {
            var hexagonCodeGroups = hexagonCodeList.CodeGroup;
            if (hexagonCodeGroups == null)
                return;

            // Code groups that CreateCodeGroup rejects come back null and are left out of the
            // table.
            var codeGroups = hexagonCodeGroups.Select(CreateCodeGroup).Where(c => c != null);
            foreach (var codeGroup in codeGroups)
            {
#if OTHER_DOMAIN_VERSION // CS0411 The type arguments for method 'ValueTransformerConfigurationExtensions
                CodeTableBuilder.Add(codeGroup);
#endif
            }
        }

        private void ProcessCodeLists()
        {
            var codeLists = rawHexagonLandXml?.Codelist;
            if (codeLists == null)
                return;

            for (int index = 0; index < codeLists.Length; index++)
            {
                var hexagonCodeList = codeLists[index];
                ProcessCodeList(hexagonCodeList);
            }
        }

    }
}
