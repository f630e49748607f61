using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Provides importing functions for the Hexagon LandXML format V1.3.
    /// </summary>
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        #region Private members

        private Dom.Persistence.Settings.TPSSettings tpsSettings;

        private readonly HexagonLandXML rawHexagonLandXml;

        private Dictionary<Dom.ISetup, List<Dom.IMeasurement>> groupedMeasurements;

        #endregion

        /// <summary>
        /// Converts a HeXml line work type to a stringable code value.
        /// </summary>
        private static Dom.Coding.StringableCode ToStringableCode(Data.LandXml.HeXml.V13.CodeLineworkType codeLinework)
        {
            switch (codeLinework)
            {
                case CodeLineworkType.none:
                    return Dom.Coding.StringableCode.None;
                case CodeLineworkType.openline:
                    return Dom.Coding.StringableCode.OpenLine;
                case CodeLineworkType.openarea:
                    return Dom.Coding.StringableCode.OpenArea;
                default:
                    // Linework types other than these three are rejected rather than mapped to a
                    // default.
                    throw new ArgumentOutOfRangeException(nameof(codeLinework), codeLinework, null);
            }
        }

        /// <summary>
        /// Creates a Sprout free code instance from a Hexagon LandXML FreeCode object.
        /// </summary>
        /// <param name="hexagonFreeCode">The Hexagon LandXML FreeCode object.</param>
        /// <returns>The Sprout FreeCode object.</returns>
        private Dom.Coding.FreeCode CreateFreeCode(HexagonLandXMLFreeCode hexagonFreeCode)
        {
            // A free code with no code value is skipped, not treated as an error. The caller
            // relies on this null result.
            if (hexagonFreeCode == null)
                return null;
            string hexagonCode = hexagonFreeCode.code;
            if (string.IsNullOrEmpty(hexagonCode))
                return null;
            var freeCode = new Dom.Coding.FreeCode
            {
#if OTHER_DOMAIN_VERSION
                Code = hexagonFreeCode.code,
#endif
                DataSource = this.DataSource
            };
            var codeInstance = new Dom.Coding.CodeInstance(hexagonFreeCode.code, this.DataSource);
            freeCode.CodeInstances = new List<Dom.Coding.ICodeInstance> { codeInstance };
            // A missing attribute list counts as empty. The dictionary is created only once a
            // named attribute turns up, so it stays null when there are none.
            foreach (var hexagonAttribute in hexagonFreeCode.Attribute ?? Enumerable.Empty<AttributeType>())
            {
                if (string.IsNullOrEmpty(hexagonAttribute.name))
                    continue;
                if (codeInstance.Attributes == null)
                    codeInstance.Attributes = new Dictionary<string, object>();
                // When a name repeats, the first value is kept.
                codeInstance.Attributes.TryAdd(hexagonAttribute.name, hexagonAttribute.value);
            }
            return freeCode;
        }

        /// <summary>
        /// Creates all Sprout free codes from Hexagon LandXML free codes.
        /// </summary>
        private void CreateFreeCodes()
        {
            if (rawHexagonLandXml.FreeCodes == null)
                return;
            foreach (var hexagonFreeCode in rawHexagonLandXml.FreeCodes)
            {
                var freeCode = this.CreateFreeCode(hexagonFreeCode);
                if (freeCode == null)
                    continue;
                // The first invalid free code aborts the import. Free codes added before it stay
                // in FreeCodes.
#if OTHER_DOMAIN_VERSION
                if (!freeCode.Validate())
                    throw new InvalidDataException(Resources.Resources.Message_FreeCodeImportError);
#endif
                this.FreeCodes.Add(freeCode);
            }
        }

        /// <summary>
        /// Process Hexagon area codes.
        /// </summary>
        /// <param name="area">An area feature.</param>
        /// <param name="hexagonAreaCode">Hexagon area code.</param>
        private void ProcessAreaCodes(Dom.Features.IFeature area, HexagonLandXMLParcelAreaCode hexagonAreaCode)
        {
            var areaStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code areaCode = null;
            // A color that cannot be parsed is ignored, leaving the fill color unset rather than
            // failing the import.
#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrEmpty(hexagonAreaCode.color) && Conversion.TryParseColor(hexagonAreaCode.color, out var color))
                areaStyle.Value.PolygonFillColor = color;
#endif
            // Reading Value here always creates the style, so the IsValueCreated test further down
            // never stops anything; only IsValid decides whether the style is applied.
#if OTHER_DOMAIN_VERSION
            areaStyle.Value.Name = hexagonAreaCode.description;
#endif
            if (!string.IsNullOrEmpty(hexagonAreaCode.code))
            {
                codeInstance = new CodeInstance(hexagonAreaCode.code, this.DataSource);
                areaCode = new Code(hexagonAreaCode.code, CodeKind.Area);
            }
            if (!string.IsNullOrEmpty(hexagonAreaCode.description))
            {
                // A code created here takes the raw code value, which is null or empty at this
                // point, so only the description identifies it.
                if (areaCode == null)
                    areaCode = new Code(hexagonAreaCode.code, CodeKind.Area);
                areaCode.Description = hexagonAreaCode.description;
            }
            if (!string.IsNullOrEmpty(hexagonAreaCode.codeGroup))
                codeGroup = new CodeGroup(hexagonAreaCode.codeGroup);
            if (hexagonAreaCode.Attribute != null)
            {
                if (codeInstance == null)
                    codeInstance = new CodeInstance { DataSource = this.DataSource };
                if (codeInstance.Attributes == null)
                    codeInstance.Attributes = new Dictionary<string, object>();
#if OTHER_DOMAIN_VERSION
                if (areaCode == null)
                    areaCode = new Code { Kind = CodeKind.Area };
#endif
                foreach (var hexagonAttribute in hexagonAreaCode.Attribute)
                {
                    // TryAdd keeps the first value when a name repeats, but the code below still
                    // receives one attribute per entry, duplicates included. As with free codes,
                    // entries without a name are skipped.
                    if (string.IsNullOrEmpty(hexagonAttribute.name))
                        continue;
                    codeInstance.Attributes.TryAdd(hexagonAttribute.name, hexagonAttribute.value);
                    areaCode.Attributes.Add(new CodeAttribute(hexagonAttribute.name));
                }
            }
            // A code joins a group only when both exist. A code with no group never reaches the
            // code table.
            if (areaCode != null && codeGroup != null)
                codeGroup.Codes.Add(areaCode);
            // An instance that was created only to hold attributes has no code, so it is never
            // attached, and those attribute values do not reach the feature.
#if OTHER_DOMAIN_VERSION
            if (codeInstance != null && !string.IsNullOrEmpty(codeInstance.CodeId))
                area.PersistentCodes.Add(codeInstance);
#endif
            // The group is registered only when both the group and its code validate. Anything
            // invalid is dropped without an error.
#if OTHER_DOMAIN_VERSION
            if (codeGroup != null && codeGroup.Validate() && areaCode != null && areaCode.Validate())
                CodeTableBuilder.GetOrCreateCodeGroupPresentation(codeGroup);
#endif
            if (!areaStyle.IsValueCreated || !areaStyle.Value.IsValid)
                return;
            area.Style = areaStyle.Value;
            if (areaCode == null)
                return;
            // The code and the area share the same style instance, so changing one changes the
            // other.
            areaCode.Style = areaStyle.Value;
        }
    }
}
