using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        private readonly HexagonLandXML rawHexagonLandXml;

        /// <summary>
        /// Maps the file's linework kind to the internal code kind. Any value outside the three
        /// known kinds throws.
        /// </summary>
        private static StringableCode ToStringableCode(CodeLineworkType codeLinework)
        {
            switch (codeLinework)
            {
                case CodeLineworkType.none:
                    return StringableCode.None;
                case CodeLineworkType.openline:
                    return StringableCode.Line;
                case CodeLineworkType.openarea:
                    return StringableCode.Area;
                default:
                    throw new ArgumentOutOfRangeException(nameof(codeLinework), codeLinework, null);
            }
        }

        private FreeCode CreateFreeCode(HexagonLandXMLFreeCode hexagonFreeCode)
        {
            // A blank or missing code yields no free code, and the caller skips it rather than
            // failing.
            if (string.IsNullOrWhiteSpace(hexagonFreeCode?.code))
                return null;

            var freeCode = new FreeCode
            {
#if OTHER_DOMAIN_VERSION
                Description = hexagonFreeCode.codeDesc,
#endif
                DataSource = DataSource
            };

            var codeInstance = new CodeInstance(hexagonFreeCode.code, DataSource);
            freeCode.CodeInstances = new List<ICodeInstance> { codeInstance };

            if (hexagonFreeCode.Attribute == null)
                return freeCode;

            foreach (var attribute in hexagonFreeCode.Attribute)
            {
                // Unnamed attributes are dropped. The dictionary is created only when at least one
                // named attribute exists, so Attributes stays null otherwise.
                if (string.IsNullOrWhiteSpace(attribute.name))
                    continue;

                if (codeInstance.Attributes == null)
                    codeInstance.Attributes = new Dictionary<string, object>();

                // On a repeated attribute name, the first value is kept.
                codeInstance.Attributes.TryAdd(attribute.name, attribute.value);
            }

            return freeCode;
        }

        private void CreateFreeCodes()
        {
            if (rawHexagonLandXml.FreeCode == null)
                return;

            foreach (var hexagonFreeCode in rawHexagonLandXml.FreeCode)
            {
                var freeCode = CreateFreeCode(hexagonFreeCode);
                if (freeCode == null)
                    continue;

                // An entry that has a code but fails validation aborts the whole import instead of
                // being skipped.
                if (!freeCode.IsValid)
                    throw new InvalidDataException("The free code is not valid.");

                FreeCodes.Add(freeCode);
            }
        }

        /// <summary>
        /// Builds the code, group, instance and style for one parcel area code and attaches them to
        /// the area and the code table.
        /// </summary>
        private void ProcessAreaCodes(IFeature area, HexagonLandXMLParcelAreaCode hexagonAreaCode)
        {
            var featureStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            if (!string.IsNullOrEmpty(hexagonAreaCode.color))
            {
#if OTHER_DOMAIN_VERSION
                if (Conversion.TryParseColor(hexagonAreaCode.color, out Color color))
                    featureStyle.Value.Color = color;
#endif
            }

#if OTHER_DOMAIN_VERSION
            featureStyle.Value.LineStrokeStyle = ToStrokePattern(hexagonAreaCode.style);
#endif

            if (!string.IsNullOrWhiteSpace(hexagonAreaCode.code))
            {
                codeInstance = new CodeInstance(hexagonAreaCode.code, DataSource);
                code = new Code(hexagonAreaCode.code, CodeKind.Area);
            }

            // A description alone is enough to create a code, even when the code text is blank.
            // Whether that code is kept is left to its validity check.
            if (!string.IsNullOrWhiteSpace(hexagonAreaCode.codeDesc))
            {
                if (code == null)
                    code = new Code(hexagonAreaCode.code, CodeKind.Area);
                code.Description = hexagonAreaCode.codeDesc;
            }

            if (!string.IsNullOrEmpty(hexagonAreaCode.codeGroup))
                codeGroup = new CodeGroup(hexagonAreaCode.codeGroup);

            if (hexagonAreaCode.Attribute != null)
            {
                // Attributes need somewhere to live, so an empty instance and an area-kind code
                // are created if the code text did not produce them.
                if (codeInstance == null)
                    codeInstance = new CodeInstance { DataSource = DataSource };

                if (codeInstance.Attributes == null)
                    codeInstance.Attributes = new Dictionary<string, object>();

                if (code == null)
                    code = new Code { CodeKind = CodeKind.Area };

                foreach (var attribute in hexagonAreaCode.Attribute)
                {
                    if (attribute.name == null)
                        continue;

                    // TryAdd keeps the first value when the file repeats an attribute name. The
                    // code's attribute list still gets one entry per occurrence.
                    codeInstance.Attributes.TryAdd(attribute.name, attribute.value);
                    code.Attributes.Add(new CodeAttribute(attribute.name));
                }
            }

            if (code != null && codeGroup != null)
                codeGroup.Codes.Add(code);

            // An instance created only to carry attributes has no code id, so it is never attached
            // to the area. Only instances built from a non-blank code reach the feature.
            if (!string.IsNullOrWhiteSpace(codeInstance?.CodeId))
                area.GetOrAddCodeInstance(codeInstance);

            // The group goes into the code table only when both the group and its code pass
            // validation. A group with no code is never registered, even if its name is valid.
#if OTHER_DOMAIN_VERSION
            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
                CodeTableBuilder.Add(codeGroup);
#endif

            // Style is applied only if a valid one was built. Otherwise the feature and code keep
            // whatever style they already had.
            if (!featureStyle.IsValueCreated || !featureStyle.Value.IsValid)
                return;

            area.Style = featureStyle.Value;

            // The code shares the same style object as the area, so later changes to one affect
            // the other.
            if (code != null)
                code.Style = featureStyle.Value;
        }

        /// <summary>
        /// The same steps as for area codes, but for a plan feature line, producing line-kind
        /// codes.
        /// </summary>
        private void ProcessLineCodes(IFeature line, HexagonLandXMLPlanFeatureLineCode hexagonLineCode)
        {
            var featureStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            if (!string.IsNullOrWhiteSpace(hexagonLineCode.color))
            {
#if OTHER_DOMAIN_VERSION
                if (Conversion.TryParseColor(hexagonLineCode.color, out Color color))
                    featureStyle.Value.Color = color;
#endif
            }

#if OTHER_DOMAIN_VERSION
            featureStyle.Value.LineStrokeStyle = ToStrokePattern(hexagonLineCode.style);
#endif

            if (!string.IsNullOrWhiteSpace(hexagonLineCode.code))
            {
                codeInstance = new CodeInstance(hexagonLineCode.code, DataSource);
                code = new Code(hexagonLineCode.code, CodeKind.Line);
            }

            if (!string.IsNullOrWhiteSpace(hexagonLineCode.codeDesc))
            {
                if (code == null)
                    code = new Code(hexagonLineCode.code, CodeKind.Line);
                code.Description = hexagonLineCode.codeDesc;
            }

            if (!string.IsNullOrWhiteSpace(hexagonLineCode.codeGroup))
                codeGroup = new CodeGroup(hexagonLineCode.codeGroup);

            if (hexagonLineCode.Attribute != null)
            {
                if (codeInstance == null)
                    codeInstance = new CodeInstance { DataSource = DataSource };

                if (codeInstance.Attributes == null)
                    codeInstance.Attributes = new Dictionary<string, object>();

                if (code == null)
                    code = new Code { CodeKind = CodeKind.Line };

                foreach (var attribute in hexagonLineCode.Attribute)
                {
                    if (attribute.name == null)
                        continue;

                    // First value wins on duplicate attribute names.
                    codeInstance.Attributes.TryAdd(attribute.name, attribute.value);
                    code.Attributes.Add(new CodeAttribute(attribute.name));
                }
            }

            if (code != null && codeGroup != null)
                codeGroup.Codes.Add(code);

            // As with areas, only an instance with a real code id is attached to the line.
            if (!string.IsNullOrWhiteSpace(codeInstance?.CodeId))
                line.GetOrAddCodeInstance(codeInstance);

            // Registration needs a valid group and a valid code. A line code without a group name
            // adds nothing to the table.
#if OTHER_DOMAIN_VERSION
            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
                CodeTableBuilder.Add(codeGroup);
#endif

            if (!featureStyle.IsValueCreated || !featureStyle.Value.IsValid)
                return;

            line.Style = featureStyle.Value;

            if (code != null)
                code.Style = featureStyle.Value;
        }
    }
}
