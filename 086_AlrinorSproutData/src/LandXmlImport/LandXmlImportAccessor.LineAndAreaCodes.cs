/*
 * Turns LandXML line codes and parcels into feature styles, code instances, code groups and areas
 * for the import. ApplyLineCodes reads one line code and attaches its style, code instance and
 * code group to a feature, registering the group with CodeTableBuilder. ProcessAreas builds an
 * Area from each parcel's CoordGeom curves and stores it in Areas under its name, or its oid when
 * the name is empty. ApplyParcelAreaCodes then looks up survey parcels in Areas by name, attaching
 * the first onboard image and area codes, so it depends on Areas having been filled first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Extensions;
using Feature = Alrinor.Sprout.Data.LandXml.V12.Feature;
using FeatureStyle = Alrinor.Sprout.Dom.Features.FeatureStyle;
using Area = Alrinor.Sprout.Dom.Features.Area;
using Image = Alrinor.Sprout.Dom.Imaging.Image;
using Polygon = Alrinor.Sprout.Geometry.Shapes.Polygon;

namespace LandXmlImport
{
    internal sealed partial class LandXmlImportAccessor : ImportBase.AccessorBase
    {
        private void ApplyLineCodes(IFeature feature, HexagonLandXMLPlanFeatureLineCode lineCode)
        {
            var styleLazy = new Lazy<FeatureStyle>(() => new FeatureStyle());

            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code landXmlCode = null;

            if (!IsNullOrEmptyString(GetLineCodeColor(lineCode)))
            {
                uint colorCode;
                // TrimStart removes every leading '0' and 'x' character, so "0x00FF00" becomes
                // "FF00" and parses as 65280; "0x000000" trims to empty and is parsed as "0". A
                // text that is not hex leaves the stroke color unset.
                var colorText = ((string)GetLineCodeColor(lineCode)).TrimStart('0', 'x');
                if (uint.TryParse(colorText.Length == 0 ? "0" : colorText,
                    NumberStyles.HexNumber, CultureInfo.InvariantCulture,
                    out colorCode))
                {
                    SetStrokeColor(styleLazy.Value, ColorFromRgb(colorCode));
                }
            }

            // Reading styleLazy.Value here creates the style whether or not a color was given.
            SetStrokePattern(styleLazy.Value, ConvertLineStyleType(GetLineCodeStyle(lineCode)));

            if (!IsNullOrEmptyString(GetLineCodeValue(lineCode)))
            {
                codeInstance = new CodeInstance((string)GetLineCodeValue(lineCode), DataSource);
                landXmlCode = new Code((string)GetLineCodeValue(lineCode), CodeKind.LandXmlIdCode);
            }

            if (!IsNullOrEmptyString(GetLineCodeDescription(lineCode)))
            {
                if (landXmlCode == null)
                {
                    // Reached only when the value is empty, so the code is built from that empty
                    // value just to carry the description.
                    landXmlCode = new Code((string)GetLineCodeValue(lineCode), CodeKind.LandXmlIdCode);
                }
                SetCodeDescription(landXmlCode, GetLineCodeDescription(lineCode));
            }

            if (!IsNullOrEmptyString(GetLineCodeGroup(lineCode)))
            {
                codeGroup = new CodeGroup((string)GetLineCodeGroup(lineCode));
            }

            // An attribute list with no value or description still produces a code instance and a
            // code, so the attributes have somewhere to go.
            if (GetLineCodeAttribute(lineCode) != null)
            {
                if (codeInstance == null)
                {
                    var newInstance = new CodeInstance();
                    SetCodeInstanceDataSource(newInstance, DataSource);
                    codeInstance = newInstance;
                }

                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new Dictionary<string, object>();
                }

                if (landXmlCode == null)
                {
                    var newCode = new Code();
                    SetCodeKind(newCode, CodeKind.LandXmlIdCode);
                    landXmlCode = newCode;
                }

                var attributes = (AttributeType[])GetLineCodeAttribute(lineCode);

                for (int i = 0; i < attributes.Length; i++)
                {
                    var attribute = attributes[i];

                    // TryAdd keeps the first value when two attributes share a name, while the
                    // code side below adds a CodeAttribute for every entry, duplicates included.
                    codeInstance.Attributes.TryAdd((string)GetAttributeName(attribute), GetAttributeValue(attribute));
                    landXmlCode.Attributes.Add(new CodeAttribute((string)GetAttributeName(attribute)));
                }
            }

            if (landXmlCode != null && codeGroup != null)
            {
                codeGroup.Codes.Add(landXmlCode);
            }

            // An instance is attached to the feature only when its id is non-empty.
            if (codeInstance != null && !IsNullOrEmptyString(GetCodeInstanceId(codeInstance)))
            {
                GetOrAddFeatureCodeInstance(feature, codeInstance);
            }

            // The group is registered only when both it and the code it now holds pass validation.
            if (codeGroup != null && IsDomainObjectValid(codeGroup)
                && landXmlCode != null && IsDomainObjectValid(landXmlCode))
            {
                AddCodeGroupToBuilder(CodeTableBuilder, codeGroup);
            }

            // The style is applied to the feature, and to the code if there is one, only when it
            // is valid.
            if (IsFeatureStyleCreated(styleLazy) && IsDomainObjectValid(styleLazy.Value))
            {
                SetFeatureStyle(feature, styleLazy.Value);

                if (landXmlCode != null)
                {
                    SetCodeStyle(landXmlCode, styleLazy.Value);
                }
            }
        }

        private void ProcessAreas()
        {
            // Collects the non-null Parcel entries from every Parcels element among the LandXML
            // items.
            var allParcels = ((IEnumerable)GetLandXmlItems(gAdEoCXsPq())).OfType<Parcels>()
                .SelectMany<Parcels, Parcel>(GetParcels)
                .Where(HasNonNullElement);

            foreach (Parcel parcel in allParcels)
            {
                var coordGeoms = ((IEnumerable)GetParcelItems(parcel)).OfType<CoordGeom>();

                var polygon = new Polygon(
                    coordGeoms.SelectMany<CoordGeom, ICurve>(MY3MQyQ1tb),
                    DimensionKind.Two);

                // Parcels whose curves give no outer boundary produce no area.
                if (GetPolygonOuterBoundaryCount(polygon) <= 0) continue;

                var area = new Area();
                SetFeatureShape(area, polygon);
                SetFeatureId(area, !IsNullOrEmptyString(GetParcelName(parcel))
                    ? GetParcelName(parcel)
                    : GetParcelOid(parcel));

                //Process Parcel Codes
                if (GetParcelFeature(parcel) != null)
                {
                    // Codes come from the first Feature that MatchesStyleCode9050 accepts; when
                    // none does, FirstOrDefault passes null on.
                    ProcessAreaCodes(area, LandXmlFileExtensions.r6aJ5Q7GS1(
                        ((IEnumerable<Feature>)GetParcelFeature(parcel)).FirstOrDefault(MatchesStyleCode9050)));
                }

                // An area whose id is still empty after the name and oid fallback is not stored in
                // Areas.
                if (!IsNullOrEmptyString(GetFeatureId(area)))
                {
                    Areas.TryAddChecked((string)GetFeatureId(area), area);
                }

                // Validation runs after the area has been stored, so an invalid area is already in
                // Areas when InvalidDataException is thrown.
                if (!IsDomainObjectValid(area))
                {
                    throw new InvalidDataException();
                }
            }
        }

        private void ApplyParcelAreaCodes()
        {
            if (SurveyData == null) return;

            var parcels = (HexagonLandXMLParcel[])GetLandXmlParcel(SurveyData);

            if (parcels == null) return;

            foreach (HexagonLandXMLParcel parcel in parcels)
            {
                Area area;
                // Lookup is by parcel name only, so an area that was keyed by its oid is not found
                // here and the parcel is skipped.
                if (!Areas.TryGetValue((string)GetHexParcelName(parcel), out area)) continue;

                var docFileRefs = (IEnumerable<DocFileRef>)GetParcelOnboardImages(parcel);

                // Only the first document reference is loaded; the image gets the area as owner
                // only when loading returns an image.
                if (docFileRefs != null && docFileRefs.FirstOrDefault() != null)
                {
                    Image image = LoadImage(docFileRefs.FirstOrDefault());

                    if (image != null)
                    {
                        AddImageOwner(image, area);
                    }
                }

                var areaCode = (HexagonLandXMLParcelAreaCode)GetParcelAreaCode(parcel);

                if (areaCode == null) continue;

                // Codes are applied when there is a color, or both a value and a group, or a
                // nonzero style; for example a value with no group, no color and style 0 is
                // skipped.
                if (!IsNullOrEmptyString(GetAreaCodeColor(areaCode))
                    || (!IsNullOrEmptyString(GetAreaCodeValue(areaCode)) && !IsNullOrEmptyString(GetAreaCodeGroup(areaCode)))
                    || (int)GetAreaCodeStyle(areaCode) != 0)
                {
                    ApplyParcelCodes(area, areaCode);
                }
            }
        }
    }
}
