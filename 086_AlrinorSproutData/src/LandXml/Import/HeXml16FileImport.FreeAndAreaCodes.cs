namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Dom.Coding;
    using Dom.Features;
    using Dom.Imaging;
    using Extensions;
    using HeXml.V16;
    using Media;
    using V12;

    using LandXml;

    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        #region Private Methods

        private static StringableCode ToStringableCode(object codeLinework)
        {
            // Maps a linework tag to a stringable kind; any unrecognised value, including null,
            // falls back to Normal.
            if (Equals(codeLinework, "picture_linework"))
            {
                return StringableCode.Normal;
            }

            if (Equals(codeLinework, "text_linework"))
            {
                return StringableCode.Text;
            }

            return Equals(codeLinework, "count") ? StringableCode.Count : StringableCode.Normal;
        }

        /// <summary>
        /// Only Range and ChoiceList have counterparts; every other region maps to Unknown.
        /// </summary>
        private static CodeAttributeRegion ToValueRegion(CodeAttributesTypeValueRegion hexagonValueRegion)
        {
            if (hexagonValueRegion == CodeAttributesTypeValueRegion.Range)
            {
                return CodeAttributeRegion.Range;
            }

            if (hexagonValueRegion == CodeAttributesTypeValueRegion.ChoiceList)
            {
                return CodeAttributeRegion.Choice;
            }

            return CodeAttributeRegion.Unknown;
        }

        /// <summary>
        /// Returns null for a missing entry or empty code so the caller can skip it instead of
        /// failing.
        /// </summary>
        private FreeCode CreateFreeCode(HexagonLandXMLFreeCode hexagonFreeCode)
        {
            if (hexagonFreeCode == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(hexagonFreeCode.code))
            {
                return null;
            }

            var code = new FreeCode
                           {
#if OTHER_DOMAIN_VERSION
                               Timestamp = hexagonFreeCode.timeStamp,
#endif
                               DataSource = DataSource
                           };

            var codeInstance = new CodeInstance(hexagonFreeCode.code, DataSource);

            code.CodeInstances = new List<ICodeInstance> { codeInstance };

            var attributes = hexagonFreeCode.Attribute;
            if (attributes != null)
            {
                foreach (var attribute in attributes)
                {
                    // Attributes without a type are dropped because the type is the dictionary
                    // key.
                    if (string.IsNullOrEmpty(attribute.key))
                    {
                        continue;
                    }

                    if (codeInstance.Attributes == null)
                    {
                        codeInstance.Attributes = new Dictionary<string, object>();
                    }

                    // On a repeated type the first value wins.
                    codeInstance.Attributes.TryAdd(attribute.key, attribute.value);
                }
            }

            return code;
        }

        private void CreateFreeCodes()
        {
            var hexagonFreeCodes = rawHexagonLandXml?.FreeCodes;
            if (hexagonFreeCodes == null)
            {
                return;
            }

            foreach (var hexagonFreeCode in hexagonFreeCodes)
            {
                FreeCode freeCode = this.CreateFreeCode(hexagonFreeCode);
                if (freeCode == null)
                {
                    continue;
                }

                // Unlike empty entries, which are skipped, a free code that is built but invalid
                // aborts the whole import.
                if (!freeCode.IsValid)
                {
                    throw new InvalidDataException("The free code is not valid.");
                }

                this.FreeCodes.Add(freeCode);
            }
        }

        private void ProcessAreaCodes(IFeature area, HexagonLandXMLParcelAreaCode hexagonAreaCode)
        {
            // The style is created only when a color or a non-default line style is present;
            // IsValueCreated later tells whether any style input existed.
            var lazyStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());

            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            Color mappedColor;
            if (!string.IsNullOrEmpty(hexagonAreaCode.color)
                && Conversion.TryParseColor(hexagonAreaCode.color, out mappedColor))
            {
                lazyStyle.Value.StrokeColor = mappedColor;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (hexagonAreaCode.style != HexagonLandXMLParcelAreaCodeStyle.Hexagon_Default)
            {
#if OTHER_DOMAIN_VERSION
                lazyStyle.Value.LineStyle = Conversion.ToLineStyle(hexagonAreaCode.style);
#endif
            }
#endif

            if (!string.IsNullOrEmpty(hexagonAreaCode.code))
            {
                codeInstance = new CodeInstance(hexagonAreaCode.code, DataSource);
                code = new Code(hexagonAreaCode.code, CodeKind.Text);
            }

            if (!string.IsNullOrEmpty(hexagonAreaCode.codeDesc))
            {
                if (code == null)
                {
                    // Reached only when the code text is empty, so the code gets a description but
                    // a null or empty code string.
                    code = new Code(hexagonAreaCode.code, CodeKind.Text);
                }

                code.Description = hexagonAreaCode.codeDesc;
            }

            if (!string.IsNullOrEmpty(hexagonAreaCode.codeGroup))
            {
                codeGroup = new CodeGroup(hexagonAreaCode.codeGroup);
            }

            var attributes = hexagonAreaCode.Attributes;
            if (attributes != null)
            {
                if (codeInstance == null)
                {
                    // An instance built here has no code, so the check before AddCodeInstance
                    // keeps it off the area; its attributes are then dropped.
                    codeInstance = new CodeInstance { DataSource = DataSource };
                }

                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new Dictionary<string, object>();
                }

                if (code == null)
                {
                    code = new Code { CodeKind = CodeKind.Text };
                }

                foreach (var attribute in attributes)
                {
                    if (string.IsNullOrEmpty(attribute.key))
                    {
                        continue;
                    }

                    // TryAdd keeps the first value when an attribute type repeats, while the code
                    // still gets one CodeAttribute per entry, duplicates included.
                    codeInstance.Attributes.TryAdd(attribute.key, attribute.value);

                    code.Attributes.Add(new CodeAttribute(attribute.key));
                }
            }

            if (code != null && codeGroup != null)
            {
                // The code is added to the group before validity is checked, so an invalid code
                // still sits in a group that is then not registered.
                codeGroup.Codes.Add(code);
            }

#if OTHER_DOMAIN_VERSION
            if (codeInstance != null && !string.IsNullOrEmpty(codeInstance.Code))
            {
                area.AddCodeInstance(codeInstance);
            }
#endif

            // A group reaches the code table only when both it and its code are valid; otherwise
            // the area keeps its code instance but no table entry exists.
            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }

            if (!lazyStyle.IsValueCreated)
            {
                return;
            }

            if (!lazyStyle.Value.IsValid)
            {
                return;
            }

            // An invalid style is never assigned, to the area or to the code; a valid one is
            // shared by both.
            area.Style = lazyStyle.Value;

            if (code == null)
            {
                return;
            }

            code.Style = lazyStyle.Value;
        }

        private void ProcessAreas()
        {
            var parcels = this.rawHexagonLandXml?.Parcel;
            if (parcels == null)
            {
                return;
            }

            foreach (var hexagonLandXmlParcel in parcels)
            {
                Area area;

                // Parcels with no matching area are ignored, including their images and area code.
                if (!this.Areas.TryGetValue(hexagonLandXmlParcel.id, out area))
                {
                    continue;
                }

                var hexagonOnboarderImages = hexagonLandXmlParcel.OnboardImages;
                if (hexagonOnboarderImages != null && hexagonOnboarderImages.Any())
                {
                    foreach (var hexagonDocFileRef in hexagonOnboarderImages)
                    {
                        // Images that cannot be resolved are skipped; the rest are linked to this
                        // area.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                        var onboardImage = this.GetOrCreateImage(hexagonDocFileRef);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                        if (onboardImage == null)
                        {
                            continue;
                        }
#endif

#if OTHER_DOMAIN_VERSION
                        onboardImage.RelatedFeature = area;
#endif
                    }
                }

                var hexagonAreaCode = hexagonLandXmlParcel.AreaCode;
                if (hexagonAreaCode == null)
                {
                    continue;
                }

                // Skip areas with nothing to import: no color, no default-overridden style, and
                // not both a code and a group. An area with only a code but no group is skipped
                // here, so its code instance is never attached.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                if (string.IsNullOrEmpty(hexagonAreaCode.color)
                    && (string.IsNullOrEmpty(hexagonAreaCode.code) || string.IsNullOrEmpty(hexagonAreaCode.codeGroup))
                    && hexagonAreaCode.style == HexagonLandXMLParcelAreaCodeStyle.Hexagon_Default)
                {
                    continue;
                }
#endif

                this.ProcessAreaCodes(area, hexagonAreaCode);
            }
        }

        private void ProcessCodeList(HexagonLandXMLCodelist hexagonCodeList)
        {
            // A code list without groups contributes nothing; groups that cannot be created are
            // filtered out.
            if (hexagonCodeList.CodeGroup == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            foreach (var c in hexagonCodeList.CodeGroup.Select(this.CreateCodeGroup).Where(c => c != null))
            {
                CodeTableBuilder.AddCodeGroup(c);
            }
#endif
        }

        #endregion
    }
}
